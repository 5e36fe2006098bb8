/*
 * Stores and loads circulars for an account through stored procedures via an injected IDapper,
 * building a new DynamicParameters set in each method. Reads pass the single circular or list back
 * as IDapper returns it, null included. Writes return true after Execute and rethrow failures as a
 * plain Exception with the original message and inner exception.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class CircularDal
    {
        private readonly IDapper _dapper;

        public CircularDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Circular? GetCircularById(int id)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Spelled "pId" here, while the writers below use "p_id"; each name has to match the
            // parameter declared by its own procedure.
            parameters.Add("pId", id, DbType.Int32);
            var result = _dapper.Get<Circular>("sp_sel_circularesById", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        public List<Circular?> GetCirculares(int idCuenta)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pidCuenta", idCuenta, DbType.Int32);
            List<Circular> result = _dapper.GetAll<Circular>("sp_sel_circulares", parameters, commandType: System.Data.CommandType.StoredProcedure);
            
            if (result == null)
                return null;

            return result;
        }

        public bool InsertCircular(Circular circular)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Field parameters use the "p_" prefix while the account key stays "pidCuenta"; both
            // spellings must match sp_ins_circulares and sp_upd_circulares as declared.
            parameters.Add("p_titulo", circular.Titulo, DbType.String);
            parameters.Add("p_descripcion", circular.Descripcion, DbType.String);
            parameters.Add("p_file", circular.File, DbType.String);
            parameters.Add("p_url", circular.Url, DbType.String);
            parameters.Add("p_activo", circular.Activo, DbType.Boolean);
            parameters.Add("pidCuenta", circular.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_circulares", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool UpdateCircular(Circular circular)
        {
            DynamicParameters parameters = new DynamicParameters();
            // p_id picks the row; every other field is sent in full, and a null string reaches the
            // procedure as a database null.
            parameters.Add("p_id", circular.Id, DbType.Int32);
            parameters.Add("p_titulo", circular.Titulo, DbType.String);
            parameters.Add("p_descripcion", circular.Descripcion, DbType.String);
            parameters.Add("p_file", circular.File, DbType.String);
            parameters.Add("p_url", circular.Url, DbType.String);
            parameters.Add("p_activo", circular.Activo, DbType.Boolean);
            parameters.Add("pidCuenta", circular.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_circulares", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool DeleteCircular(Circular circular)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Only circular.Id is read for the delete; the rest of the object is not sent.
            parameters.Add("p_id", circular.Id, DbType.Int32);
            
            try
            {
                _dapper.Execute("sp_del_circulares", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
}
