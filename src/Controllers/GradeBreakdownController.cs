/*
 * Exposes grade-breakdown (NotaDesglose) create, update, delete and lookup under
 * api/gradebreakdown. Each action makes a new NotaDesgloseDal over the injected IDapper and calls
 * exactly one of its methods. Writes take the entity from the POST body and return an empty 200.
 * Reads take ids from the query string and return the DAL result, and exceptions from the DAL call
 * become 500 with their message.
 */
using Dapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
    [Route("api/gradebreakdown")]
    [ApiController]
    public class GradeBreakdownController : ControllerBase
    {
        private readonly IDapper _dapper;
        private Microsoft.Extensions.Configuration.IConfiguration _config;

        /// <summary>
        /// Keeps the injected IDapper that each action passes into a new NotaDesgloseDal.
        /// </summary>
        public GradeBreakdownController(IDapper dapper, Microsoft.Extensions.Configuration.IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        /// <summary>
        /// Insert returns no body on success.
        /// </summary>
        [HttpPost]
        [Route("add")]
        public IActionResult AddGradeBreakdown(NotaDesglose gradeBreakdown)
        {
            NotaDesgloseDal gradeBreakdownDal = new NotaDesgloseDal(_dapper);
            try
            {
                gradeBreakdownDal.InsertGradeBreakdown(gradeBreakdown);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Update forwards the bound entity unchanged.
        /// </summary>
        [HttpPost]
        [Route("update")]
        public IActionResult UpdateGradeBreakdown(NotaDesglose gradeBreakdown)
        {
            NotaDesgloseDal gradeBreakdownDal = new NotaDesgloseDal(_dapper);
            try
            {
                gradeBreakdownDal.UpdateGradeBreakdown(gradeBreakdown);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Delete receives the whole entity in the POST body.
        /// </summary>
        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteGradeBreakdown(NotaDesglose gradeBreakdown)
        {
            NotaDesgloseDal gradeBreakdownDal = new NotaDesgloseDal(_dapper);
            try
            {
                gradeBreakdownDal.DeleteGradeBreakdown(gradeBreakdown);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Looks up one breakdown by id from the query string.
        /// </summary>
        [HttpGet]
        [Route("getgradebreakdownbyid")]
        public IActionResult GetGradeBreakdownById(int id)
        {
            NotaDesgloseDal gradeBreakdownDal = new NotaDesgloseDal(_dapper);
            try
            {
                var result = gradeBreakdownDal.GetGradeBreakdownById(id);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }

        /// <summary>
        /// Lists the breakdown rows belonging to the grade given by idGrade.
        /// </summary>
        [HttpGet]
        [Route("getgradebreakdownbygrade")]
        public IActionResult GetGradeBreakdownByGrade(int idGrade)
        {
            NotaDesgloseDal gradeBreakdownDal = new NotaDesgloseDal(_dapper);
            try
            {
                var result = gradeBreakdownDal.GetGradeBreakdownByGrade(idGrade);
                return Ok(result);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }
    }
}
