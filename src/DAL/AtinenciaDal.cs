/*
 * Maps Atinencia records to stored procedures through the injected IDapper, reading with Get or
 * GetAll and writing with Execute. The write methods return true whenever Execute does not throw,
 * and rethrow any failure as a new Exception with the same message and inner exception. Parameter
 * names are the column names with a p prefix, as the procedures expect them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for attinences, each scoped to an account through the idCuenta parameter.
    /// </summary>
    public class AtinenciaDal
    {
        private readonly IDapper _dapper;

        public AtinenciaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Atinencia GetAttinenceById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);
            // The lookup by id passes no pidCuenta, only the id. With DapperService an unknown id
            // gives null.
            return _dapper.Get<Atinencia>("sp_sel_atinenciasById", parameters, CommandType.StoredProcedure);
        }

        public List<Atinencia> GetAttinences(int idCuenta)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCuenta", idCuenta, DbType.Int32);
            // Lists by account id only, and an account without rows gives an empty list.
            return _dapper.GetAll<Atinencia>("sp_sel_atinencias", parameters, CommandType.StoredProcedure);
        }

        public bool InsertAttinence(Atinencia attinence)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pnombre", attinence.Nombre, DbType.String);
            // IdCuenta must be set on the record, since the insert sends it as pidCuenta next to
            // the name.
            parameters.Add("pidCuenta", attinence.IdCuenta, DbType.Int32);
            try
            {
                _dapper.Execute("sp_ins_atinencias", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateAttinence(Atinencia attinence)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", attinence.Id, DbType.Int32);
            parameters.Add("pnombre", attinence.Nombre, DbType.String);
            // The update sends Id, Nombre and IdCuenta together, so none of them should be left
            // unset.
            parameters.Add("pidCuenta", attinence.IdCuenta, DbType.Int32);
            try
            {
                _dapper.Execute("sp_upd_atinencias", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool DeleteAttinence(Atinencia attinence)
        {
            var parameters = new DynamicParameters();
            // The delete sends only Id, so the other fields of the record are ignored.
            parameters.Add("pid", attinence.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_atinencias", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
