/*
 * Exposes HTTP endpoints under api/absence that pass Ausencia data to AusenciaDal and return what
 * it gives back. Each action builds a fresh AusenciaDal around the injected IDapper, calls one DAL
 * method, and turns any exception into a 500 response whose body is the exception message. Write
 * actions take the Ausencia from the request body and answer 200 with no body. Read actions take
 * ids from the query string and answer 200 with the DAL's object or list. The student query also
 * filters the DAL's list in memory before returning it.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System.Data;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace WELLETOR.Api.Controllers
{
    [Route("api/absence")]
    [ApiController]
    public class AbsenceController : ControllerBase
    {
        /// <summary>
        /// Every action wraps this in its own new AusenciaDal instead of keeping one DAL instance
        /// on the controller.
        /// </summary>
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public AbsenceController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// Serves POST api/absence/add. With [ApiController] the Ausencia is bound from the JSON
        /// body, and an invalid model gets an automatic 400 before this method runs.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddAbsence(Ausencia absence)
        {
            AusenciaDal ad = new AusenciaDal(_dapper);

            try
            {
                ad.InsertAbsence(absence);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateAbsence(Ausencia absence)
        {
            AusenciaDal ad = new AusenciaDal(_dapper);

            try
            {
                ad.UpdateAbsence(absence);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("updatedetail")]
        public IActionResult UpdateAbsenceDetail(Ausencia absence)
        {
            AusenciaDal ad = new AusenciaDal(_dapper);

            try
            {
                ad.UpdateAbsenceDetail(absence);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteAbsence(Ausencia absence)
        {
            AusenciaDal ad = new AusenciaDal(_dapper);

            try
            {
                ad.DeleteAbsence(absence);

                return Ok();
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// The id comes from the query string. If it is absent it binds to 0 instead of failing,
        /// and 0 is passed on to the DAL.
        /// </summary>
        [HttpGet]
        [Route("getabsencebyid")]
        public IActionResult GetAbsenceById(int id)
        {
            AusenciaDal ad = new AusenciaDal(_dapper);

            try
            {
                Ausencia absence = ad.GetAbsenceById(id);

                return Ok(absence);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpGet]
        [Route("getabsencebystudent")]
        public IActionResult GetAbsenceByStudent(int idStudent, bool filtrar)
        {
            AusenciaDal ad = new AusenciaDal(_dapper);

            try
            {
                List<Ausencia> absences;

                // Both branches keep only records whose Detalle is null or empty, and filtrar true
                // also requires Tipo to equal "Ausencia" exactly, case-sensitively. For example,
                // take records (Ausencia, ""), (other Tipo, null) and (Ausencia, "x"): false
                // returns the first two and true returns only the first. A missing filtrar binds
                // to false.
                if (!filtrar)
                {
                    absences = ad.GetAbsenceByStudent(idStudent).Where(x => string.IsNullOrEmpty(x.Detalle)).ToList();
                }
                else
                {
                    absences = ad.GetAbsenceByStudent(idStudent).Where(x => x.Tipo == "Ausencia" && string.IsNullOrEmpty(x.Detalle)).ToList();
                }

                return Ok(absences);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        [HttpGet]
        [Route("getabsencebycourse")]
        public IActionResult GetAbsenceByCourse(int idCourse)
        {
            AusenciaDal ad = new AusenciaDal(_dapper);

            try
            {
                List<Ausencia> absences = ad.GetAbsenceByCourse(idCourse);

                return Ok(absences);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }

        /// <summary>
        /// Both ids come from the query string and go straight to the DAL, with no in-memory
        /// filtering here.
        /// </summary>
        [HttpGet]
        [Route("getabsencebycourseandstudent")]
        public IActionResult GetAbsenceByCourseAndStudent(int idCourse, int idStudent)
        {
            AusenciaDal ad = new AusenciaDal(_dapper);

            try
            {
                List<Ausencia> absences = ad.GetAbsenceByCourseAndStudent(idCourse, idStudent);

                return Ok(absences);
            }
            catch (Exception e)
            {
                return StatusCode(500, e.Message);
            }
        }
    }
}
