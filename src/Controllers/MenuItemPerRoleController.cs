/*
 * Manages which menu items belong to a role. One GET lists the MenuItemPorrol rows for a role id,
 * and two POSTs add or remove a single row. Each action builds a MenuItemPorRolDal on the injected
 * IDapper and maps any exception to 500 with its message.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  [Route("api/menuitemperrole")]
  [ApiController]
  public class MenuItemPerRoleController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public MenuItemPerRoleController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    /// <summary>
    /// The role id comes from the query string as idRole, e.g. ?idRole=2.
    /// </summary>
    [HttpGet]
    [Route("getmenuitemperrolebyrole")]
    public IActionResult GetMenuItemPerRoleByRole(int idRole)
    {
      var _DAL = new MenuItemPorRolDal(_dapper);

      try
      {
        List<MenuItemPorrol> listaItemsMenuPorRol = _DAL.GetMenuItemPerRoleByRole(idRole);

        return Ok(listaItemsMenuPorRol);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("add")]
    public IActionResult AddMenuItemPerRole(MenuItemPorrol menuItemPorrol)
    {
      var _DAL = new MenuItemPorRolDal(_dapper);

      try
      {
        _DAL.InsertMenuItemPerRole(menuItemPorrol);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    /// <summary>
    /// There is no update endpoint here, so a change to a role's menu has to be made as a delete
    /// plus an add.
    /// </summary>
    [HttpPost]
    [Route("delete")]
    public IActionResult DeleteMenuItemPerRole(MenuItemPorrol menuItemPorrol)
    {
      var _DAL = new MenuItemPorRolDal(_dapper);

      try
      {
        _DAL.DeleteMenuItemPerRole(menuItemPorrol);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
