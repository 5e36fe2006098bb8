/*
 * Persists notices (Aviso) for an account through stored procedures reached via an injected
 * IDapper. Each method builds its own DynamicParameters, runs one procedure and returns either the
 * single notice or list from IDapper, null included, or true after a write. Write failures are
 * rethrown as a plain Exception carrying the original message and inner exception.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class AvisoDal
    {
        private readonly IDapper _dapper;

        public AvisoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Aviso? GetNoticeById(int id)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);
            var result = _dapper.Get<Aviso>("sp_sel_avisosById", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        public List<Aviso?> GetNotices(int idCuenta)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pidCuenta", idCuenta, DbType.Int32);
            // Only pidCuenta is sent, so this call's parameters do not separate active from
            // inactive notices; a null list is returned as null.
            List<Aviso> result = _dapper.GetAll<Aviso>("sp_sel_avisos", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        public bool InsertNotice(Aviso notice)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Insert sends no id; these six values match those UpdateNotice sends after pid, so
            // both lists must stay in step with their procedures.
            parameters.Add("ptitulo", notice.Titulo, DbType.String);
            parameters.Add("pdescripcion", notice.Descripcion, DbType.String);
            parameters.Add("pfile", notice.File, DbType.String);
            parameters.Add("purl", notice.Url, DbType.String);
            parameters.Add("pactivo", notice.Activo, DbType.Boolean);
            parameters.Add("pidCuenta", notice.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_avisos", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool UpdateNotice(Aviso notice)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Id selects the row and every other field is sent in full, so a null Titulo or Url
            // reaches the procedure as a database null rather than being skipped.
            parameters.Add("pid", notice.Id, DbType.Int32);
            parameters.Add("ptitulo", notice.Titulo, DbType.String);
            parameters.Add("pdescripcion", notice.Descripcion, DbType.String);
            parameters.Add("pfile", notice.File, DbType.String);
            parameters.Add("purl", notice.Url, DbType.String);
            parameters.Add("pactivo", notice.Activo, DbType.Boolean);
            parameters.Add("pidCuenta", notice.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_avisos", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool DeleteNotice(Aviso notice)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Only notice.Id is read for the delete.
            parameters.Add("pid", notice.Id, DbType.Int32);
            
            try
            {
                _dapper.Execute("sp_del_avisos", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
}
