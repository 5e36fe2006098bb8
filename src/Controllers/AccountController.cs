/*
 * Exposes a single GET endpoint, api/account/getaccount, that loads one Cuenta for the id query
 * value through a new CuentaDal and returns it with 200. Any exception from the DAL becomes a 500
 * response carrying only the exception message.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using MySql.Data.MySqlClient;
using MySqlX.XDevAPI.Relational;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace WELLETOR.Api.Controllers
{
    [Route("api/account")]
    [ApiController]
    public  class AccountController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public AccountController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// A missing id binds to 0 and is still passed to the DAL.
        /// </summary>
        [HttpGet]
        [Route("getaccount")]
        public IActionResult GetAccount(int id)
        {
            CuentaDal c = new CuentaDal(_dapper);

            try
            {
                Cuenta response = c.GetAccount(id);

                return Ok(response);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
