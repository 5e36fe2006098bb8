/*
 * Serves the menu item list through one GET, api/menuItem/getmenuitems, which takes no filter and
 * returns whatever MenuItemDal.GetMenuItems yields, or 500 with the exception message if the call
 * throws.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  /// <summary>
  /// Routes match without regard to case, so api/menuitem also reaches this controller.
  /// </summary>
  [Route("api/menuItem")]
  [ApiController]
  public class MenuItemController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public MenuItemController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpGet]
    [Route("getmenuitems")]
    public IActionResult GetMenuItems()
    {
      var _DAL = new MenuItemDal(_dapper);

      try
      {
        List<MenuItem> listaItemsMenu = _DAL.GetMenuItems();

        return Ok(listaItemsMenu);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
