using System;
using System.Collections.Generic;
using System.Data;
using Dapper;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// All methods of the Departamento entity
    /// </summary>
    public class DepartamentoDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// Create an instance of DepartmentDal
        /// </summary>
        /// <param name="dapper"></param>
        public DepartamentoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        #region Select methods
        /// <summary>
        /// Search a single department by id number
        /// </summary>
        /// <param name="id">PK of departamentos</param>
        /// <returns> A Department model</returns>
        public Departamento? GetDepartmentById(int id)
        {
            var dbPara = new DynamicParameters();
            // Null comes back when no department has this id.
            dbPara.Add("pid", id, DbType.Int32);
            var department = _dapper.Get<Departamento>("sp_sel_departamentosById", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (department == null)
                return null;
            return department;
        }

        /// <summary>
        /// Search a departments by his FK account
        /// </summary>
        /// <param name="idCuenta">FK</param>
        /// <returns> A list of departments models</returns>
        public List<Departamento>? GetDepartments(int idCuenta)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidCuenta", idCuenta, DbType.Int32);
            // Only departments of the given account are returned. An account with none may give an
            // empty list rather than null.
            var listaDepartment = _dapper.GetAll<Departamento>("sp_sel_departamentos", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (listaDepartment == null)
                return null;
            return listaDepartment;
        }
        #endregion

        #region Actions
        /// <summary>
        /// Insert a new department
        /// </summary>
        /// <param name="department">The department to insert</param>
        public bool InsertDepartment(Departamento department)
        {
            var dbPara = new DynamicParameters();
            // The name is sent as a string parameter, so a null name reaches the procedure as a
            // database null.
            dbPara.Add("pnombre", department.Nombre, DbType.String);
            dbPara.Add("pidCuenta", department.IdCuenta, DbType.Int32);
            try
            {
                _dapper.Execute("sp_ins_departamentos", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
                // True only means the procedure did not throw. Any database error is rethrown
                // rather than turned into false.
                return true;
            }
            catch (Exception ex)
            {
                // The database error's message and inner exception are kept, but its original type
                // is not.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Update a department
        /// </summary>
        /// <param name="department">The department to update</param>
        public bool UpdateDepartment(Departamento department)
        {
            var dbPara = new DynamicParameters();
            // The id selects the row, and the name and account overwrite its values.
            dbPara.Add("pid", department.Id, DbType.Int32);
            dbPara.Add("pnombre", department.Nombre, DbType.String);
            dbPara.Add("pidCuenta", department.IdCuenta, DbType.Int32);
            try
            {
                _dapper.Execute("sp_upd_departamentos", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Delete a department
        /// </summary>
        /// <param name="department">The department to delete</param>
        public bool DeleteDepartment(Departamento department)
        {
            var dbPara = new DynamicParameters();
            // Only the id is used. The name and account on the object are ignored.
            dbPara.Add("pid", department.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_departamentos", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
                // Returns true even when no department had this id, because the affected row count
                // is not read.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        #endregion
    }
}
