/*
 * Offers one read-only endpoint, GET api/district/getdistrictsbycanton?idCanton=3. It returns the
 * DAL's district list for that canton, or a 500 with the exception message if DistritoDal throws.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
    [Route("api/district")]
    [ApiController]
    public class DistrictController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;
        public DistrictController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// Each request wraps the injected IDapper in a new DistritoDal. If the query has no
        /// idCanton, the value binds as 0 and is still queried.
        /// </summary>
        [HttpGet]
        [Route("getdistrictsbycanton")]
        public IActionResult GetDistrictsByCanton(int idCanton)
        {
            DistritoDal districtDal = new DistritoDal(_dapper);
            try
            {
                List<Distrito> result = districtDal.GetDistrictsByCanton(idCanton);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }
    }
}
