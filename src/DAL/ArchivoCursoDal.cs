/*
 * Maps course-file records to stored procedures through the injected IDapper. Reads go through Get
 * or GetAll. Insert, update and delete go through Execute and return true once the call comes back
 * without throwing. Each method fills a DynamicParameters set whose names are the column names
 * with a p prefix, and these must match the procedure's parameter names. A database failure is
 * rethrown as a new Exception that keeps the same message.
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
    /// Data access for the files of a course per enrollment; only the file's path is stored.
    /// </summary>
    public class ArchivoCursoDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// Every procedure runs through this IDapper, and the class itself opens no connection.
        /// </summary>
        public ArchivoCursoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public ArchivoCurso GetCourseArchiveById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);
            // With DapperService an unknown id gives null, because Get keeps only the first row or
            // the default value.
            return _dapper.Get<ArchivoCurso>("sp_sel_archivoscursoById", parameters, CommandType.StoredProcedure);
        }

        public List<ArchivoCurso> GetCourseArchiveByCourse(int idCursosPorMatricula)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCursosPorMatricula", idCursosPorMatricula, DbType.Int32);
            // A course-per-enrollment id that has no files gives an empty list, not null.
            return _dapper.GetAll<ArchivoCurso>("sp_sel_archivoscursoByCourse", parameters, CommandType.StoredProcedure);
        }

        public bool InsertCourseArchive(ArchivoCurso courseArchive)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCursosPorMatricula", courseArchive.IdCursosPorMatricula, DbType.Int32);
            parameters.Add("pnombre", courseArchive.Nombre, DbType.String);
            parameters.Add("ppath", courseArchive.Path, DbType.String);
            try
            {
                _dapper.Execute("sp_ins_archivoscurso", parameters, CommandType.StoredProcedure);
                // The row count that Execute returns is dropped, so true only means the call did
                // not throw, even if no row was inserted.
                return true;
            }
            catch (Exception e)
            {
                // The new Exception keeps e.Message and e.InnerException as its inner exception,
                // but does not attach e itself.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateCourseArchive(ArchivoCurso courseArchive)
        {
            var parameters = new DynamicParameters();
            // Id picks the row and every other column is sent too, so the caller passes the full
            // record, not only the changed fields.
            parameters.Add("pid", courseArchive.Id, DbType.Int32);
            parameters.Add("pidCursosPorMatricula", courseArchive.IdCursosPorMatricula, DbType.Int32);
            parameters.Add("pnombre", courseArchive.Nombre, DbType.String);
            parameters.Add("ppath", courseArchive.Path, DbType.String);
            try
            {
                _dapper.Execute("sp_upd_archivoscurso", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool DeleteCourseArchive(ArchivoCurso courseArchive)
        {
            var parameters = new DynamicParameters();
            // Only Id is read here, so the other fields of the record may be left empty.
            parameters.Add("pid", courseArchive.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_archivoscurso", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
