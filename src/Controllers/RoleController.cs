/*
 * Exposes CRUD endpoints for Role under api/role. POST actions take a Role from the body and call
 * RoleDal to insert, update or delete it. GET actions return one role by id or the roles of an
 * account. Each action creates its own RoleDal over the injected IDapper and maps any exception to
 * a 500 carrying the exception message.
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
    /// Combined with each action's route, e.g. POST api/role/delete or GET
    /// api/role/getroles?idCuenta=3.
    /// </summary>
    [Route("api/role")]
    [ApiController]
    public class RoleController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public RoleController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddRole(Role role)
        {

            RoleDal roleDal = new RoleDal(_dapper);

            try
            {
                roleDal.InsertRole(role);

                return Ok();
            }
            catch (Exception ex)
            {

                // Exceptions never escape the action; callers see the message text with status
                // 500.
                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateRole(Role role)
        {

            RoleDal roleDal = new RoleDal(_dapper);

            try
            {
                roleDal.UpdateRole(role);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteRole(Role role)
        {

            RoleDal roleDal = new RoleDal(_dapper);

            try
            {
                roleDal.DeleteRole(role);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// The route name getrolebyid differs from the method name GetRole, and clients address the
        /// action by the route.
        /// </summary>
        [HttpGet]
        [Route("getrolebyid")]
        public IActionResult GetRole(int id)
        {

            RoleDal roleDal = new RoleDal(_dapper);

            try
            {
                var role = roleDal.GetRolById(id);

                return Ok(role);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// Roles are scoped to an account: idCuenta comes from the query string and is passed
        /// unchanged to RoleDal.GetRoles.
        /// </summary>
        [HttpGet]
        [Route("getroles")]
        public IActionResult GetRoles(int idCuenta)
        {

            RoleDal roleDal = new RoleDal(_dapper);

            try
            {
                var roles = roleDal.GetRoles(idCuenta);

                return Ok(roles);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

    }
}
