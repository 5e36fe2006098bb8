/*
 * Exposes enrollment (Matricula) create, update, delete and lookup over HTTP under api/enrollment.
 * Each action builds a new MatriculaDal over the injected IDapper and forwards to one of its
 * methods. Writes are POST with the entity bound from the body, and reads are GET with
 * query-string values. Success returns 200, carrying the DAL result when there is one, and
 * exceptions thrown by the DAL call return 500 with their message.
 */
using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
    [Route("api/enrollment")]
    [ApiController]
    public class EnrollmentController : ControllerBase
    {
        private readonly IDapper _dapper;
        private Microsoft.Extensions.Configuration.IConfiguration _config;

        /// <summary>
        /// Stores the DI-supplied query runner and configuration; every action hands the runner to
        /// a fresh MatriculaDal.
        /// </summary>
        public EnrollmentController(IDapper dapper, Microsoft.Extensions.Configuration.IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// Returns whatever InsertEnrollment produces as the 200 body.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddEnrollment(Matricula enrollment)
        {
            MatriculaDal enrollmentDal = new MatriculaDal(_dapper);
            try
            {
                var result = enrollmentDal.InsertEnrollment(enrollment);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Update returns an empty 200 once the DAL call completes without throwing.
        /// </summary>
        [HttpPost]
        [Route("update")]
        public IActionResult UpdateEnrollment(Matricula enrollment)
        {
            MatriculaDal enrollmentDal = new MatriculaDal(_dapper);
            try
            {
                enrollmentDal.UpdateEnrollment(enrollment);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Delete takes the whole entity in a POST body rather than an id in the URL.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteEnrollment(Matricula enrollment)
        {
            MatriculaDal enrollmentDal = new MatriculaDal(_dapper);
            try
            {
                enrollmentDal.DeleteEnrollment(enrollment);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// id comes from the query string; the DAL result is returned as is.
        /// </summary>
        [HttpGet]
        [Route("getenrollmentbyid")]
        public IActionResult GetEnrollmentById(int id)
        {
            MatriculaDal enrollmentDal = new MatriculaDal(_dapper);
            try
            {
                var result = enrollmentDal.GetEnrollmentById(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Lists enrollments for the account given by idCuenta in the query string.
        /// </summary>
        [HttpGet]
        [Route("getenrollmentbyaccount")]
        public IActionResult GetEnrollmentByAccount(int idCuenta)
        {
            MatriculaDal enrollmentDal = new MatriculaDal(_dapper);
            try
            {
                var result = enrollmentDal.GetEnrollmentByAccount(idCuenta);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }
        /// <summary>
        /// currentTime is bound from the query string and passed through. The DAL works from the
        /// caller's time rather than reading a server clock here.
        /// </summary>
        [HttpGet]
        [Route("getcurrentenrollment")]
        public IActionResult GetCurrentEnrollment(int idCuenta, DateTime currentTime)
        {
            MatriculaDal enrollmentDal = new MatriculaDal(_dapper);
            try
            {
                var result = enrollmentDal.GetCurrentEnrollment(idCuenta, currentTime);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }
    }
}
