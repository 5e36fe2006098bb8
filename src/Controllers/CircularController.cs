/*
 * Exposes endpoints under api/circular that hand Circular records to CircularDal. Each action
 * creates its own CircularDal from the injected IDapper and converts any exception into a 500 with
 * the exception message as body. The add, update and delete routes are POSTs with the Circular in
 * the JSON body, and they answer 200 with no content. The getcircularbyid and getcirculares routes
 * take an id or idCuenta from the query string and answer 200 with the DAL's result unchanged.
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
    [Route("api/circular")]
    [ApiController]
    public class CircularController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public CircularController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// With [ApiController] the Circular comes from the JSON body, and a model-validation
        /// failure yields an automatic 400 before this code runs.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddCircular(Circular circular)
        {
            CircularDal cd = new CircularDal(_dapper);

            try
            {
                cd.InsertCircular(circular);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateCircular(Circular circular)
        {
            CircularDal cd = new CircularDal(_dapper);

            try
            {
                cd.UpdateCircular(circular);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// Delete is a POST taking the whole Circular from the body. The DAL decides which of its
        /// fields identify the row to remove.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteCircular(Circular circular)
        {
            CircularDal cd = new CircularDal(_dapper);

            try
            {
                cd.DeleteCircular(circular);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpGet]
        [Route("getcircularbyid")]
        public IActionResult GetCircularById(int id)
        {
            CircularDal cd = new CircularDal(_dapper);

            try
            {
                Circular circular = cd.GetCircularById(id);

                return Ok(circular);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// idCuenta is read from the query string and is 0 if the client omits it.
        /// </summary>
        [HttpGet]
        [Route("getcirculares")]
        public IActionResult GetCirculares(int idCuenta)
        {
            CircularDal cd = new CircularDal(_dapper);

            try
            {
                List<Circular> circulars = cd.GetCirculares(idCuenta);

                return Ok(circulars);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
