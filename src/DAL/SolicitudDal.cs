/*
 * Reads and writes Solicitud records through stored procedures run by the injected IDapper.
 * Lookups take one id and return either a single request by its own id or a list filtered by
 * account or by student. Rows are mapped back to Solicitud objects. Insert, update and delete copy
 * the request's fields into named DynamicParameters. Each write returns true after the procedure
 * runs and otherwise rethrows the failure as a base Exception that holds the original message and
 * inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;

namespace WELLETOR.Api.DAL
{
    public class SolicitudDal
    {
        private readonly IDapper _dapper;

        public SolicitudDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Solicitud GetRequestById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);
            var result = _dapper.Get<Solicitud>("sp_sel_solicitudById", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }
        /// <summary>
        /// Lists requests for an account id, and the list from GetAll, or null, is passed back
        /// unchanged.
        /// </summary>
        public List<Solicitud> GetRequestByAccount(int idCuenta)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCuenta", idCuenta, DbType.Int32);
            var result = _dapper.GetAll<Solicitud>("sp_sel_solicitudByAccount", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }
        
        /// <summary>
        /// Follows the same pattern keyed by student id, through a different procedure and
        /// parameter name.
        /// </summary>
        public List<Solicitud> GetRequestByStudent(int idEstudiante)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidEstudiante", idEstudiante, DbType.Int32);
            var result = _dapper.GetAll<Solicitud>("sp_sel_solicitudByStudent", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Six fields go in with no id, with Fecha bound as DbType.DateTime and the two text fields
        /// as strings.
        /// </summary>
        public bool InsertRequest(Solicitud request)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidEstudiante", request.IdEstudiante, DbType.Int32);
            parameters.Add("pidCursosMatricula", request.IdCursosMatricula, DbType.Int32);
            parameters.Add("pidTipo", request.IdTipo, DbType.Int32);
            parameters.Add("pestado", request.Estado, DbType.String);
            parameters.Add("pnota", request.Nota, DbType.String);
            parameters.Add("pfecha", request.Fecha, DbType.DateTime);
            try
            {
                _dapper.Execute("sp_ins_solicitud", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch(Exception e)
            {
                // The wrapping keeps the message and inner exception, but the thrown object does
                // not carry the caught exception's own type or stack trace.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Adds pid to the six insert fields so the procedure can select the row to update.
        /// </summary>
        public bool UpdateRequest(Solicitud request)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", request.Id, DbType.Int32);
            parameters.Add("pidEstudiante", request.IdEstudiante, DbType.Int32);
            parameters.Add("pidCursosMatricula", request.IdCursosMatricula, DbType.Int32);
            parameters.Add("pidTipo", request.IdTipo, DbType.Int32);
            parameters.Add("pestado", request.Estado, DbType.String);
            parameters.Add("pnota", request.Nota, DbType.String);
            parameters.Add("pfecha", request.Fecha, DbType.DateTime);
            try
            {
                _dapper.Execute("sp_upd_solicitud", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch(Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Only request.Id is sent, and unlike the delete for user-role records, failures here are
        /// rethrown rather than turned into false.
        /// </summary>
        public bool DeleteRequest(Solicitud request)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", request.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_solicitud", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch(Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
