using Dapper;
using MySql.Data.MySqlClient;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System.Data;
using System.Data.SqlClient;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for a course's grade-weight breakdown. Reads and writes go through stored
    /// procedures on "DefaultConnection".
    /// </summary>
    public class CursoDesgloseDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// The injected IDapper is kept for all calls in this class.
        /// </summary>
        public CursoDesgloseDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Method to get all info about a course breakdown
        /// </summary>
        /// <param name="id">Id of the course breakdown</param>
        /// <returns>Info about a course breakdown</returns>
        public CursoDesglose GetCourseBreakdownById(int id)
        {
            // Looks up one breakdown by its own id, not by course id.
            var dbParams = new  DynamicParameters();
            dbParams.Add("pid", id, DbType.Int32);

            // No matching row gives null, which is returned to the caller as is.
            var result = _dapper.Get<CursoDesglose>("sp_sel_cursosdesgloseById", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (result is null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Method to get course breakdown by course id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>breakdown of a particular course</returns>
        public CursoDesglose GetCourseBreakdownByCourse(int id)
        {
            // The course id is sent as pidCurso, the same name the insert and update procedures
            // use for the owning course.
            var dbParams = new DynamicParameters();
            dbParams.Add("pidCurso", id, DbType.Int32);

            // Only a single breakdown is returned for a course. Get is used here, not GetAll, so a
            // course is treated as having one breakdown.
            var result = _dapper.Get<CursoDesglose>("sp_sel_cursosdesgloseByCourse", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (result is null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Method to save a course breakdown.
        /// </summary>
        /// <param name="cursoDesglose">course breakdown Object to save.</param>
        /// <returns>True or false depending on whether the course breakdown was saved.</returns>
        public bool InsertCourseBreakdown(CursoDesglose cursoDesglose)
        {
            var dbParams = new DynamicParameters();
            // IdCurso links the breakdown to its course. The breakdown's own Id is not sent on
            // insert.
            dbParams.Add("pidCurso", cursoDesglose.IdCurso, DbType.Int32);
            // Each weight is sent as an Int32, so whole-number percentages are assumed. The shown
            // code does not check that the weights add up to any total.
            dbParams.Add("pporcentajeTrabajoCotidiano", cursoDesglose.PorcentajeTrabajoCotidiano, DbType.Int32);
            dbParams.Add("pporcentajeTrabajoExtraClase", cursoDesglose.PorcentajeTrabajoExtraclase, DbType.Int32);
            dbParams.Add("pcantidadTrabajoCotidiano", cursoDesglose.CantidadTrabajoCotidiano, DbType.Int32);
            dbParams.Add("pporcentajePrueba1", cursoDesglose.PorcentajePrueba1, DbType.Int32);
            dbParams.Add("pporcentajePrueba2", cursoDesglose.PorcentajePrueba2, DbType.Int32);
            dbParams.Add("pporcentajePrueba3", cursoDesglose.PorcentajePrueba3, DbType.Int32);
            dbParams.Add("pporcentajeConcepto", cursoDesglose.PorcentajeConcepto, DbType.Int32);
            dbParams.Add("pporcentajeAsistencia", cursoDesglose.PorcentajeAsistencia, DbType.Int32);

            try
            {
                // Success is reported as true once the procedure returns without error.
                _dapper.Execute("sp_ins_cursosdesglose", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Method to update an course breakdown.
        /// </summary>
        /// <param name="cursoDesglose">course breakdown Object to update.</param>
        /// <returns>True or false depending on whether the course breakdown was updated.</returns>
        public bool UpdateCourseBreakdown(CursoDesglose cursoDesglose)
        {
            var dbParams = new DynamicParameters();
            // pid selects the breakdown row. pidCurso is sent too, so the update can also move a
            // breakdown to another course.
            dbParams.Add("pid", cursoDesglose.Id, DbType.Int32);
            dbParams.Add("pidCurso", cursoDesglose.IdCurso, DbType.Int32);
            dbParams.Add("pporcentajeTrabajoCotidiano", cursoDesglose.PorcentajeTrabajoCotidiano, DbType.Int32);
            dbParams.Add("pporcentajeTrabajoExtraClase", cursoDesglose.PorcentajeTrabajoExtraclase, DbType.Int32);
            dbParams.Add("pcantidadTrabajoCotidiano", cursoDesglose.CantidadTrabajoCotidiano, DbType.Int32);
            dbParams.Add("pporcentajePrueba1", cursoDesglose.PorcentajePrueba1, DbType.Int32);
            dbParams.Add("pporcentajePrueba2", cursoDesglose.PorcentajePrueba2, DbType.Int32);
            dbParams.Add("pporcentajePrueba3", cursoDesglose.PorcentajePrueba3, DbType.Int32);
            dbParams.Add("pporcentajeConcepto", cursoDesglose.PorcentajeConcepto, DbType.Int32);
            dbParams.Add("pporcentajeAsistencia", cursoDesglose.PorcentajeAsistencia, DbType.Int32);

            try
            {
                // True means the call completed, whether or not pid matched a row.
                _dapper.Execute("sp_upd_cursosdesglose", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Method to delete a course breakdown.
        /// </summary>
        /// <param name="cursoDesglose">course breakdown  Object to delete.</param>
        /// <returns>True or false depending on whether the course breakdown was deleted.</returns>
        public bool DeleteCourseBreakdown(CursoDesglose cursoDesglose)
        {
            // Deletion uses only the breakdown's Id.
            var dbParams = new DynamicParameters();
            dbParams.Add("pid", cursoDesglose.Id, DbType.Int32);

            try
            {
                // A missing id still returns true, unless the procedure raises an error.
                _dapper.Execute("sp_del_cursosdesglose", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
