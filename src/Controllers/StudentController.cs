/*
 * Handles Estudiante records under api/student through EstudianteDal. POST actions insert, update
 * or delete a student given in the request body. GET actions look up one student by id or by
 * linked user, list students by account, organization or course-per-enrollment, and fetch a
 * student's information record. Each action constructs a new EstudianteDal over the injected
 * IDapper, returns the DAL result unchanged with 200, and turns any exception into a 500 whose
 * body is the message.
 */
using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Model;
using WELLETOR.Api.Services;
using WELLETOR.Api.DAL;
using Microsoft.Extensions.Configuration;

namespace WELLETOR.Api.Controllers

{
    /// <summary>
    /// Action routes append here, e.g. GET api/student/getstudentsbyorganization?idOrganizacion=4.
    /// </summary>
    [Route("api/student")]
    [ApiController]
    public class StudentController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public StudentController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// The Estudiante binds from the JSON body, and a successful call returns 200 with no body.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddStudent(Estudiante student)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                estudianteDal.InsertStudent(student);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateStudent(Estudiante student)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                estudianteDal.UpdateStudent(student);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteStudent(Estudiante student)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                estudianteDal.DeleteStudent(student);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpGet]
        [Route("getstudentbyid")]
        public IActionResult GetStudentById(int id)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                var estudiante = estudianteDal.GetStudentById(id);

                return Ok(estudiante);
            }
            catch (Exception ex)
            {

                // Lookup failures and database errors both become 500; no GET action in this
                // controller returns 404.
                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// Looks up the student linked to a user id (idUsuario), as opposed to the student's own id
        /// used by getstudentbyid.
        /// </summary>
        [HttpGet]
        [Route("getstudentbyuser")]
        public IActionResult GetStudentByUser(int idUsuario)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                var estudiante = estudianteDal.GetStudentByUser(idUsuario);

                return Ok(estudiante);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// The query key must match the parameter name exactly (idCuenta here); otherwise the int
        /// keeps its default of 0, and that is what the DAL receives.
        /// </summary>
        [HttpGet]
        [Route("getstudentsbyaccount")]
        public IActionResult GetStudentsByAccount(int idCuenta)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                var estudiantes = estudianteDal.GetStudentsByAccount(idCuenta);

                return Ok(estudiantes);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpGet]
        [Route("getstudentsbyorganization")]
        public IActionResult GetStudentsByOrganization(int idOrganizacion)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                var estudiantes = estudianteDal.GetStudentsByOrganization(idOrganizacion);

                return Ok(estudiantes);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// Returns the information object GetStudentInformation builds for one student, rather than
        /// the Estudiante row that getstudentbyid returns.
        /// </summary>
        [HttpGet]
        [Route("getstudentinformation")]
        public IActionResult GetStudentInformation(int idEstudiante)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                var informacionEstudiante = estudianteDal.GetStudentInformation(idEstudiante);

                return Ok(informacionEstudiante);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// idCursosPorMatricula identifies a course-per-enrollment entry, and the action lists the
        /// students the DAL finds for it.
        /// </summary>
        [HttpGet]
        [Route("getstudentsbycourseperenrollment")]
        public IActionResult GetStudentsByCoursePerEnrollment(int idCursosPorMatricula)
        {

            EstudianteDal estudianteDal = new EstudianteDal(_dapper);

            try
            {
                var estudiantes = estudianteDal.GetStudentsByCoursePerEnrollment(idCursosPorMatricula);

                return Ok(estudiantes);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

    }
}
