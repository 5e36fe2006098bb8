/*
 * Stores and fetches Foto records through a FotoDal built per request on the injected IDapper. The
 * three POST actions take a Foto in the body and return an empty 200. The GET returns the single
 * Foto the DAL finds for a student id, and any exception yields 500 with its message.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  [Route("api/photo")]
  [ApiController]
  public class PhotoController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public PhotoController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpPost]
    [Route("add")]
    public IActionResult AddPhoto(Foto photo)
    {
      var _DAL = new FotoDal(_dapper);

      try
      {
        _DAL.InsertPhoto(photo);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("update")]
    public IActionResult UpdatePhoto(Foto photo)
    {
      var _DAL = new FotoDal(_dapper);

      try
      {
        _DAL.UpdatePhoto(photo);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("delete")]
    public IActionResult DeletePhoto(Foto photo)
    {
      var _DAL = new FotoDal(_dapper);

      try
      {
        _DAL.DeletePhoto(photo);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    /// <summary>
    /// The query key is idStudent, e.g. ?idStudent=12, and the result is a single Foto rather than
    /// a list.
    /// </summary>
    [HttpGet]
    [Route("getphotobystudent")]
    public IActionResult GetPhotoByStudent(int idStudent)
    {
      var _DAL = new FotoDal(_dapper);

      try
      {
        Foto foto = _DAL.GetPhotoByStudent(idStudent);

        return Ok(foto);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
