/*
 * Exposes endpoints under api/classroom that pass Aula records to AulaDal. Every action builds a
 * new AulaDal from the injected IDapper, makes one call, and returns a 500 holding the exception
 * message if that call throws. The add, update and delete routes are POSTs with the Aula in the
 * JSON body, answering 200 with no body. The getclassroombyid and getclassrooms routes read an id
 * or idCuenta from the query string and answer 200 with what the DAL returns.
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
    [Route("api/classroom")]
    [ApiController]
    public class ClassroomController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public ClassroomController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// With [ApiController] the Aula is bound from the request body, and an invalid model
        /// returns 400 before this method is reached.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddClassroom(Aula classroom)
        {
            AulaDal ad = new AulaDal(_dapper);

            try
            {
                ad.InsertClassroom(classroom);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateClassroom(Aula classroom)
        {
            AulaDal ad = new AulaDal(_dapper);

            try
            {
                ad.UpdateClassroom(classroom);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// This action names its DAL ca and the read actions name theirs cd. All are AulaDal
        /// instances created per call.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteClassroom(Aula classroom)
        {
            AulaDal ca = new AulaDal(_dapper);

            try
            {
                ca.DeleteClassroom(classroom);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpGet]
        [Route("getclassroombyid")]
        public IActionResult GetClassroomById(int id)
        {
            AulaDal cd = new AulaDal(_dapper);

            try
            {
                Aula classroom = cd.GetClassroomById(id);

                return Ok(classroom);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// idCuenta comes from the query string and defaults to 0 when missing.
        /// </summary>
        [HttpGet]
        [Route("getclassrooms")]
        public IActionResult GetClassrooms(int idCuenta)
        {
            AulaDal cd = new AulaDal(_dapper);

            try
            {

                List<Aula> classrooms = cd.GetClassrooms(idCuenta);

                return Ok(classrooms);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
