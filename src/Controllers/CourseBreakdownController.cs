/*
 * Exposes endpoints under api/coursebreakdown that pass CursoDesglose records to CursoDesgloseDal.
 * Every action builds a new CursoDesgloseDal from the injected IDapper, makes one call, and
 * returns a 500 holding the exception message on failure. The add, update and delete routes are
 * POSTs with the CursoDesglose in the JSON body and answer 200 with no body. Both reads take an id
 * from the query string and answer 200 with the DAL's result.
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
    [Route("api/coursebreakdown")]
    [ApiController]
    public class CourseBreakdownController : ControllerBase
    {
        /// <summary>
        /// Each action wraps this in its own new CursoDesgloseDal.
        /// </summary>
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public CourseBreakdownController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// With [ApiController] the CursoDesglose comes from the JSON body, and an invalid model is
        /// rejected with 400 before this method runs.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddCourseBreakdown(CursoDesglose courseBreakdown)
        {
            CursoDesgloseDal ad = new CursoDesgloseDal(_dapper);

            try
            {
                ad.InsertCourseBreakdown(courseBreakdown);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateCourseBreakdown(CursoDesglose courseBreakdown)
        {
            CursoDesgloseDal ad = new CursoDesgloseDal(_dapper);

            try
            {
                ad.UpdateCourseBreakdown(courseBreakdown);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteCourseBreakdown(CursoDesglose courseBreakdown)
        {
            CursoDesgloseDal ad = new CursoDesgloseDal(_dapper);

            try
            {
                ad.DeleteCourseBreakdown(courseBreakdown);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpGet]
        [Route("getcoursebreakdownbyid")]
        public IActionResult GetCourseBreakdownById(int id)
        {
            CursoDesgloseDal ad = new CursoDesgloseDal(_dapper);

            try
            {
                CursoDesglose courseBreakdown = ad.GetCourseBreakdownById(id);

                return Ok(courseBreakdown);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// This by-course lookup returns a single CursoDesglose from the DAL, not a list like the
        /// by-course reads in the other controllers. A missing idCourse binds to 0 and is still
        /// passed to the DAL.
        /// </summary>
        [HttpGet]
        [Route("getcoursebreakdownbycourse")]
        public IActionResult GetCourseBreakdownByCourse(int idCourse)
        {
            CursoDesgloseDal ad = new CursoDesgloseDal(_dapper);

            try
            {
                CursoDesglose courseBreakdown = ad.GetCourseBreakdownByCourse(idCourse);

                return Ok(courseBreakdown);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
