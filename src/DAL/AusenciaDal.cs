/*
 * Reads and writes absence (Ausencia) records through stored procedures via an injected IDapper,
 * with one new DynamicParameters set per call. Four readers look up a single absence by id, or
 * lists by student, by the pidCursosPorMatricula key, or by both together; a null from IDapper is
 * returned unchanged. Writers cover full insert and update, a detail-only update and delete. Each
 * writer returns true on success and rethrows failures as a plain Exception.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class AusenciaDal
    {
        private readonly IDapper _dapper;

        public AusenciaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Ausencia? GetAbsenceById(int id)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);
            var result = _dapper.Get<Ausencia>("sp_sel_ausenciasById", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Returns the absences for one student id; callers must handle a null list as well as an
        /// empty one.
        /// </summary>
        public List<Ausencia?> GetAbsenceByStudent(int idStudent)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pidEstudiante", idStudent, DbType.Int32);
            var result = _dapper.GetAll<Ausencia>("sp_sel_ausenciasByStudent", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        public List<Ausencia?> GetAbsenceByCourse(int idCourse)
        {
            DynamicParameters parameters = new DynamicParameters();
            // idCourse is bound to pidCursosPorMatricula, the same key InsertAbsence fills from
            // IdCursosPorMatricula, so the value passed must be that id.
            parameters.Add("pidCursosPorMatricula", idCourse, DbType.Int32);
            var result = _dapper.GetAll<Ausencia>("sp_sel_ausenciasByCourse", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        public List<Ausencia?> GetAbsenceByCourseAndStudent(int idCourse, int idStudent)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Both filters are sent together; binding is by parameter name, so the order of these
            // Add calls does not matter to the procedure.
            parameters.Add("pidCursosPorMatricula", idCourse, DbType.Int32);
            parameters.Add("pidEstudiante", idStudent, DbType.Int32);
            var result = _dapper.GetAll<Ausencia>("sp_sel_ausenciasByStudentAndCourse", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        public bool InsertAbsence(Ausencia absence)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Insert sends no pid; these six values match those UpdateAbsence sends after pid, and
            // both lists must keep matching their procedures.
            parameters.Add("pidCursosPorMatricula", absence.IdCursosPorMatricula, DbType.Int32);
            parameters.Add("pidEstudiante", absence.IdEstudiante, DbType.Int32);
            // DbType.Date declares Fecha as a date value without a time of day.
            parameters.Add("pfecha", absence.Fecha, DbType.Date);
            parameters.Add("ptipo", absence.Tipo, DbType.String);
            parameters.Add("pcantidad", absence.Cantidad, DbType.Int32);
            parameters.Add("pdetalle", absence.Detalle, DbType.String);

            try
            {
                _dapper.Execute("sp_ins_ausencias", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows with the same message and the original's inner exception under the base
                // Exception type, so the method returns false on no path.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool UpdateAbsence(Ausencia absence)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pid", absence.Id, DbType.Int32);
            parameters.Add("pidCursosPorMatricula", absence.IdCursosPorMatricula, DbType.Int32);
            parameters.Add("pidEstudiante", absence.IdEstudiante, DbType.Int32);
            parameters.Add("pfecha", absence.Fecha, DbType.Date);
            parameters.Add("ptipo", absence.Tipo, DbType.String);
            parameters.Add("pcantidad", absence.Cantidad, DbType.Int32);
            parameters.Add("pdetalle", absence.Detalle, DbType.String);

            try
            {
                _dapper.Execute("sp_upd_ausencias", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool UpdateAbsenceDetail(Ausencia absence)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Only Id and Detalle are read; unlike UpdateAbsence, which sends every field, date,
            // type and quantity are not sent at all.
            parameters.Add("pid", absence.Id, DbType.Int32);
            parameters.Add("pdetalle", absence.Detalle, DbType.String);

            try
            {
                _dapper.Execute("sp_upd_ausenciasDetail", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public bool DeleteAbsence(Ausencia absence)
        {
            DynamicParameters parameters = new DynamicParameters();
            // Only absence.Id is read; the rest of the object is not sent.
            parameters.Add("pid", absence.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_ausencias", parameters, commandType: System.Data.CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
}
