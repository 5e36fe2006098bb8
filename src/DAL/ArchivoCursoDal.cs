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

        public ArchivoCursoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public ArchivoCurso GetCourseArchiveById(int id)
        {
            var paramters = new DynamicParameters();
            paramters.Add("pid", id, DbType.Int32);
            return _dapper.Get<ArchivoCurso>("sp_sel_archivoscursoById", paramters, CommandType.StoredProcedure);
        }

        public List<ArchivoCurso> GetCourseArchiveByCourse(int idCursosPorMatricula)
        {
            var paramters = new DynamicParameters();
            paramters.Add("pidCursosPorMatricula", idCursosPorMatricula, DbType.Int32);
            return _dapper.GetAll<ArchivoCurso>("sp_sel_archivoscursoByCourse", paramters, CommandType.StoredProcedure);
        }

        public bool InsertCourseArchive(ArchivoCurso courseArchive)
        {
            var paramters = new DynamicParameters();
            paramters.Add("pidCursosPorMatricula", courseArchive.IdCursosPorMatricula, DbType.Int32);
            paramters.Add("pnombre", courseArchive.Nombre, DbType.String);
            paramters.Add("ppath", courseArchive.Path, DbType.String);
            try
            {
                _dapper.Execute("sp_ins_archivoscurso", paramters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateCourseArchive(ArchivoCurso courseArchive)
        {
            var paramters = new DynamicParameters();
            paramters.Add("pid", courseArchive.Id, DbType.Int32);
            paramters.Add("pidCursosPorMatricula", courseArchive.IdCursosPorMatricula, DbType.Int32);
            paramters.Add("pnombre", courseArchive.Nombre, DbType.String);
            paramters.Add("ppath", courseArchive.Path, DbType.String);
            try
            {
                _dapper.Execute("sp_upd_archivoscurso", paramters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool DeleteCourseArchive(ArchivoCurso courseArchive)
        {
            var paramters = new DynamicParameters();
            paramters.Add("pid", courseArchive.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_archivoscurso", paramters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
