/*
 * Maps user-role records to stored procedure calls through the injected IDapper. The read method
 * passes a user id and returns the rows as RolPorUsuario objects. The insert, update and delete
 * methods copy fields from one RolPorUsuario into named DynamicParameters before they execute a
 * procedure. The class holds no state beyond the IDapper, so calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;

namespace WELLETOR.Api.DAL
{
    public class RolPorUsuarioDal
    {
        private readonly IDapper _dapper;

        public RolPorUsuarioDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Returns every role row the procedure yields for the user id, and a null from GetAll goes
        /// back unchanged.
        /// </summary>
        public List<RolPorUsuario> GetRolesByUser(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidusuario", id, DbType.Int32);
            var result = _dapper.GetAll<RolPorUsuario>("sp_sel_rolesporusuariobyid", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }

        public bool InsertRolePorUsuario(RolPorUsuario rolePorUsuario)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidUsuario", rolePorUsuario.Idusuario, DbType.Int32);
            parameters.Add("pidRol", rolePorUsuario.IdRol, DbType.Int32);
            try
            {
                _dapper.Execute("sp_ins_rolesporusuario", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                // Rethrows as a base Exception that carries the caught exception's message and
                // inner exception, but not the caught exception itself.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateRolePorUsuario(RolPorUsuario rolePorUsuario)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", rolePorUsuario.Id, DbType.Int32);
            parameters.Add("pidUsuario", rolePorUsuario.Idusuario, DbType.Int32);
            parameters.Add("pidRol", rolePorUsuario.IdRol, DbType.Int32);
            try
            {
                _dapper.Execute("sp_upd_rolesporusuario", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Only Id is read from the argument, and unlike insert and update, any failure is caught
        /// and reported as false.
        /// </summary>
        public bool DeleteRolePorUsuario(RolPorUsuario rolePorUsuario)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", rolePorUsuario.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_rolesporusuario", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
