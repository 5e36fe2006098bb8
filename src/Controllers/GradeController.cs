/*
 * Exposes grade (Nota) create, update, delete and lookups under api/grade. Each action constructs
 * a NotaDal over the injected IDapper and forwards to one method. POST actions bind the grade from
 * the body and answer with an empty 200. GET actions read ids from the query string and return the
 * DAL result, and an exception from the DAL call becomes 500 with its message.
 */
using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
    [Route("api/grade")]
    [ApiController]
    public class GradeController : ControllerBase
    {
        private readonly IDapper _dapper;
        private Microsoft.Extensions.Configuration.IConfiguration _config;

        /// <summary>
        /// Stores the DI-supplied query runner used to build each NotaDal.
        /// </summary>
        public GradeController(IDapper dapper, Microsoft.Extensions.Configuration.IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// Insert returns no body; the caller gets only the 200 status.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddGrade(Nota grade)
        {
            NotaDal gradeDal = new NotaDal(_dapper);
            try
            {
                gradeDal.InsertGrade(grade);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateGrade(Nota grade)
        {
            NotaDal gradeDal = new NotaDal(_dapper);
            try
            {
                gradeDal.UpdateGrade(grade);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Delete takes the full grade entity in the POST body.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteGrade(Nota grade)
        {
            NotaDal gradeDal = new NotaDal(_dapper);
            try
            {
                gradeDal.DeleteGrade(grade);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Returns the single grade found for id.
        /// </summary>
        [HttpGet]
        [Route("getgradebyid")]
        public IActionResult GetGradeById(int id)
        {
            NotaDal gradeDal = new NotaDal(_dapper);
            try
            {
                var result = gradeDal.GetGradeById(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Returns the grades of the student given by idStudent.
        /// </summary>
        [HttpGet]
        [Route("getgradesbystudent")]
        public IActionResult GetGradesByStudent(int idStudent)
        {
            NotaDal gradeDal = new NotaDal(_dapper);
            try
            {
                var result = gradeDal.GetGradesByStudent(idStudent);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Both values come from the query string. idCoursePerEnrollment narrows the student's
        /// grades to one course within an enrollment.
        /// </summary>
        [HttpGet]
        [Route("getgradesbystudentandcourse")]
        public IActionResult GetGradesByStudentAndCourse(int idStudent, int idCoursePerEnrollment)
        {
            NotaDal gradeDal = new NotaDal(_dapper);
            try
            {
                var result = gradeDal.GetGradesByStudentAndCourse(idStudent, idCoursePerEnrollment);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }
    }
}
