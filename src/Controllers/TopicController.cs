/*
 * Provides Tema topic endpoints under api/topic through TemaDal. POST actions insert, update or
 * delete a topic from the request body. GET actions return a topic by id or the topics of a
 * course. Every action creates its own TemaDal over the shared IDapper and responds 200 on success
 * or 500 with the exception message on failure.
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
    /// Routes combine with this prefix, e.g. POST api/topic/update.
    /// </summary>
    [Route("api/topic")]
    [ApiController]

    public class TopicController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;

        public TopicController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddTopic(Tema topic)
        {

            TemaDal topicDal = new TemaDal(_dapper);

            try
            {
                topicDal.InsertTopic(topic);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateTopic(Tema topic)
        {

            TemaDal topicDal = new TemaDal(_dapper);

            try
            {
                 // Success is judged only by the absence of an exception; no row count is checked
                 // here.
                 topicDal.UpdateTopic(topic);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteTopic(Tema topic)
        {

            TemaDal topicDal = new TemaDal(_dapper);

            try
            {
                topicDal.DeleteTopic(topic);

                return Ok();
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        [HttpGet]
        [Route("gettopicbyid")]
        public IActionResult GetTopicById(int id)
        {

            // A null result from the DAL is passed to Ok unchanged rather than turned into 404.
            TemaDal topicDal = new TemaDal(_dapper);

            try
            {
                var topic = topicDal.GetTopicById(id);

                return Ok(topic);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

        /// <summary>
        /// The query key is idCourse, e.g. GET api/topic/gettopicbycourse?idCourse=9, and the
        /// result of GetTopicByCourse goes out unchanged.
        /// </summary>
        [HttpGet]
        [Route("gettopicbycourse")]
        public IActionResult GetTopicByCourse(int idCourse)
        {

            TemaDal topicDal = new TemaDal(_dapper);

            try
            {
                var topic = topicDal.GetTopicByCourse(idCourse);

                return Ok(topic);
            }
            catch (Exception ex)
            {

                return StatusCode(500, ex.Message);
            }
            
        }

    }
}
