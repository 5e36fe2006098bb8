/*
 * Reads and writes roles through stored procedures called with the injected IDapper helper. Each
 * method builds a DynamicParameters set, then calls Get, GetAll or Execute. The write methods
 * return true when Execute completes and otherwise rethrow as a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.DAL
{
    public class RoleDal
    {
        private readonly IDapper _dapper;

        public RoleDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Looks up one role by key via "pid"; a null from Get is returned as null.
        /// </summary>
        public Role? GetRolById(int id)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<Role>("sp_sel_rolesById", dynamicParameters, commandType: CommandType.StoredProcedure);
            if (result == null) return null;

            return result;

        }

        /// <summary>
        /// The account argument is spelled "pIdCUenta", unlike "pidCuenta" in the write methods;
        /// the string must stay as the procedure expects.
        /// </summary>
        public List<Role>? GetRoles(int idCuenta)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pIdCUenta", idCuenta, DbType.Int32);

            var result = _dapper.GetAll<Role>("sp_sel_roles", dynamicParameters, commandType: CommandType.StoredProcedure);
            if (result == null) return null;

            return result;
        }

        /// <summary>
        /// Only the account and name are sent; Id is not passed.
        /// </summary>
        public bool InsertRole(Role role)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pidCuenta", role.IdCuenta, DbType.Int32);
            dynamicParameters.Add("pnombre", role.Nombre, DbType.String);            

            try
            {
                // Execute's return value is not read, so true means only that no exception was
                // thrown.
                _dapper.Execute("sp_ins_roles", dynamicParameters, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {

                // Wraps the failure in a plain Exception keeping the message, with the caught
                // exception's inner exception as the new inner.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool UpdateRole(Role role)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pid", role.Id, DbType.Int32);
            dynamicParameters.Add("pidCuenta", role.IdCuenta, DbType.Int32);
            dynamicParameters.Add("pnombre", role.Nombre, DbType.String);

            try
            {
                _dapper.Execute("sp_upd_roles", dynamicParameters, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Only Id is read from the passed role, as "pid", so the other fields may be empty.
        /// </summary>
        public bool DeleteRole(Role role)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pid", role.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_roles", dynamicParameters, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
        }


    }
}
