/*
 * Handles Aviso notices through five endpoints. Add, update and delete are POSTs with the notice
 * in the body, and reads are GETs by id or by account. Each action constructs an AvisoDal over the
 * injected IDapper, performs one call, and converts success to 200 and any exception to 500
 * carrying the message text.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  [Route("api/notice")]
  [ApiController]
  public class NoticeController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public NoticeController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpPost]
    [Route("add")]
    public IActionResult AddNotice(Aviso notice)
    {
      var _DAL = new AvisoDal(_dapper);

      try
      {
        _DAL.InsertNotice(notice);

        return Ok();
      }
      catch (Exception ex)
      {
        // Catching Exception covers every failure from the DAL, so clients get 500 for database
        // errors and bad data alike, with no distinction by type.
        return StatusCode(500, ex.Message);
      }
    }

    /// <summary>
    /// Update is a POST, not a PUT, matching the other write actions of this controller.
    /// </summary>
    [HttpPost]
    [Route("update")]
    public IActionResult UpdateNotice(Aviso notice)
    {
      var _DAL = new AvisoDal(_dapper);

      try
      {
        _DAL.UpdateNotice(notice);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("delete")]
    public IActionResult DeleteNotice(Aviso notice)
    {
      var _DAL = new AvisoDal(_dapper);

      try
      {
        _DAL.DeleteNotice(notice);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getnoticebyid")]
    public IActionResult GetNoticeById(int id)
    {
      var _DAL = new AvisoDal(_dapper);

      try
      {
        Aviso aviso = _DAL.GetNoticeById(id);

        return Ok(aviso);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getnotices")]
    public IActionResult GetNotices(int idCuenta)
    {
      var _DAL = new AvisoDal(_dapper);

      try
      {
        List<Aviso> listaAvisos = _DAL.GetNotices(idCuenta);

        return Ok(listaAvisos);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
