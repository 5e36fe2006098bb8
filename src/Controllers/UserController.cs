/*
 * Handles users under api/user: a login action plus add, update, delete and lookup endpoints
 * backed by UsuarioDal. Authenticate chains four steps: a user lookup, an account-expiry check
 * through CuentaDal, a password check with ASP.NET Core Identity's PasswordHasher, and on success
 * a JWT from JwtService built from the injected configuration. The other actions follow the shared
 * pattern of a per-request DAL, 200 on success, and 500 with the exception message on failure.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Model;
using WELLETOR.Api.Services;
using WELLETOR.Api.DAL;
using Microsoft.Extensions.Configuration;

namespace WELLETOR.Api.Controllers

{
    [Route("api/user")]
    [ApiController]
    public class UserController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public UserController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        //Enpoints
        [HttpPost]
        [Route("authenticate")]
        public IActionResult Authenticate(string username,string password)
        {
            // This action has no try/catch, so a DAL exception propagates to the framework's error
            // handling; username and password, being simple types, bind from the query string even
            // though the verb is POST.
            UsuarioDal userDal = new UsuarioDal(_dapper);
            CuentaDal cuentaDal = new CuentaDal(_dapper);

            Usuarios user = userDal.GetUserByUsername(username);

            if (user == null)
            {
                return NotFound("User not found");
            }

            Cuenta cuenta = cuentaDal.GetAccount(user.IdCuenta);

            // The checks run in order (unknown user, expired account, then wrong password), each
            // answering 404 with its own text. DateTime.Today has no time part, so an expiry
            // stored at midnight still allows login on that day and blocks it from the next.
            if (DateTime.Today > cuenta.FechaVencimiento)
            {
                return NotFound("Account overdue");

            }

            // Only Failed is rejected; SuccessRehashNeeded counts as a valid login, and the stored
            // hash is left as it is.
            if (new PasswordHasher<Usuarios>().VerifyHashedPassword(user, user.Password, password) == PasswordVerificationResult.Failed)
            {
                return NotFound("Wrong Password");

            }

            JwtService service = new JwtService(_config);
            // The token is set on the user object itself, so the response body is the user record
            // with Token filled in.
            user.Token = service.GenerateSecurityToken(user.Usuario);

            return Ok(user);
        }

        //Enpoints
        [HttpPost]
        [Route("add")]
        public IActionResult AddUser(Usuarios user)
        {
            UsuarioDal userDal = new UsuarioDal(_dapper);

            try
            {
                userDal.InsertUser(user);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
           
        }

        //Enpoints
        [HttpPost]
        [Route("update")]
        public IActionResult UpdateUser(Usuarios user)
        {

            UsuarioDal userDal = new UsuarioDal(_dapper);
            try
            {
                userDal.UpdateUser(user);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
          

        }

        //Enpoints
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteUser(Usuarios user)
        {

            UsuarioDal userDal = new UsuarioDal(_dapper);
            try
            {
                userDal.DeleteUser(user);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
           

        }

        //Enpoints
        [HttpGet]
        [Route("getusersbyaccount")]
        public IActionResult GetUsersByAccount(int idcuenta)
        {

            UsuarioDal userDal = new UsuarioDal(_dapper);

            try
            {
                // idcuenta is lower-case here, so the query key must be written the same way, e.g.
                // GET api/user/getusersbyaccount?idcuenta=5.
                var users = userDal.GetUsersByAccount(idcuenta);

                return Ok(users);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        //Enpoints
        [HttpGet]
        [Route("getuserbyid")]
        public IActionResult GetUserById(int id)
        {

            UsuarioDal userDal = new UsuarioDal(_dapper);

            try
            {
                var user = userDal.GetUserById(id);

                return Ok(user);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        //Enpoints
        [HttpGet]
        [Route("getuserbyusername")]
        public IActionResult GetUserByUsername(string username)

        {

            UsuarioDal userDal = new UsuarioDal(_dapper);

            try
            {
                var user = userDal.GetUserByUsername(username);

                // A missing user is reported as 404 inside the try, so only exceptions from the
                // DAL become 500.
                if (user == null)
                {
                    return NotFound("User not found");
                }

                return Ok(user);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
            
        }

    }
}
