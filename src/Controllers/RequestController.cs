/*
 * Exposes HTTP endpoints for Solicitud records under api/requeststudent. Three POST actions take a
 * Solicitud from the request body and pass it to SolicitudDal to insert, update or delete it.
 * Three GET actions look records up by id, by account or by student. Every action builds a fresh
 * SolicitudDal over the injected IDapper, returns 200 on success, and turns any exception into a
 * 500 whose body is the exception message.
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
    /// Action routes append to this prefix, so AddRequest answers POST api/requeststudent/add and
    /// GetRequestByStudent answers GET api/requeststudent/getrequestbystudent.
    /// </summary>
    [Route("api/requeststudent")]
    [ApiController]

    public class RequestController : ControllerBase
    {

        /// <summary>
        /// Data-access helper handed to each SolicitudDal; the controller itself runs no queries.
        /// </summary>
        private readonly IDapper _dapper;
        private IConfiguration _config;

        /// <summary>
        /// Both dependencies are supplied by the ASP.NET Core service container for each controller
        /// instance.
        /// </summary>
        public RequestController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// With [ApiController], the complex Solicitud parameter binds from the JSON body, and an
        /// invalid model is rejected with 400 before this method runs.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddRequest(Solicitud request)
        {

            SolicitudDal solicitudDal = new SolicitudDal(_dapper);

            try
            {
                // No result is read back, so reaching Ok() means only that the DAL call did not
                // throw.
                solicitudDal.InsertRequest(request);

                return Ok();
            }
            catch (Exception ex)
            {

                // Any failure inside the DAL, including database errors, surfaces as HTTP 500 with
                // ex.Message as a plain body.
                return StatusCode(500, ex.Message);
            }

        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateRequest(Solicitud request)
        {

            SolicitudDal solicitudDal = new SolicitudDal(_dapper);

            try
            {
                solicitudDal.UpdateRequest(request);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }

        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteRequest(Solicitud request)
        {

            SolicitudDal solicitudDal = new SolicitudDal(_dapper);

            try
            {
                solicitudDal.DeleteRequest(request);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }

        }

        /// <summary>
        /// The simple int parameter binds from the query string, e.g. GET
        /// api/requeststudent/getrequestbyid?id=7.
        /// </summary>
        [HttpGet]
        [Route("getrequestbyid")]
        public IActionResult GetRequestById(int id)
        {

            SolicitudDal solicitudDal = new SolicitudDal(_dapper);

            try
            {
                var requestbyid = solicitudDal.GetRequestById(id);

                // Whatever the DAL returns is serialized as it is; a null result is not turned
                // into 404 here.
                return Ok(requestbyid);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }

        }

        [HttpGet]
        [Route("getrequestbyaccount")]
        public IActionResult GetRequestByAccount(int idCuenta)
        {

            SolicitudDal solicitudDal = new SolicitudDal(_dapper);

            try
            {
                var request = solicitudDal.GetRequestByAccount(idCuenta);

                return Ok(request);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }

        }

        [HttpGet]
        [Route("getrequestbystudent")]
        public IActionResult GetRequestByStudent(int idEstudiante)
        {

            SolicitudDal solicitudDal = new SolicitudDal(_dapper);

            try
            {
                var request = solicitudDal.GetRequestByStudent(idEstudiante);

                return Ok(request);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }

        }

    }
}
