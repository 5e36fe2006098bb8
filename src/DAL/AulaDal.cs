/*
 * Maps classroom (Aula) records to stored procedures through an injected IDapper. Each method
 * builds a fresh DynamicParameters set, names one procedure and hands both to Get, GetAll or
 * Execute. Reads return what IDapper yields, with null passed straight to the caller. Writes
 * return true once Execute finishes and turn any failure into a plain Exception. No state is kept
 * between calls beyond the IDapper reference.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace WELLETOR.Api.DAL
{
    public class AulaDal
    {
        private readonly IDapper _dapper;

        public AulaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Aula? GetClassroomById(int id)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Names such as "pid" are bound by name to the stored procedure's declared parameters,
            // so renaming one here without changing the procedure breaks the call.
            parameters.Add("pid", id, DbType.Int32);
            var result = _dapper.Get<Aula>("sp_sel_aulasById", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Filtered only by pidCuenta; a null from GetAll reaches the caller as null, not as an
        /// empty list.
        /// </summary>
        public List<Aula?> GetClassrooms(int idCuenta)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pidCuenta", idCuenta, DbType.Int32);
            List<Aula> result = _dapper.GetAll<Aula>("sp_sel_aulas", parameters, commandType: System.Data.CommandType.StoredProcedure);
            
            if (result == null)
                return null;

            return result;
        }

        public bool InsertClassroom(Aula classroom)
        {
            // No Id is sent on insert, so any Id already set on classroom plays no part; these
            // five values match those UpdateClassroom sends after pid.
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pnumero", classroom.Numero, DbType.Int32);
            parameters.Add("pnombre", classroom.Nombre, DbType.String);
            parameters.Add("pubicacion", classroom.Ubicacion, DbType.String);
            parameters.Add("pcapacidad", classroom.Capacidad, DbType.Int32);
            parameters.Add("pidcuenta", classroom.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_aulas", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                // The new exception keeps the message and the original's inner exception but has
                // the base Exception type, and no path returns false.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool UpdateClassroom(Aula classroom)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pid", classroom.Id, DbType.Int32);
            parameters.Add("pnumero", classroom.Numero, DbType.Int32);
            parameters.Add("pnombre", classroom.Nombre, DbType.String);
            parameters.Add("pubicacion", classroom.Ubicacion, DbType.String);
            parameters.Add("pcapacidad", classroom.Capacidad, DbType.Int32);
            parameters.Add("pidcuenta", classroom.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_aulas", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool DeleteClassroom(Aula classroom)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Only classroom.Id is read; the rest of the object is not sent.
            parameters.Add("pid", classroom.Id, DbType.Int32);
            
            try
            {
                _dapper.Execute("sp_del_aulas", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
}
