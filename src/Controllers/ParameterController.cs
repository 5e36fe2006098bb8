/*
 * Provides create, read, update and delete endpoints for Parametros under api/parameter, each
 * creating a ParametroDal from the injected IDapper and making one call. Unlike the account-scoped
 * lists in the other controllers, getparameters takes no argument and returns the full list the
 * DAL yields. Writes return an empty 200, reads return the DAL's result, and exceptions become 500
 * responses with their message.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  [Route("api/parameter")]
  [ApiController]
  public class ParameterController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public ParameterController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpPost]
    [Route("add")]
    public IActionResult AddParameter(Parametros parameter)
    {
      var _DAL = new ParametroDal(_dapper);

      try
      {
        _DAL.InsertParameter(parameter);

        return Ok();
      }
      catch (Exception ex)
      {
        // Only ex.Message reaches the client; the stack trace and any inner exceptions are not
        // included.
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("update")]
    public IActionResult UpdateParameter(Parametros parameter)
    {
      var _DAL = new ParametroDal(_dapper);

      try
      {
        _DAL.UpdateParameter(parameter);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("delete")]
    public IActionResult DeleteParameter(Parametros parameter)
    {
      var _DAL = new ParametroDal(_dapper);

      try
      {
        _DAL.DeleteParameter(parameter);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    /// <summary>
    /// The id is bound from the query string, as in GET api/parameter/getparameterbyid?id=7.
    /// </summary>
    [HttpGet]
    [Route("getparameterbyid")]
    public IActionResult GetParameterById(int id)
    {
      var _DAL = new ParametroDal(_dapper);

      try
      {
        Parametros parametro = _DAL.GetParameterById(id);

        return Ok(parametro);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    /// <summary>
    /// No filter is passed, so every parameter the DAL returns is sent in one response.
    /// </summary>
    [HttpGet]
    [Route("getparameters")]
    public IActionResult GetParameters()
    {
      var _DAL = new ParametroDal(_dapper);

      try
      {
        List<Parametros> listaParametros = _DAL.GetParameters();

        return Ok(listaParametros);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
