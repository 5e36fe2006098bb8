/*
 * Exposes group (Grupo) create, update, delete and lookups under api/group. Each action creates a
 * GrupoDal over the injected IDapper and forwards one call. Writes bind the group from the POST
 * body and return an empty 200. Reads take query-string ids and return the DAL result, and a DAL
 * exception yields 500 with its message.
 */
using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
    [Route("api/group")]
    [ApiController]
    public class GroupController : ControllerBase
    {
        private readonly IDapper _dapper;
        private Microsoft.Extensions.Configuration.IConfiguration _config;

        /// <summary>
        /// Keeps the injected IDapper for the GrupoDal each action creates.
        /// </summary>
        public GroupController(IDapper dapper, Microsoft.Extensions.Configuration.IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddGroup(Grupo group)
        {
            GrupoDal groupDal = new GrupoDal(_dapper);
            try
            {
                groupDal.InsertGroup(group);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateGroup(Grupo group)
        {
            GrupoDal groupDal = new GrupoDal(_dapper);
            try
            {
                groupDal.UpdateGroup(group);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Delete receives the whole group entity rather than an id.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteGroup(Grupo group)
        {
            GrupoDal groupDal = new GrupoDal(_dapper);
            try
            {
                groupDal.DeleteGroup(group);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Route segment is "getgrouptbyid" exactly as written here; clients must use that
        /// spelling.
        /// </summary>
        [HttpGet]
        [Route("getgrouptbyid")]
        public IActionResult GetGroupById(int id)
        {
            GrupoDal groupDal = new GrupoDal(_dapper);
            try
            {
                var result = groupDal.GetGroupById(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Lists the groups of the account given by idAccount.
        /// </summary>
        [HttpGet]
        [Route("getgroups")]
        public IActionResult GetGroups(int idAccount)
        {
            GrupoDal groupDal = new GrupoDal(_dapper);
            try
            {
                var result = groupDal.GetGroups(idAccount);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }
    }
}
