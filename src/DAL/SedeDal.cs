/*
 * Gives Sede records a data-access path: each method turns an id or a Sede's fields into named
 * DynamicParameters and runs one stored procedure through the shared IDapper. Reads map rows to
 * Sede objects, either one by id or all of them for an account. Writes return true once the
 * procedure runs and rethrow any failure as a base Exception. Parameter names such as pidcuenta
 * must match the procedure's own parameter names, since Dapper binds them by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;

namespace WELLETOR.Api.DAL
{
    public class SedeDal
    {
        private readonly IDapper _dapper;

        public SedeDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Looks up a single row by its own id, and a null result from IDapper.Get is returned as
        /// is.
        /// </summary>
        public Sede GetCampusById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);
            var result = _dapper.Get<Sede>("sp_sel_sedesById", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }
        
        /// <summary>
        /// Lists the campuses for one account id, and when the result is null the caller gets null
        /// rather than an empty list.
        /// </summary>
        public List<Sede> GetCampus(int idCuenta)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCuenta", idCuenta, DbType.Int32);
            var result = _dapper.GetAll<Sede>("sp_sel_sedes", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// No id is sent, so the procedure receives only the four text fields and the account id,
        /// passed as given.
        /// </summary>
        public bool InsertCampus(Sede campus)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pnombre", campus.Nombre, DbType.String);
            parameters.Add("pdireccion", campus.Direccion, DbType.String);
            parameters.Add("ptelefono", campus.Telefono, DbType.String);
            parameters.Add("pcomentario", campus.Comentario, DbType.String);
            parameters.Add("pidcuenta", campus.IdCuenta, DbType.Int32);
            try
            {
                _dapper.Execute("sp_ins_sedes", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Sends the same fields as InsertCampus plus pid, which selects the row to change.
        /// </summary>
        public bool UpdateCampus(Sede campus)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", campus.Id, DbType.Int32);
            parameters.Add("pnombre", campus.Nombre, DbType.String);
            parameters.Add("pdireccion", campus.Direccion, DbType.String);
            parameters.Add("ptelefono", campus.Telefono, DbType.String);
            parameters.Add("pcomentario", campus.Comentario, DbType.String);
            parameters.Add("pidcuenta", campus.IdCuenta, DbType.Int32);
            try
            {
                _dapper.Execute("sp_upd_sedes", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Only campus.Id is sent, and the argument's other fields are ignored.
        /// </summary>
        public bool DeleteCampus(Sede campus)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", campus.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_sedes", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
