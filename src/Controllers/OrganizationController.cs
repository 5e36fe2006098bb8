/*
 * Exposes create, update, delete and lookup endpoints for Organizacion records, each one creating
 * an OrganizacionDal around the injected IDapper and making a single call. A lookup by id returns
 * one object, and a lookup by idCuenta returns the list for that account. Failures of any kind are
 * reported as HTTP 500 with the exception message as the body.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  [Route("api/organization")]
  [ApiController]
  public class OrganizationController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public OrganizationController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpPost]
    [Route("add")]
    public IActionResult AddOrganization(Organizacion organization)
    {
      var _DAL = new OrganizacionDal(_dapper);

      // The try covers only the DAL call. The DAL constructor above runs outside it, so an
      // exception there is not turned into a 500 by this action.
      try
      {
        _DAL.InsertOrganization(organization);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("update")]
    public IActionResult UpdateOrganization(Organizacion organization)
    {
      var _DAL = new OrganizacionDal(_dapper);

      try
      {
        _DAL.UpdateOrganization(organization);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    /// <summary>
    /// Delete takes the full Organizacion from the body, e.g. a JSON object posted to
    /// api/organization/delete, and hands it to the DAL as is.
    /// </summary>
    [HttpPost]
    [Route("delete")]
    public IActionResult DeleteOrganization(Organizacion organization)
    {
      var _DAL = new OrganizacionDal(_dapper);

      try
      {
        _DAL.DeleteOrganization(organization);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getorganizationbyid")]
    public IActionResult GetOrganizationById(int id)
    {
      var _DAL = new OrganizacionDal(_dapper);

      try
      {
        Organizacion organizacion = _DAL.GetOrganizationById(id);

        return Ok(organizacion);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getorganizations")]
    public IActionResult GetOrganizations(int idCuenta)
    {
      var _DAL = new OrganizacionDal(_dapper);

      try
      {
        // The list goes out in the order the DAL gives it; this action does no sorting or paging.
        List<Organizacion> listaOrganizaciones = _DAL.GetOrganizations(idCuenta);

        return Ok(listaOrganizaciones);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
