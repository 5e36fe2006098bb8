using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;
using System.Data;
using System;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for course exams. Every call runs a stored procedure on the "DefaultConnection"
    /// connection through the injected IDapper service.
    /// </summary>
    public class ExamenCursoDal
    {
        /// <summary>
        /// All database work goes through this service, so a test double injected here replaces the
        /// database for every method.
        /// </summary>
        private readonly IDapper _dapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dapper">An object that represent the dapper service interface</param>
        public ExamenCursoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Gets the specified courseExam details.
        /// </summary>
        /// <param name="id">Represents the id of the courseExam assigned by Db.</param>
        /// <returns>Returns the courseExam with the specified id or null.</returns>
        public ExamenCurso GetCourseExamById(int id)
        {
            // Parameter names must match the stored procedure's declared parameters, including the
            // leading "p" prefix. Dapper binds them by name.
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);

            // The named connection string "DefaultConnection" is passed on every call. Renaming it
            // in configuration breaks every method in this class.
            var courseExam= _dapper.Get<ExamenCurso>("sp_sel_examenescursoById",
                parameters,
                commandType: CommandType.StoredProcedure, "DefaultConnection");

            // A missing row reaches the caller as null, so callers must check the result before
            // using it.
            if (courseExam == null)
            {
                return null;
            }

            return courseExam;
        }

        /// <summary>
        /// Gets the specified courseExam by courseId details.
        /// </summary>
        /// <param name="idCursosPorMatricula">Represents the id of the enrolled course.</param>
        /// <returns>Returns the courseExam for the specified course or null.</returns>
        public ExamenCurso GetCourseExamByCourse(int idCursosPorMatricula)
        {
            var parameters = new DynamicParameters();
            // The lookup uses the enrolled-course id, not the exam id. Only a single exam comes
            // back for that course.
            parameters.Add("pidCursosPorMatricula", idCursosPorMatricula, DbType.Int32);

            var courseExam = _dapper.Get<ExamenCurso>("sp_sel_examenescursoByCourse",
                parameters,
                commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (courseExam == null)
            {
                return null;
            }

            return courseExam;
        }

        /// <summary>
        /// Creates a CourseExam
        /// </summary>
        /// <param name="courseExam">Represents a ExamenCurso Model.</param>
        /// <returns>True it operation success.</returns>
        public bool InsertCourseExam(ExamenCurso courseExam)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCursosPorMatricula", courseExam.IdCursosPorMatricula, DbType.Int32);
            parameters.Add("ptitulo", courseExam.Titulo, DbType.String);
            // The date is sent as DbType.DateTime, while the start and end times are sent as
            // separate strings. Any format check on those strings happens outside this method.
            parameters.Add("pfecha", courseExam.Fecha, DbType.DateTime);
            parameters.Add("phoraInicio", courseExam.HoraInicio, DbType.String);
            parameters.Add("phoraFin", courseExam.HoraFin, DbType.String);
            parameters.Add("pdetalle", courseExam.Detalle, DbType.String);

            try
            {

                // The new id is not read back. Callers that need it must query again.
                _dapper.Execute("sp_ins_examenescurso",
                    parameters,
                    commandType: CommandType.StoredProcedure, "DefaultConnection");

                // True only means the procedure ran without throwing. It says nothing about how
                // many rows changed.
                return true;
            }
            catch (Exception ex)
            {
                // The rethrow keeps only the message and the inner exception. Callers see a plain
                // Exception, not the database exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// update a course exam
        /// </summary>
        /// <param name="courseExam">Represents a ExamenCurso Model.</param>
        /// <returns>True if operation success.</returns>
        public bool UpdateCourseExam(ExamenCurso courseExam)
        {
            var parameters = new DynamicParameters();
            // The id picks the row to change. Every other field is sent as well, so the whole
            // record is overwritten.
            parameters.Add("pid", courseExam.Id, DbType.Int32);
            parameters.Add("pidCursosPorMatricula", courseExam.IdCursosPorMatricula, DbType.Int32);
            parameters.Add("ptitulo", courseExam.Titulo, DbType.String);
            parameters.Add("pfecha", courseExam.Fecha, DbType.DateTime);
            parameters.Add("phoraInicio", courseExam.HoraInicio, DbType.String);
            parameters.Add("phoraFin", courseExam.HoraFin, DbType.String);
            parameters.Add("pdetalle", courseExam.Detalle, DbType.String);

            try
            {
                _dapper.Execute("sp_upd_examenescurso",
                   parameters,
                   commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// delete a exam course
        /// </summary>
        /// <param name="courseExam">Represents a ExamenCurso Model.</param>
        /// <returns>True if operation success.</returns>
        public bool DeleteCourseExam(ExamenCurso courseExam)
        {
            var parameters = new DynamicParameters();
            // Only the id is sent. Other fields on the model are ignored when deleting.
            parameters.Add("pid", courseExam.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_examenescurso",
                  parameters,
                  commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }      
        }

    }
}
