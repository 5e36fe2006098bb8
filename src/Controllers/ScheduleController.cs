/*
 * Serves Horario schedule records under api/schedule through HoradioDal. POST actions insert,
 * update or delete a schedule from the request body. GET actions fetch one schedule by id or the
 * schedules of an account. The by-id lookup also expands the stored comma-separated Dia text into
 * the Dias list; the by-account lookup returns the DAL result untouched. Exceptions map to 500
 * with their message.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Model;
using WELLETOR.Api.Services;
using WELLETOR.Api.DAL;
using Microsoft.Extensions.Configuration;

namespace WELLETOR.Api.Controllers

{
    [Route("api/schedule")]
    [ApiController]
    public class ScheduleController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public ScheduleController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddSchedule(Horario schedule)
        {

            HoradioDal horarioDal = new HoradioDal(_dapper);

            try
            {
                horarioDal.InsertSchedule(schedule);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateSchedule(Horario schedule)
        {

            HoradioDal horarioDal = new HoradioDal(_dapper);

            try
            {
                horarioDal.UpdateSchedule(schedule);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteSchedule(Horario schedule)
        {

            HoradioDal horarioDal = new HoradioDal(_dapper);

            try
            {
                horarioDal.DeleteSchedule(schedule);
                return Ok();
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpGet]
        [Route("getschedulebyid")]
        public IActionResult GetScheduleById(int id)
        {

            HoradioDal horarioDal = new HoradioDal(_dapper);

            try
            {
                // If the DAL returns null, or Dia is null, the lines below throw, and the catch
                // reports it as a 500 rather than a 404.
                var schedule = horarioDal.GetScheduleById(id);

                // Dias is rebuilt from scratch, so the response carries only the day list derived
                // from Dia.
                schedule.Dias = new List<string>();

                // Split keeps every piece as it is: "Mon,Wed" gives ["Mon","Wed"], "Mon, Tue"
                // keeps the leading space in " Tue", and an empty Dia yields one empty string.
                var arregloDias = schedule.Dia.Split(",");

                foreach(var dia in arregloDias)
                {
                    schedule.Dias.Add(dia);
                }

                return Ok(schedule);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpGet]
        [Route("getschedulebyaccount")]
        public IActionResult GetScheduleByAccount(int idCuenta)
        {

            HoradioDal horarioDal = new HoradioDal(_dapper);

            try
            {
                var schedule = horarioDal.GetScheduleByAccount(idCuenta);

                return Ok(schedule);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

    }
}
