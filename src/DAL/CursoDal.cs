/*
 * Reads and writes course records through stored procedures on the "DefaultConnection" connection,
 * using an injected IDapper wrapper. Each method fills a DynamicParameters set whose names must
 * match the procedure's own parameter names. It then calls Get for one record, GetAll for a list,
 * or Execute for a write. Read methods pass through whatever the wrapper returns, null included.
 * Write methods return true once Execute completes and throw when it fails, so they never return
 * false.
 */
using Dapper;
using MySql.Data.MySqlClient;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System.Data;
using System.Data.SqlClient;

namespace WELLETOR.Api.DAL
{
    public class CursoDal
    {
        /// <summary>
        /// Set once in the constructor and used by every method; the class keeps no other state, so
        /// its methods can be called in any order.
        /// </summary>
        private readonly IDapper _dapper;
        public CursoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Method to get all info about a course
        /// </summary>
        /// <returns>Info about a course</returns>
        public Curso GetCourseById(int id)
        {
            var dbParams = new DynamicParameters();
            // Binding is by name, so "pid" must match the name used by sp_sel_cursosById; renaming
            // either side breaks the lookup.
            dbParams.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<Curso>("sp_sel_cursosById", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

            // Returning null here and returning result give the same value, so callers must check
            // for null whenever the wrapper yields no course.
            if (result is null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Method to get courses associated to a module
        /// </summary>
        /// <param name="idModule"></param>
        /// <returns>List of courses.</returns>
        public List<Curso> GetCourseByModule(int idModule)
        {
            var dbParams = new DynamicParameters();
            dbParams.Add("pidModulo", idModule, DbType.Int32);

            // The result is the wrapper's list for the module; if the wrapper returns null, the
            // method returns null rather than an empty list.
            var result = _dapper.GetAll<Curso>("sp_sel_cursosByModule", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (result is null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Method to get courses associated to an account
        /// </summary>
        /// <returns>List of courses.</returns>
        public List<Curso> GetCourseByAccount(int idAccount)
        {
            var dbParams = new DynamicParameters();
            // This name has no "p" prefix, unlike the other parameters, and must stay in line with
            // sp_sel_cursosByAccount.
            dbParams.Add("idCuenta", idAccount, DbType.Int32);

            var result = _dapper.GetAll<Curso>("sp_sel_cursosByAccount", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (result is null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Method to save a Course.
        /// </summary>
        /// <param name="course">Course Object to save.</param>
        /// <returns>True or false depending on whether the course was saved.</returns>
        public bool InsertCourse(Curso course)
        {
            // No Id is sent, and the method returns only true rather than any key of the new row.
            // Callers needing the stored course must read it back.
            var dbParams = new DynamicParameters();
            dbParams.Add("pidModulo", course.Idmodulo, DbType.Int32);
            dbParams.Add("pperiodo", course.Periodo, DbType.Int32);
            dbParams.Add("pcantidadPruebas", course.CantidadPruebas, DbType.Int32);
            dbParams.Add("pcantidadTrabajoCotidiano", course.CantidadTrabajoCotidiano, DbType.Int32);
            dbParams.Add("pcantidadExtraclase", course.CantidadExtraclase, DbType.Int32);
            dbParams.Add("pcantidadTareas", course.CantidadTareas, DbType.Int32);
            dbParams.Add("pcantidadProyectos", course.CantidadProyectos, DbType.Int32);
            dbParams.Add("pcantidadSesiones", course.CantidadSesiones, DbType.Int32);
            // The four deadline dates are bound as DbType.DateTime, so any time-of-day part of
            // each value is passed to the procedure along with the date.
            dbParams.Add("pfechaLimiteNotaFinal", course.FechaLimiteNotaFinal, DbType.DateTime);
            dbParams.Add("pfechaLimiteConvocatoria1", course.FechaLimiteConvocatoria1, DbType.DateTime);
            dbParams.Add("pfechaLimiteConvocatoria2", course.FechaLimiteConvocatoria2, DbType.DateTime);
            dbParams.Add("pfechaLimiteConvocatoria3", course.FechaLimiteConvocatoria3, DbType.DateTime);
            dbParams.Add("pacta", course.Acta, DbType.String);
            dbParams.Add("pflotante", course.Flotante, DbType.Boolean);
            dbParams.Add("pannoEquiparacion", course.AnnoEquiparacion, DbType.Boolean);
            dbParams.Add("pnombre", course.Nombre, DbType.String);
            dbParams.Add("pdescripcion", course.Descripcion, DbType.String);
            dbParams.Add("prequerimientoEdad", course.RequerimientoEdad, DbType.Int32);

            try
            {
                // The value Execute returns is discarded, so success here only means no exception
                // was thrown.
                _dapper.Execute("sp_ins_cursos", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                // The new Exception keeps the original message but takes the original's inner
                // exception, so callers see a plain Exception instead of the provider's exception
                // type.
                throw new Exception(e.Message, e.InnerException);
            }
        }
 

        /// <summary>
        /// Method to update an course.
        /// </summary>
        /// <param name="course">Course Object to update.</param>
        /// <returns>True or false depending on whether the course was updated.</returns>
        public bool UpdateCourse(Curso course)
        {
            var dbParams = new DynamicParameters();
            // This is the same parameter set as InsertCourse plus "pid", so any field added to
            // Curso must be bound in both methods.
            dbParams.Add("pid", course.Id, DbType.Int32);
            dbParams.Add("pidModulo", course.Idmodulo, DbType.Int32);
            dbParams.Add("pperiodo", course.Periodo, DbType.Int32);
            dbParams.Add("pcantidadPruebas", course.CantidadPruebas, DbType.Int32);
            dbParams.Add("pcantidadTrabajoCotidiano", course.CantidadTrabajoCotidiano, DbType.Int32);
            dbParams.Add("pcantidadExtraclase", course.CantidadExtraclase, DbType.Int32);
            dbParams.Add("pcantidadTareas", course.CantidadTareas, DbType.Int32);
            dbParams.Add("pcantidadProyectos", course.CantidadProyectos, DbType.Int32);
            dbParams.Add("pcantidadSesiones", course.CantidadSesiones, DbType.Int32);
            dbParams.Add("pfechaLimiteNotaFinal", course.FechaLimiteNotaFinal, DbType.DateTime);
            dbParams.Add("pfechaLimiteConvocatoria1", course.FechaLimiteConvocatoria1, DbType.DateTime);
            dbParams.Add("pfechaLimiteConvocatoria2", course.FechaLimiteConvocatoria2, DbType.DateTime);
            dbParams.Add("pfechaLimiteConvocatoria3", course.FechaLimiteConvocatoria3, DbType.DateTime);
            dbParams.Add("pacta", course.Acta, DbType.String);
            dbParams.Add("pflotante", course.Flotante, DbType.Boolean);
            dbParams.Add("pannoEquiparacion", course.AnnoEquiparacion, DbType.Boolean);
            dbParams.Add("pnombre", course.Nombre, DbType.String);
            dbParams.Add("pdescripcion", course.Descripcion, DbType.String);
            dbParams.Add("prequerimientoEdad", course.RequerimientoEdad, DbType.Int32);

            try
            {
                // Because the affected-row count is ignored, an Id that matches no row still
                // returns true. For example, updating a course with Id 0 returns true unless the
                // procedure raises an error.
                _dapper.Execute("sp_upd_cursos", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Method to delete a course.
        /// </summary>
        /// <param name="course">Course object to delete.</param>
        /// <returns>True or false depending on whether the course was deleted.</returns>
        public bool DeleteCourse(Curso course)
        {
            var dbParams = new DynamicParameters();
            // Only course.Id is read; every other property of the passed object is ignored.
            dbParams.Add("pid", course.Id, DbType.Int32);

            try
            {
                // As with the update, this returns true even when no row had that Id, because only
                // a thrown exception changes the outcome.
                _dapper.Execute("sp_del_cursos", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
