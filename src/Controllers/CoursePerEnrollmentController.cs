/*
 * Manages course-per-enrollment records (CursosPorMatricula) under api/courseperenrollment, and
 * serves CursoPorMatriculaInfo views of them filtered by id, by student, by date, or by date and
 * student together. Every action builds a CursoPorMatriculaDal on the injected IDapper and calls
 * one DAL method. Add and update return the int their DAL call produces, delete returns an empty
 * 200, and reads return the object or list. Any exception from the DAL is caught and reported as
 * 500, with the exception message as the body.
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
    [Route("api/courseperenrollment")]
    [ApiController]
    public class CoursePerEnrollmentController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;
        public CoursePerEnrollmentController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddCoursePerEnrollment(CursosPorMatricula coursePerEnrollment)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                // The int from InsertCoursePerEnrollment is sent back as the response body
                // unchanged, so clients that read it depend on what the DAL returns. Changing that
                // return type changes this endpoint's contract.
                int result = courseEnrollmentDal.InsertCoursePerEnrollment(coursePerEnrollment);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateCoursePerEnrollment(CursosPorMatricula coursePerEnrollment)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                // Update also returns the DAL's int as the body, while delete below returns no
                // body.
                int result = courseEnrollmentDal.UpdateCoursePerEnrollment(coursePerEnrollment);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteCoursePerEnrollment(CursosPorMatricula coursePerEnrollment)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                courseEnrollmentDal.DeleteCoursePerEnrollment(coursePerEnrollment);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpGet]
        [Route("getcourseperenrollmentbyid")]
        public IActionResult GetCoursePerEnrollmentById(int id)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                CursosPorMatricula result = courseEnrollmentDal.GetCoursePerEnrollmentById(id);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// Reads all course-per-enrollment rows for one enrollment, given as the query key
        /// idMatricula, for example ?idMatricula=4.
        /// </summary>
        [HttpGet]
        [Route("getcourseperenrollmentbyenrollment")]
        public IActionResult GetCoursePerEnrollmentByEnrollment(int idMatricula)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                List<CursosPorMatricula> result = courseEnrollmentDal.GetCoursePerEnrollmentByEnrollment(idMatricula);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// For the same id key, this route returns the CursoPorMatriculaInfo shape rather than
        /// CursosPorMatricula, so getcourseperenrollmentbyid and this route give different
        /// payloads.
        /// </summary>
        [HttpGet]
        [Route("getcourseperenrollmentinfo")]
        public IActionResult GetCoursePerEnrollmentInfo(int id)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                CursoPorMatriculaInfo result = courseEnrollmentDal.GetCoursePerEnrollmentInfo(id);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// idEstudiante comes from the query string. The list holds the info rows that the DAL
        /// finds for that student.
        /// </summary>
        [HttpGet]
        [Route("getcourseperenrollmentinfobystudent")]
        public IActionResult GetCoursePerEnrollmentInfoByStudent(int idEstudiante)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                List<CursoPorMatriculaInfo> result = courseEnrollmentDal.GetCoursePerEnrollmentInfoByStudent(idEstudiante);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// currentDate is bound from the query string, which ASP.NET Core parses with the invariant
        /// culture, so an ISO form such as yyyy-MM-dd parses the same on any server locale. A
        /// missing value binds as DateTime.MinValue and still reaches the DAL.
        /// </summary>
        [HttpGet]
        [Route("getcourseperenrollmentinfobydate")]
        public IActionResult GetCoursePerEnrollmentInfoByDate(DateTime currentDate)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                List<CursoPorMatriculaInfo> result = courseEnrollmentDal.GetCoursePerEnrollmentInfoByDate(currentDate);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// Both keys are read from the same query string, for example
        /// ?currentDate=yyyy-MM-dd&amp;idEstudiante=9, and are passed to the DAL in that order.
        /// </summary>
        [HttpGet]
        [Route("getcourseperenrollmentinfoforenrollment")]
        public IActionResult GetCoursePerEnrollmentInfoForEnrollment(DateTime currentDate, int idEstudiante)
        {
            CursoPorMatriculaDal courseEnrollmentDal = new CursoPorMatriculaDal(_dapper);
            try
            {
                List<CursoPorMatriculaInfo> result = courseEnrollmentDal.GetCoursePerEnrollmentInfoForEnrollment(currentDate, idEstudiante);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }
    }
}
