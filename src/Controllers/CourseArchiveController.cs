/*
 * Exposes endpoints under api/coursearchive that pass ArchivoCurso records to ArchivoCursoDal.
 * Each action creates a new ArchivoCursoDal from the injected IDapper, performs one call, and maps
 * any exception to a 500 whose body is the exception message. The add, update and delete routes
 * are POSTs with the ArchivoCurso in the JSON body and return 200 with no content.
 * getcoursearchivebyid returns one record for an id, and getcoursearchivebycourse returns a list
 * keyed by idCursosPorMatricula. Both ids are read from the query string.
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
    [Route("api/coursearchive")]
    [ApiController]
    public class CourseArchiveController : ControllerBase
    {
        /// <summary>
        /// Each action wraps this in a fresh ArchivoCursoDal.
        /// </summary>
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public CourseArchiveController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// With [ApiController] the ArchivoCurso is bound from the request body, and a validation
        /// failure returns 400 before this runs.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddCourseArchive(ArchivoCurso courseArchive)
        {
            ArchivoCursoDal ad = new ArchivoCursoDal(_dapper);

            try
            {
                ad.InsertCourseArchive(courseArchive);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateCourseArchive(ArchivoCurso courseArchive)
        {
            ArchivoCursoDal ad = new ArchivoCursoDal(_dapper);

            try
            {
                ad.UpdateCourseArchive(courseArchive);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteCourseArchive(ArchivoCurso courseArchive)
        {
            ArchivoCursoDal ad = new ArchivoCursoDal(_dapper);

            try
            {
                ad.DeleteCourseArchive(courseArchive);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpGet]
        [Route("getcoursearchivebyid")]
        public IActionResult GetCourseArchiveById(int id)
        {
            ArchivoCursoDal ad = new ArchivoCursoDal(_dapper);

            try
            {
                ArchivoCurso courseArchive = ad.GetCourseArchiveById(id);

                return Ok(courseArchive);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// The query parameter must be named idCursosPorMatricula. A client sending a differently
        /// named value such as idCourse leaves it at 0, and 0 is what the DAL receives.
        /// </summary>
        [HttpGet]
        [Route("getcoursearchivebycourse")]
        public IActionResult GetCourseArchiveByCourse(int idCursosPorMatricula)
        {
            ArchivoCursoDal ad = new ArchivoCursoDal(_dapper);

            try
            {
                List<ArchivoCurso> courseArchive = ad.GetCourseArchiveByCourse(idCursosPorMatricula);

                return Ok(courseArchive);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
