/*
 * Exposes HTTP endpoints that add, update, delete and read group-student records by passing each
 * request to a GrupoEstudianteDal built around the injected IDapper. Every action creates its own
 * DAL instance, makes one call on it, and turns the outcome into a response. Writes answer 200
 * with no body, reads answer 200 with the returned object or list, and any failure answers 500
 * carrying the exception message. Nothing is shared between requests beyond the injected
 * dependencies.
 */
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
  /// <summary>
  /// The class route is put in front of each action route, so the add action answers POST
  /// api/groupstudent/add.
  /// </summary>
  [Route("api/groupstudent")]
  [ApiController]
  public class GroupStudentController : ControllerBase
  {
    private readonly IDapper _dapper;
    private IConfiguration _config;
    public GroupStudentController(IDapper dapper, IConfiguration config)
    {
      _dapper = dapper;
      _config = config;
    }

    [HttpPost]
    [Route("add")]
    public IActionResult AddGroupStudent(GrupoEstudiante grupoEstudiante)
    {
      // A new DAL wraps the shared IDapper on every call. It is created before the try, so only
      // failures raised inside the DAL call are caught and turned into 500.
      var _DAL = new GrupoEstudianteDal(_dapper);

      try
      {
        _DAL.InsertGroupStudent(grupoEstudiante);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("update")]
    public IActionResult UpdateGroupStudent(GrupoEstudiante grupoEstudiante)
    {
      var _DAL = new GrupoEstudianteDal(_dapper);

      try
      {
        _DAL.UpdateGroupStudent(grupoEstudiante);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpPost]
    [Route("delete")]
    public IActionResult DeleteGroupStudent(GrupoEstudiante grupoEstudiante)
    {
      var _DAL = new GrupoEstudianteDal(_dapper);

      try
      {
        _DAL.DeleteGroupStudent(grupoEstudiante);

        return Ok();
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getgroupstudentbyid")]
    public IActionResult GetGroupStudentById(int id)
    {
      var _DAL = new GrupoEstudianteDal(_dapper);

      try
      {
        GrupoEstudiante grupoEstudiante = _DAL.GetGroupStudentById(id);

        return Ok(grupoEstudiante);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getgroupstudentbygroup")]
    public IActionResult GetGroupStudentByGroup(int idGrupo)
    {
      var _DAL = new GrupoEstudianteDal(_dapper);

      try
      {
        List<GrupoEstudiante> listaGruposEstudiantes = _DAL.GetGroupStudentByGroup(idGrupo);

        return Ok(listaGruposEstudiantes);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }

    [HttpGet]
    [Route("getstudentbygroup")]
    public IActionResult GetStudentByGroup(int idGrupo)
    {
      var _DAL = new GrupoEstudianteDal(_dapper);

      try
      {
        // Returns Estudiante records for the group, not the link rows that getgroupstudentbygroup
        // returns for the same group id.
        List<Estudiante> listaEstudiantes = _DAL.GetStudentByGroup(idGrupo);

        return Ok(listaEstudiantes);
      }
      catch (Exception ex)
      {
        return StatusCode(500, ex.Message);
      }
    }
  }
}
