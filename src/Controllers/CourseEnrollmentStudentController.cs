/*
 * Handles student enrollment records (CursoMatriculaEstudiante) under api/courseenrollmentstudent
 * by passing each request to a new CursoMatriculaEstudianteDal built on the injected IDapper. The
 * write actions read the record from the JSON body and return an empty 200. The two reads take an
 * id from the query string and return the DAL's result as the body. Any exception raised by the
 * DAL becomes a 500 whose body is only the exception message, so callers receive DAL or database
 * errors as plain text.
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
    [Route("api/courseenrollmentstudent")]
    [ApiController]
    public class CourseEnrollmentStudentController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;
        public CourseEnrollmentStudentController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult InsertCourseEnrollmentStudent(CursoMatriculaEstudiante courseEnrollmentStudent)
        {
            CursoMatriculaEstudianteDal EnrollmentCourseDal = new CursoMatriculaEstudianteDal(_dapper);
            try
            {
                EnrollmentCourseDal.InsertCourseEnrollmentStudent(courseEnrollmentStudent);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// Both add and enrollstudent accept the same body type but call different DAL methods,
        /// InsertCourseEnrollmentStudent and EnrollStudent. The difference between them lies in the
        /// DAL, so the two routes must stay distinct.
        /// </summary>
        [HttpPost]
        [Route("enrollstudent")]
        public IActionResult EnrollStudent(CursoMatriculaEstudiante courseEnrollmentStudent)
        {
            CursoMatriculaEstudianteDal EnrollmentCourseDal = new CursoMatriculaEstudianteDal(_dapper);
            try
            {
                EnrollmentCourseDal.EnrollStudent(courseEnrollmentStudent);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateCourseEnrollmentStudent(CursoMatriculaEstudiante courseEnrollmentStudent)
        {
            CursoMatriculaEstudianteDal EnrollmentCourseDal = new CursoMatriculaEstudianteDal(_dapper);
            try
            {
                EnrollmentCourseDal.UpdateCourseEnrollmentStudent(courseEnrollmentStudent);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// Deletion is a POST that carries the full record in the body, and a successful call
        /// returns 200 with no body.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteCourseEnrollmentStudent(CursoMatriculaEstudiante courseEnrollmentStudent)
        {
            CursoMatriculaEstudianteDal EnrollmentCourseDal = new CursoMatriculaEstudianteDal(_dapper);
            try
            {
                EnrollmentCourseDal.DeleteCourseEnrollmentStudent(courseEnrollmentStudent);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpGet]
        [Route("getcourseenrollmentbyId")]
        public IActionResult GetCourseEnrollmentById(int id)
        {
            CursoMatriculaEstudianteDal EnrollmentCourseDal = new CursoMatriculaEstudianteDal(_dapper);
            try
            {
                CursoMatriculaEstudiante result = EnrollmentCourseDal.GetCourseEnrollmentById(id);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// Despite the route name, the query key is id: GET
        /// api/courseenrollmentstudent/getcourseenrollmentbycourse?id=7 passes 7 to
        /// GetCourseEnrollmentByCourse and returns its list.
        /// </summary>
        [HttpGet]
        [Route("getcourseenrollmentbycourse")]
        public IActionResult GetCourseEnrollmentByCourse(int id)
        {
            CursoMatriculaEstudianteDal EnrollmentCourseDal = new CursoMatriculaEstudianteDal(_dapper);
            try
            {
                List<CursoMatriculaEstudiante> result = EnrollmentCourseDal.GetCourseEnrollmentByCourse(id);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }
    }
}
