/*
 * Reads and writes enrollment records for an account by calling named stored procedures through
 * the injected IDapper, passing each value as a typed Dapper parameter. Lookups return a single
 * Matricula or a list, and writes return a status instead of data. InsertEnrollment first calls
 * GetCurrentEnrollment with today's date and inserts only when that lookup returns null. A write
 * therefore depends on the date-based query answering null for an account that has no current
 * enrollment. Any failure from an Execute call is rethrown as a plain Exception carrying the
 * original message and the original's inner exception.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class MatriculaDal
    {
        /// <summary>
        /// Shared by every method; the class keeps no other state between calls.
        /// </summary>
        private readonly IDapper _dapper;

        public MatriculaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Obtenemos una Matricula por Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Matricula GetEnrollmentById(int id)
        {
            var dbPara = new DynamicParameters();
            // Parameter names, including the p prefix, are the names the stored procedure is
            // called with, so renaming one here without the procedure breaks the binding.
            dbPara.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<Matricula>("sp_sel_matriculasById", dbPara, commandType: CommandType.StoredProcedure);

            // A null from Get is passed straight back, so callers must check for null before using
            // the result.
            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Obtenemos Matriculas de una cuenta i (estudiante)
        /// </summary>
        /// <param name="idAccount"></param>
        /// <returns></returns>
        public List<Matricula> GetEnrollmentByAccount(int idAccount)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidCuenta", idAccount, DbType.Int32);


            var result = _dapper.GetAll<Matricula>("sp_sel_matriculasByAccount", dbPara, commandType: CommandType.StoredProcedure);

            // The list from GetAll is returned as is, and a null from it stays null, so callers
            // should handle null.
            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Obtenemos matricula vigente
        /// </summary>
        /// <param name="idAccount"></param>
        /// <param name="currentDate"></param>
        /// <returns></returns>
        public Matricula GetCurrentEnrollment(int idAccount, DateTime currentDate)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidCuenta", idAccount, DbType.Int32);
            // The date goes to the procedure as DbType.DateTime, so any time-of-day part is passed
            // along too; InsertEnrollment passes DateTime.Today, whose time part is midnight.
            dbPara.Add("pFechaActual", currentDate, DbType.DateTime);


            var result = _dapper.Get<Matricula>("sp_sel_matriculasByDate", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Returns 1 after the insert procedure runs without throwing, or 2 without writing
        /// anything when GetCurrentEnrollment finds an enrollment for the account on today's date.
        /// For example, an account that already has a current enrollment yields 2 and no insert
        /// happens.
        /// </summary>
        public int InsertEnrollment(Matricula enrollment)
        {
            var rowAffected = 0;
            //Encontramos matricula vigente ?
            var matriculaActual = GetCurrentEnrollment(enrollment.IdCuenta, DateTime.Today);

            // The lookup uses DateTime.Today, the local date of the machine running the code, so
            // which enrollment counts as current depends on that clock.
            if (matriculaActual == null)
            {


                var dbPara = new DynamicParameters();
                dbPara.Add("pidCuenta", enrollment.IdCuenta, DbType.Int32);
                dbPara.Add("pnombre", enrollment.Nombre, DbType.String);
                dbPara.Add("pfechaInicioPeriodo", enrollment.FechaInicioPeriodo, DbType.DateTime);
                dbPara.Add("pfechaFinPeriodo", enrollment.FechaFinPeriodo, DbType.DateTime);
                dbPara.Add("pfechaInicioMatricula", enrollment.FechaInicioMatricula, DbType.DateTime);
                dbPara.Add("pfechaCierreMatricula", enrollment.FechaCierreMatricula, DbType.DateTime);
                dbPara.Add("pactivo", enrollment.Activo, DbType.Boolean);

                try
                {
                    _dapper.Execute("sp_ins_matriculas", dbPara, commandType: CommandType.StoredProcedure);
                    // Set to 1 once Execute returns, not from a row count reported by the
                    // database.
                    rowAffected = 1;
                }
                catch (Exception ex)
                {
                    // Rethrows as a plain Exception with the same message and the original's inner
                    // exception; the caught exception itself is not kept as the inner one.
                    throw new Exception(ex.Message, ex.InnerException);
                }
            }
            else
            {
                return 2; // Ya existe la matricula actual
            }

            return rowAffected;
        }

        /// <summary>
        /// Actualizamos Matricula existente
        /// </summary>
        /// <param name="enrollment"></param>
        /// <returns></returns>
        public bool UpdateEnrollment(Matricula enrollment)
        {

            var dbPara = new DynamicParameters();
            // Id selects the row and every other field is sent too, so callers must fill the whole
            // object, since unset properties go through as their default values.
            dbPara.Add("pid", enrollment.Id, DbType.Int32);
            dbPara.Add("pidCuenta", enrollment.IdCuenta, DbType.Int32);
            dbPara.Add("pnombre", enrollment.Nombre, DbType.String);
            dbPara.Add("pfechaInicioPeriodo", enrollment.FechaInicioPeriodo, DbType.DateTime);
            dbPara.Add("pfechaFinPeriodo", enrollment.FechaFinPeriodo, DbType.DateTime);
            dbPara.Add("pfechaInicioMatricula", enrollment.FechaInicioMatricula, DbType.DateTime);
            dbPara.Add("pfechaCierreMatricula", enrollment.FechaCierreMatricula, DbType.DateTime);
            dbPara.Add("pactivo", enrollment.Activo, DbType.Boolean);

            try
            {
                _dapper.Execute("sp_upd_matriculas", dbPara, commandType: CommandType.StoredProcedure);
                // True is the only value returned; failures reach the caller as exceptions from
                // the catch below.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Eliminamos una Matrioculas
        /// </summary>
        /// <param name="enrollment"></param>
        /// <returns></returns>
        public bool DeleteEnrollment(Matricula enrollment)
        {

            var dbPara = new DynamicParameters();
            // Only Id is read from the passed Matricula; its other properties are ignored.
            dbPara.Add("pid", enrollment.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_matriculas", dbPara, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }

}
