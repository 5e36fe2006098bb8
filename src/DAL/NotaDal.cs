/*
 * Maps grade (Nota) operations onto stored procedures. Each method builds a Dapper
 * DynamicParameters set whose names carry a p prefix, then passes it with the procedure name to
 * the injected IDapper. Reads use Get for one row and GetAll for a list, and writes use Execute.
 * Reads return whatever IDapper yields, null included. Writes return true once Execute completes
 * and otherwise throw, so callers never see false. No state is kept between calls beyond the
 * shared IDapper.
 */
using Dapper;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace WELLETOR.Api.DAL
{
    public class NotaDal
    {
        /// <summary>
        /// Shared by every method; it is set once in the constructor and never replaced.
        /// </summary>
        private readonly IDapper _dapper;

        public NotaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Nota GetGradeById(int id)
        {
            var dbPara = new DynamicParameters();

            // The key "pid" must match the procedure's parameter name, because Dapper binds
            // stored-procedure parameters by name.
            dbPara.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<Nota>("sp_sel_notasById", dbPara, commandType: CommandType.StoredProcedure);

            // A null from Get is passed straight back, so callers must handle a missing grade
            // themselves.
            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        public List<Nota> GetGradesByStudent(int idStudent)
        {
            var dbPara = new DynamicParameters();
            // One student's grades come back as a list; a null from GetAll is returned unchanged
            // rather than turned into an empty list.
            dbPara.Add("pidEstudiante", idStudent, DbType.Int32);

            var result = _dapper.GetAll<Nota>("sp_sel_notasByStudent", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Returns a single Nota looked up by two keys: GetGradesByStudentAndCourse(7, 12) sends
        /// pidEstudiante=7 and pidCursosPorMatricula=12 and returns what Get yields for them.
        /// </summary>
        public Nota GetGradesByStudentAndCourse(int idStudent, int idCoursePerEnrollment)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidEstudiante", idStudent, DbType.Int32);
            dbPara.Add("pidCursosPorMatricula", idCoursePerEnrollment, DbType.Int32);

            var result = _dapper.Get<Nota>("sp_sel_notasByStudentAndCourse", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        public bool InsertGrade(Nota grade)
        {
            var dbPara = new DynamicParameters();

            // No pid is sent on insert, so any Id on grade is ignored; these are the same thirteen
            // values UpdateGrade sends besides pid, under the same names.
            dbPara.Add("pidEstudiante", grade.Idestudiante, DbType.Int32);
            // Scores are declared as Double and the flags below as Boolean, so the model values
            // must convert to those types.
            dbPara.Add("pnotaFinal", grade.Notafinal, DbType.Double);
            dbPara.Add("pconvocatoria1", grade.Convocatoria1, DbType.Double);
            dbPara.Add("pconvocatoria2", grade.Convocatoria2, DbType.Double);
            dbPara.Add("pconvocatoria3", grade.Convocatoria3, DbType.Double);
            dbPara.Add("psuficiencia", grade.Suficiencia, DbType.Boolean);
            dbPara.Add("pconvalidacion", grade.Convalidacion, DbType.Boolean);
            dbPara.Add("psr", grade.Sr, DbType.Boolean);
            dbPara.Add("pconvocatoria1NSP", grade.Convocatoria1nsp, DbType.Boolean);
            dbPara.Add("pconvocatoria2NSP", grade.Convocatoria2nsp, DbType.Boolean);
            dbPara.Add("pconvocatoria3NSP", grade.Convocatoria3nsp, DbType.Boolean);
            dbPara.Add("psuficienciaNSP", grade.Suficienciansp, DbType.Boolean);
            dbPara.Add("pidCursosPorMatricula", grade.Idcursospormatricula, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_notas", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception with the caught message and inner exception,
                // not the original type, so they must catch Exception to handle insert failures.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateGrade(Nota grade)
        {
            var dbPara = new DynamicParameters();

            // pid selects the row to change. Every other column is sent too, so fields left unset
            // on grade are written as they stand.
            dbPara.Add("pid", grade.Id, DbType.Int32);
            dbPara.Add("pidEstudiante", grade.Idestudiante, DbType.Int32);
            dbPara.Add("pnotaFinal", grade.Notafinal, DbType.Double);
            dbPara.Add("pconvocatoria1", grade.Convocatoria1, DbType.Double);
            dbPara.Add("pconvocatoria2", grade.Convocatoria2, DbType.Double);
            dbPara.Add("pconvocatoria3", grade.Convocatoria3, DbType.Double);
            dbPara.Add("psuficiencia", grade.Suficiencia, DbType.Boolean);
            dbPara.Add("pconvalidacion", grade.Convalidacion, DbType.Boolean);
            dbPara.Add("psr", grade.Sr, DbType.Boolean);
            dbPara.Add("pconvocatoria1NSP", grade.Convocatoria1nsp, DbType.Boolean);
            dbPara.Add("pconvocatoria2NSP", grade.Convocatoria2nsp, DbType.Boolean);
            dbPara.Add("pconvocatoria3NSP", grade.Convocatoria3nsp, DbType.Boolean);
            dbPara.Add("psuficienciaNSP", grade.Suficienciansp, DbType.Boolean);
            dbPara.Add("pidCursosPorMatricula", grade.Idcursospormatricula, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_notas", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool DeleteGrade(Nota grade)
        {
            var dbPara = new DynamicParameters();

            // Only grade.Id is read, so the rest of the object can be left empty.
            dbPara.Add("pid", grade.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_notas", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
