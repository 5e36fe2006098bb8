/*
 * Offers create, read, update and delete endpoints for Modulo records under api/module, each
 * delegating to a ModuloDal created per call around the injected IDapper. Lists are requested per
 * account through idCuenta, and single records through id. Successful writes answer 200 without a
 * body; any exception is caught and returned as 500 with only its message.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  [Route("api/module")]
  [ApiController]
  public class ModuleController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public ModuleController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpPost]
    [Route("add")]
    public IActionResult AddModule(Modulo module)
    {
      // A fresh DAL per action keeps the actions independent. Only the IDapper instance is shared,
      // and its lifetime is set by dependency injection.
      var _DAL = new ModuloDal(_dapper);

      try
      {
        _DAL.InsertModule(module);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("update")]
    public IActionResult UpdateModule(Modulo module)
    {
      var _DAL = new ModuloDal(_dapper);

      try
      {
        _DAL.UpdateModule(module);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("delete")]
    public IActionResult DeleteModule(Modulo module)
    {
      var _DAL = new ModuloDal(_dapper);

      try
      {
        _DAL.DeleteModule(module);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getmodules")]
    public IActionResult GetModules(int idCuenta)
    {
      var _DAL = new ModuloDal(_dapper);

      try
      {
        List<Modulo> listaModulos = _DAL.GetModules(idCuenta);

        return Ok(listaModulos);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getmodulebyid")]
    public IActionResult GetModuleById(int id)
    {
      var _DAL = new ModuloDal(_dapper);

      try
      {
        // The DAL result goes to Ok unchanged, so the client sees exactly what GetModuleById
        // returned for the id.
        Modulo modulo = _DAL.GetModuleById(id);

        return Ok(modulo);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
