/*
 * Manages the role assignments of users (RolPorUsuario) under api/roleperuser. Add, update and
 * delete take the assignment in the request body and forward it to RolPorUsuarioDal. A GET action
 * returns the assignments for one user. Every action makes a new RolPorUsuarioDal from the
 * injected IDapper and answers 200 on success or 500 with the exception message on failure.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Model;
using WELLETOR.Api.Services;
using WELLETOR.Api.DAL;
using Microsoft.Extensions.Configuration;

namespace WELLETOR.Api.Controllers

{
    /// <summary>
    /// Routes resolve as api/roleperuser/add, /update, /delete and /getroleperuser.
    /// </summary>
    [Route("api/roleperuser")]
    [ApiController]
    public class RolePerUserController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public RolePerUserController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddRolePerUser(RolPorUsuario rolePerUser)
        {

            // The DAL is created per request and not kept, so nothing carries between calls except
            // the injected IDapper.
            RolPorUsuarioDal rolePerUserDal = new RolPorUsuarioDal(_dapper);

            try
            {
                rolePerUserDal.InsertRolePorUsuario(rolePerUser);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateRolePerUser(RolPorUsuario rolePerUser)
        {

            RolPorUsuarioDal rolePerUserDal = new RolPorUsuarioDal(_dapper);

            try
            {
                rolePerUserDal.UpdateRolePorUsuario(rolePerUser);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteRolePerUser(RolPorUsuario rolePerUser)
        {

            RolPorUsuarioDal rolePerUserDal = new RolPorUsuarioDal(_dapper);

            try
            {
                rolePerUserDal.DeleteRolePorUsuario(rolePerUser);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// The route name is singular, but the call is GetRolesByUser for idUser, e.g. GET
        /// api/roleperuser/getroleperuser?idUser=12, and its result is returned unchanged.
        /// </summary>
        [HttpGet]
        [Route("getroleperuser")]
        public IActionResult GetRolesPerUser(int idUser)
        {

            RolPorUsuarioDal rolePerUserDal = new RolPorUsuarioDal(_dapper);

            try
            {
                var rolesPerUser = rolePerUserDal.GetRolesByUser(idUser);

                return Ok(rolesPerUser);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

    }
}
