/*
 * Serves course exams (ExamenCurso) under api/courseexam by handing each request to a new
 * ExamenCursoDal built on the injected IDapper. Add, update and delete take the exam from the JSON
 * body and reply 200 with no body. Both reads reply with a single exam. Exceptions from the DAL
 * are turned into 500 responses that carry the exception message.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
    [Route("api/courseexam")]
    [ApiController]
    public class CourseExamController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;
        public CourseExamController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// The caller of POST api/courseexam/add receives only an empty 200, with no identifier for
        /// the new exam.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddCourseExam(ExamenCurso courseExam)
        {
            ExamenCursoDal examCourseDal = new ExamenCursoDal(_dapper);
            try
            {
                examCourseDal.InsertCourseExam(courseExam);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateCourseExam(ExamenCurso courseExam)
        {
            ExamenCursoDal examCourseDal = new ExamenCursoDal(_dapper);
            try
            {
                examCourseDal.UpdateCourseExam(courseExam);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteCourseExam(ExamenCurso courseExam)
        {
            ExamenCursoDal examCourseDal = new ExamenCursoDal(_dapper);
            try
            {
                examCourseDal.DeleteCourseExam(courseExam);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpGet]
        [Route("getcourseexambyid")]
        public IActionResult GetCourseExamById(int id)
        {
            ExamenCursoDal examCourseDal = new ExamenCursoDal(_dapper);
            try
            {
                // If GetCourseExamById returns null, ASP.NET Core's default formatters write
                // Ok(null) as 204 No Content rather than 200 with a body.
                ExamenCurso result = examCourseDal.GetCourseExamById(id);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// Unlike the by-course reads in the other controllers, this action returns one ExamenCurso
        /// rather than a list. It looks the exam up by the query key idCursosPorMatricula, for
        /// example ?idCursosPorMatricula=12.
        /// </summary>
        [HttpGet]
        [Route("getcourseexambycourse")]
        public IActionResult GetCourseExamByCourse(int idCursosPorMatricula)
        {
            ExamenCursoDal examCourseDal = new ExamenCursoDal(_dapper);
            try
            {
                ExamenCurso result = examCourseDal.GetCourseExamByCourse(idCursosPorMatricula);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }
    }
}
