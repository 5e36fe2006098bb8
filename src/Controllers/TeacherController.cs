/*
 * Exposes Profesor records under api/teacher through ProfesorDal. POST add, update and delete take
 * a teacher from the request body. GET actions return one teacher by id or the teachers of an
 * account. Each action builds a fresh ProfesorDal over the injected IDapper, replies 200 with any
 * DAL result, and converts exceptions to 500 carrying the exception message.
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
    /// Full paths are api/teacher plus the action route, e.g. GET
    /// api/teacher/getteachersbyaccount?idCuenta=2.
    /// </summary>
    [Route("api/teacher")]
    [ApiController]
    public class TeacherController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public TeacherController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddTeacher(Profesor teacher)
        {

            // The DAL is constructed before the try, so only the DAL call itself falls under the
            // 500 mapping.
            ProfesorDal profesorDal = new ProfesorDal(_dapper);

            try
            {
                profesorDal.InsertTeacher(teacher);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateTeacher(Profesor teacher)
        {

            ProfesorDal profesorDal = new ProfesorDal(_dapper);

            try
            {
                // Success is judged only by the absence of an exception; no affected-row count is
                // inspected here.
                profesorDal.UpdateTeacher(teacher);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteTeacher(Profesor teacher)
        {

            ProfesorDal profesorDal = new ProfesorDal(_dapper);

            try
            {
                profesorDal.DeleteTeacher(teacher);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpGet]
        [Route("getteacherbyid")]
        public IActionResult GetTeacherById(int id)
        {

            ProfesorDal profesorDal = new ProfesorDal(_dapper);

            try
            {
                var teacher = profesorDal.GetTeacherById(id);

                return Ok(teacher);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// The account id is the only filter here, and ProfesorDal's result for idCuenta is
        /// serialized as it is.
        /// </summary>
        [HttpGet]
        [Route("getteachersbyaccount")]
        public IActionResult GetTeachersByAccount(int idCuenta)
        {

            ProfesorDal profesorDal = new ProfesorDal(_dapper);

            try
            {
                var teachers = profesorDal.GetTeachersByAccount(idCuenta);

                return Ok(teachers);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

    }
}
