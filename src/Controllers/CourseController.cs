/*
 * Exposes course records over HTTP under api/course. Three POST actions take a Curso from the JSON
 * request body and pass it to CursoDal for insert, update or delete, and three GET actions read
 * courses by id, module or account from the query string. Each action builds its own CursoDal
 * around the injected IDapper, so no DAL state carries over between requests. Every action catches
 * any exception from the DAL and answers 500 with only the exception's message. Otherwise it
 * answers 200, and the GET actions send the read result as the body.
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
    /// <summary>
    /// Action routes are appended to this prefix, so AddCourse answers POST api/course/add. Because
    /// of [ApiController], a bound model that fails validation is rejected with 400 before the
    /// action body runs.
    /// </summary>
    [Route("api/course")]
    [ApiController]
    public class CourseController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;
        public CourseController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddCourse(Curso course)
        {
            CursoDal courseDal = new CursoDal(_dapper);
            try
            {
                courseDal.InsertCourse(course);                
                return Ok();
            }
            catch (Exception msg)
            {               
                return StatusCode(500, msg.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateCourse(Curso course)
        {
            CursoDal courseDal = new CursoDal(_dapper);
            try
            {
                courseDal.UpdateCourse(course);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// Delete also travels as a POST that carries the whole Curso in the body, rather than an
        /// id in the URL.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteCourse(Curso course)
        {
            CursoDal courseDal = new CursoDal(_dapper);
            try
            {
                courseDal.DeleteCourse(course);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpGet]
        [Route("getcoursebyid")]
        public IActionResult GetCourseById(int id)
        {
            CursoDal courseDal = new CursoDal(_dapper);
            try
            {
                Curso result = courseDal.GetCourseById(id);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// The query key is the parameter name, so a call reads GET
        /// api/course/getcoursebymodule?idModule=3. Renaming the parameter changes the key that
        /// clients must send, and a missing key binds as 0.
        /// </summary>
        [HttpGet]
        [Route("getcoursebymodule")]
        public IActionResult GetCourseByModule(int idModule)
        {
            CursoDal courseDal = new CursoDal(_dapper);
            try
            {
                List<Curso> result = courseDal.GetCourseByModule(idModule);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpGet]
        [Route("getcoursebyaccount")]
        public IActionResult GetCourseByAccount(int idAccount)
        {
            CursoDal courseDal = new CursoDal(_dapper);
            try
            {
                List<Curso> result = courseDal.GetCourseByAccount(idAccount);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }
    }
}
