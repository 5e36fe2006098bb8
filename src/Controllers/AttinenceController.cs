/*
 * Exposes CRUD endpoints under api/attinence for Atinencia records, each delegating to a fresh
 * AtinenciaDal built from the injected IDapper. Reads take ids from the query string:
 * getattinences lists by idCuenta, and getattinencebyid returns one record. Both answer 200 with
 * whatever the DAL returns. Add, update and delete are all POSTs that take the whole Atinencia
 * from the JSON body and answer 200 with no body. Any exception becomes a 500 whose body is the
 * exception message.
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
    [Route("api/attinence")]
    [ApiController]
    public class AttinenceController : ControllerBase
    {
        /// <summary>
        /// Each action wraps this in a new AtinenciaDal instance.
        /// </summary>
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public AttinenceController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// idCuenta comes from the query string, and a missing value binds to 0.
        /// </summary>
        [HttpGet]
        [Route("getattinences")]
        public IActionResult GetAttinences(int idCuenta)
        {
            AtinenciaDal ad = new AtinenciaDal(_dapper);

            try
            {
                List<Atinencia> attinences = ad.GetAttinences(idCuenta);

                return Ok(attinences);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpGet]
        [Route("getattinencebyid")]
        public IActionResult GetAttinenceById(int id)
        {
            AtinenciaDal ad = new AtinenciaDal(_dapper);

            try
            {
                Atinencia attinence = ad.GetAttinenceById(id);

                return Ok(attinence);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddAttinence(Atinencia attinence)
        {
            AtinenciaDal ad = new AtinenciaDal(_dapper);

            try
            {
                ad.InsertAttinence(attinence);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateAttinence(Atinencia attinence)
        {
            AtinenciaDal ad = new AtinenciaDal(_dapper);

            try
            {
                ad.UpdateAttinence(attinence);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// Delete is a POST carrying the full Atinencia body, not an id in the route. Which of its
        /// fields identify the row is decided inside the DAL.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteAttinence(Atinencia attinence)
        {
            AtinenciaDal ad = new AtinenciaDal(_dapper);

            try
            {
                ad.DeleteAttinence(attinence);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
