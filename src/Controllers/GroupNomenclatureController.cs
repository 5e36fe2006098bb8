/*
 * Exposes group-nomenclature (NomenclaturaDeGrupo) create, update, delete and lookups under
 * api/groupnomenclature. Each action builds a NomeclaturaDeGrupoDal over the injected IDapper and
 * forwards one call. POST actions bind the entity from the body and return an empty 200 on
 * success. GET actions read ids from the query string and return the DAL result, and exceptions
 * from the DAL call become 500 carrying the exception message.
 */
using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
    [Route("api/groupnomenclature")]
    [ApiController]
    public class GroupNomenclatureController : ControllerBase
    {
        private readonly IDapper _dapper;
        private Microsoft.Extensions.Configuration.IConfiguration _config;

        /// <summary>
        /// Stores the DI-supplied query runner that each action passes to a new
        /// NomeclaturaDeGrupoDal.
        /// </summary>
        public GroupNomenclatureController(IDapper dapper, Microsoft.Extensions.Configuration.IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// Insert returns no body, so the caller gets only the status.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddGroupNomenclature(NomenclaturaDeGrupo groupNomenclature)
        {
            NomeclaturaDeGrupoDal groupNomenclatureDal = new NomeclaturaDeGrupoDal(_dapper);
            try
            {
                groupNomenclatureDal.InsertGroupNomenclature(groupNomenclature);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Update forwards the bound entity to the DAL unchanged.
        /// </summary>
        [HttpPost]
        [Route("update")]
        public IActionResult UpdateGroupNomenclature(NomenclaturaDeGrupo groupNomenclature)
        {
            NomeclaturaDeGrupoDal groupNomenclatureDal = new NomeclaturaDeGrupoDal(_dapper);
            try
            {
                groupNomenclatureDal.UpdateGroupNomenclature(groupNomenclature);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Delete is a POST carrying the full entity in the body.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteGroupNomenclature(NomenclaturaDeGrupo groupNomenclature)
        {
            NomeclaturaDeGrupoDal groupNomenclatureDal = new NomeclaturaDeGrupoDal(_dapper);
            try
            {
                groupNomenclatureDal.DeleteGroupNomenclature(groupNomenclature);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Returns the single nomenclature found for id.
        /// </summary>
        [HttpGet]
        [Route("getgroupnomenclaturebyid")]
        public IActionResult GetGroupNomenclatureById(int id)
        {
            NomeclaturaDeGrupoDal groupNomenclatureDal = new NomeclaturaDeGrupoDal(_dapper);
            try
            {
                var result = groupNomenclatureDal.GetGroupNomenclatureById(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Lists the nomenclatures of the account given by idCuenta in the query string.
        /// </summary>
        [HttpGet]
        [Route("getgroupnomenclatures")]
        public IActionResult GetGroupNomenclatures(int idCuenta)
        {
            NomeclaturaDeGrupoDal groupNomenclatureDal = new NomeclaturaDeGrupoDal(_dapper);
            try
            {
                var result = groupNomenclatureDal.GetGroupNomenclatures(idCuenta);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }
    }
}
