/*
 * Exposes endpoints under api/campus that pass Sede records to SedeDal and return its results.
 * Each action creates a new SedeDal from the injected IDapper, makes one call, and maps any
 * exception to a 500 carrying the exception message. The add, update and delete routes are POSTs
 * with the Sede in the JSON body, and they return 200 with no content. The getcampusbyid and
 * getcampus routes read ids from the query string and return 200 with the DAL's result.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace WELLETOR.Api.Controllers
{
    [Route("api/campus")]
    [ApiController]
    public class CampusController : ControllerBase
    {
        /// <summary>
        /// Each action wraps this in its own new SedeDal.
        /// </summary>
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public CampusController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// With [ApiController] the Sede is bound from the request body, and a model-validation
        /// failure returns 400 before this method runs.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddCampus(Sede campus)
        {
            SedeDal cd = new SedeDal(_dapper);

            try
            {
                cd.InsertCampus(campus);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateCampus(Sede campus)
        {
            SedeDal cd = new SedeDal(_dapper);

            try
            {
                cd.UpdateCampus(campus);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteCampus(Sede campus)
        {
            SedeDal cd = new SedeDal(_dapper);

            try
            {
                cd.DeleteCampus(campus);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpGet]
        [Route("getcampusbyid")]
        public IActionResult GetCampusById(int id)
        {
            SedeDal sd = new SedeDal(_dapper);

            try
            {
                Sede campus = sd.GetCampusById(id);

                return Ok(campus);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// The list is returned exactly as the DAL builds it for the idCuenta query value, which is
        /// 0 when absent.
        /// </summary>
        [HttpGet]
        [Route("getcampus")]
        public IActionResult GetCampus(int idCuenta)
        {
            SedeDal cd = new SedeDal(_dapper);

            try
            {

                List<Sede> campus = cd.GetCampus(idCuenta);

                return Ok(campus);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
