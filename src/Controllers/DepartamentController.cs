/*
 * Exposes department records (Departamento) under api/departament. Writes take the department from
 * the JSON body and pass it to a new DepartamentoDal built on the injected IDapper. Reads return
 * one department by id, or the list for an account. Every action turns any exception into a 500
 * that carries only its message, and otherwise answers 200.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using WELLETOR.Api.DAL;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.Controllers
{
    /// <summary>
    /// The URL comes from this attribute, not from the class name. Renaming the class or its DAL
    /// methods (spelled Department) leaves api/departament unchanged.
    /// </summary>
    [Route("api/departament")]
    [ApiController]
    public class DepartamentController : ControllerBase
    {
        private readonly IDapper _dapper;
        private IConfiguration _config;
        public DepartamentController(IDapper dapper, IConfiguration config)
        {
            _dapper = dapper;
            _config = config;
        }

        [HttpPost]
        [Route("add")]
        public IActionResult AddDepartament(Departamento departament)
        {
            DepartamentoDal departamentDal = new DepartamentoDal(_dapper);
            try
            {
                departamentDal.InsertDepartment(departament);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpPost]
        [Route("update")]
        public IActionResult UpdateDepartament(Departamento departament)
        {
            DepartamentoDal departamentDal = new DepartamentoDal(_dapper);
            try
            {
                departamentDal.UpdateDepartment(departament);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        [HttpPost]
        [Route("delete")]
        public IActionResult DeleteDepartament(Departamento departament)
        {
            DepartamentoDal departamentDal = new DepartamentoDal(_dapper);
            try
            {
                departamentDal.DeleteDepartment(departament);
                return Ok();
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// The action route spells department differently from the controller prefix, giving GET
        /// api/departament/getdepartmentbyid?id=5.
        /// </summary>
        [HttpGet]
        [Route("getdepartmentbyid")]
        public IActionResult GetDepartmentById(int id)
        {
            DepartamentoDal departamentDal = new DepartamentoDal(_dapper);
            try
            {
                Departamento result = departamentDal.GetDepartmentById(id);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }

        /// <summary>
        /// The route name has no filter in it, but the list is scoped by the query key idCuenta,
        /// for example GET api/departament/getdepartments?idCuenta=2. A missing key binds as 0.
        /// </summary>
        [HttpGet]
        [Route("getdepartments")]
        public IActionResult GetDepartments(int idCuenta)
        {
            DepartamentoDal departamentDal = new DepartamentoDal(_dapper);
            try
            {
                List<Departamento> result = departamentDal.GetDepartments(idCuenta);
                return Ok(result);
            }
            catch (Exception msg)
            {
                return StatusCode(500, msg.Message);
            }
        }
    }
}
