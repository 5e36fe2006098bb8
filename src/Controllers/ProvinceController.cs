/*
 * Returns the list of Provincia records from a single GET, api/province/getprovinces, using a
 * ProvinciaDal over the injected IDapper. The controller has no write endpoints, and an exception
 * is reported as 500 with its message.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  [Route("api/province")]
  [ApiController]
  public class ProvinceController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public ProvinceController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpGet]
    [Route("getprovinces")]
    public IActionResult GetProvinces()
    {
      var _DAL = new ProvinciaDal(_dapper);

      try
      {
        List<Provincia> listaProvincias = _DAL.GetProvinces();

        return Ok(listaProvincias);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
