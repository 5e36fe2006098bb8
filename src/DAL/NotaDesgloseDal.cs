/*
 * Reads and writes grade breakdown rows through stored procedures, using the injected IDapper the
 * same way for each call. It uses Get for a pid lookup, GetAll for the list under one parent
 * grade, and Execute for insert, update and delete. Each breakdown points to its grade through
 * Idnota, sent as pidNota, so a Nota row's Id is what GetGradeBreakdownByGrade expects. Writes
 * report true on completion and rethrow failures as a new Exception.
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
    public class NotaDesgloseDal
    {
        private readonly IDapper _dapper;

        public NotaDesgloseDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public NotaDesglose GetGradeBreakdownById(int id)
        {
            var dbPara = new DynamicParameters();

            dbPara.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<NotaDesglose>("sp_sel_notadesgloseById", dbPara, commandType: CommandType.StoredProcedure);

            // A null from Get is returned unchanged to the caller.
            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        public List<NotaDesglose> GetGradeBreakdownByGrade(int idNota)
        {
            var dbPara = new DynamicParameters();
            // idNota is a grade Id: calling with 5 sends pidNota=5 to sp_sel_notadesgloseByGrade
            // and returns the list GetAll yields, null included.
            dbPara.Add("pidNota", idNota, DbType.Int32);

            var result = _dapper.GetAll<NotaDesglose>("sp_sel_notadesgloseByGrade", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        public bool InsertGradeBreakdown(NotaDesglose gradeBreakdown)
        {
            var dbPara = new DynamicParameters();

            dbPara.Add("pidNota", gradeBreakdown.Idnota, DbType.Int32);
            // Rubro is sent as String, and Nota and Porcentaje as Double; no pid is sent, so any
            // Id on the object is ignored.
            dbPara.Add("prubro", gradeBreakdown.Rubro, DbType.String);
            dbPara.Add("pnota", gradeBreakdown.Nota, DbType.Double);
            dbPara.Add("pporcentaje", gradeBreakdown.Porcentaje, DbType.Double);

            try
            {
                _dapper.Execute("sp_ins_notadesglose", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                // Insert failures surface as a plain Exception carrying the caught message and
                // inner exception.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateGradeBreakdown(NotaDesglose gradeBreakdown)
        {
            var dbPara = new DynamicParameters();

            // pid picks the row and all four other columns are sent, so unchanged fields must
            // still hold their current values.
            dbPara.Add("pid", gradeBreakdown.Id, DbType.Int32);
            dbPara.Add("pidNota", gradeBreakdown.Idnota, DbType.Int32);
            dbPara.Add("prubro", gradeBreakdown.Rubro, DbType.String);
            dbPara.Add("pnota", gradeBreakdown.Nota, DbType.Double);
            dbPara.Add("pporcentaje", gradeBreakdown.Porcentaje, DbType.Double);

            try
            {
                _dapper.Execute("sp_upd_notadesglose", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool DeleteGradeBreakdown(NotaDesglose gradeBreakdown)
        {
            var dbPara = new DynamicParameters();

            // Only Id is used to delete, and the other properties are ignored.
            dbPara.Add("pid", gradeBreakdown.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_notadesglose", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
