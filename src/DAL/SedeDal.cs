using System;
using System.Collections.Generic;
using System.Data;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for campuses, each scoped to an account through the idCuenta parameter.
    /// </summary>
    public class SedeDal
    {
        private readonly IDapper _dapper;

        public SedeDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Sede GetCampusById(int id)
        {
            var paramters = new DynamicParameters();
            paramters.Add("pid", id, DbType.Int32);
            var result = _dapper.Get<Sede>("sp_sel_sedesById", paramters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }
        
        /// <summary>
        /// Lists only the campuses of the given account, passed as pidCuenta.
        /// </summary>
        public List<Sede> GetCampus(int idCuenta)
        {
            var paramters = new DynamicParameters();
            paramters.Add("pidCuenta", idCuenta, DbType.Int32);
            var result = _dapper.GetAll<Sede>("sp_sel_sedes", paramters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// The Id is not sent on insert; the procedure receives only the data fields and the owning
        /// account.
        /// </summary>
        public bool InsertCampus(Sede campus)
        {
            var paramters = new DynamicParameters();
            // String fields are passed as given, so a null property reaches the procedure as a
            // null parameter.
            paramters.Add("pnombre", campus.Nombre, DbType.String);
            paramters.Add("pdireccion", campus.Direccion, DbType.String);
            paramters.Add("ptelefono", campus.Telefono, DbType.String);
            paramters.Add("pcomentario", campus.Comentario, DbType.String);
            paramters.Add("pidcuenta", campus.IdCuenta, DbType.Int32);
            try
            {
                _dapper.Execute("sp_ins_sedes", paramters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Sends the full record, so every field is overwritten, including ones the caller left
        /// null.
        /// </summary>
        public bool UpdateCampus(Sede campus)
        {
            var paramters = new DynamicParameters();
            // pid selects the row to change; the other fields carry the new values.
            paramters.Add("pid", campus.Id, DbType.Int32);
            paramters.Add("pnombre", campus.Nombre, DbType.String);
            paramters.Add("pdireccion", campus.Direccion, DbType.String);
            paramters.Add("ptelefono", campus.Telefono, DbType.String);
            paramters.Add("pcomentario", campus.Comentario, DbType.String);
            paramters.Add("pidcuenta", campus.IdCuenta, DbType.Int32);
            try
            {
                _dapper.Execute("sp_upd_sedes", paramters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Only Id is read from the campus, so the other fields of the argument can be left empty.
        /// </summary>
        public bool DeleteCampus(Sede campus)
        {
            var paramters = new DynamicParameters();
            paramters.Add("pid", campus.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_sedes", paramters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
