/*
 * Exposes one GET endpoint, api/canton/getcantonesbyprovince, that returns the DAL's list of
 * Canton for the idProvince query value. A new CantonDal is built per request from the injected
 * IDapper. Any exception becomes a 500 whose body is the exception message.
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
    [Route("api/canton")]
    [ApiController]
    public class CantonController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public CantonController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// A missing idProvince binds to 0.
        /// </summary>
        [HttpGet]
        [Route("getcantonesbyprovince")]
        public IActionResult GetCantonesByProvince(int idProvince)
        {
            CantonDal cd = new CantonDal(_dapper);

            try
            {
                List<Canton> cantons = cd.GetCantonesByProvince(idProvince);

                return Ok(cantons);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
