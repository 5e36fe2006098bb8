/*
 * Provides add, update, delete and read endpoints for institution parameters, forwarding each
 * request to a fresh ParametroInstitucionDal that shares the injected IDapper. Writes reply 200
 * with an empty body, reads reply 200 with what the DAL returned, and any exception becomes a 500
 * whose body is the exception message.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  /// <summary>
  /// With [ApiController], a ParametroDeLaInstitucion parameter is read from the JSON request body,
  /// and an invalid model is rejected with 400 before the action runs.
  /// </summary>
  [Route("api/institutionparameter")]
  [ApiController]
  public class InstitutionParameterController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public InstitutionParameterController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpPost]
    [Route("add")]
    public IActionResult AddInstitutionParameter(ParametroDeLaInstitucion institutionParameter)
    {
      var _DAL = new ParametroInstitucionDal(_dapper);

      try
      {
        _DAL.InsertInstitutionParameter(institutionParameter);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("update")]
    public IActionResult UpdateInstitutionParameter(ParametroDeLaInstitucion institutionParameter)
    {
      var _DAL = new ParametroInstitucionDal(_dapper);

      try
      {
        _DAL.UpdateInstitutionParameter(institutionParameter);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    /// <summary>
    /// Deletion is a POST that takes the whole object in the body rather than an id in the URL; the
    /// DAL decides which of its fields are used.
    /// </summary>
    [HttpPost]
    [Route("delete")]
    public IActionResult DeleteInstitutionParameter(ParametroDeLaInstitucion institutionParameter)
    {
      var _DAL = new ParametroInstitucionDal(_dapper);

      try
      {
        _DAL.DeleteInstitutionParameter(institutionParameter);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getinstitutionparameterbyid")]
    public IActionResult GetInstitutionParameterById(int id)
    {
      var _DAL = new ParametroInstitucionDal(_dapper);

      try
      {
        ParametroDeLaInstitucion institucionParameter = _DAL.GetInstitutionParameterById(id);

        return Ok(institucionParameter);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    /// <summary>
    /// The idCuenta query value, as in GET
    /// api/institutionparameter/getinstitutionparameters?idCuenta=3, is passed straight to the DAL
    /// to select the list.
    /// </summary>
    [HttpGet]
    [Route("getinstitutionparameters")]
    public IActionResult GetInstitutionParameters(int idCuenta)
    {
      var _DAL = new ParametroInstitucionDal(_dapper);

      try
      {
        List<ParametroDeLaInstitucion> listaParametrosInstitucion = _DAL.GetInstitutionParameters(idCuenta);

        return Ok(listaParametrosInstitucion);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
