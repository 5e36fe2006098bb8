using Dapper;
using MySql.Data.MySqlClient;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System.Data;
using System.Data.SqlClient;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for student enrolments in course offerings, identified by IdCursoPorMatricula.
    /// Each call uses stored procedures on "DefaultConnection".
    /// </summary>
    public class CursoMatriculaEstudianteDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// The injected IDapper is used for every call in this class.
        /// </summary>
        public CursoMatriculaEstudianteDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Method to get all info about a course enrollment student
        /// </summary>
        /// <returns>Info about a course enrollment student</returns>
        public CursoMatriculaEstudiante GetCourseEnrollmentById(int id)
        {
            // Reads one enrolment row by its own id. The result is null when no row is returned.
            var dbParams = new DynamicParameters();
            dbParams.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<CursoMatriculaEstudiante>("sp_sel_cursospormatriculaestudianteById", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (result is null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Method to get students added to a course
        /// </summary>
        /// <param name="idCursoPorMatricula"></param>
        /// <returns>List of students.</returns>
        public List<CursoMatriculaEstudiante> GetCourseEnrollmentByCourse(int idCursoPorMatricula)
        {
            // Filters by IdCursoPorMatricula, the course offering, not by the plain course id.
            var dbParams = new DynamicParameters();
            dbParams.Add("pidCursoPorMatricula", idCursoPorMatricula, DbType.Int32);

            // Returns every enrolment for the offering. A null from the helper is passed through.
            var result = _dapper.GetAll<CursoMatriculaEstudiante>("sp_sel_cursospormatriculaestudianteByCourse", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (result is null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Method to save a course enrollment student.
        /// </summary>
        /// <param name="courseEnrollmentStudent">Course Enrollment student Object to save.</param>
        /// <returns>True or false depending on whether the course enrollment student was saved.</returns>
        public bool InsertCourseEnrollmentStudent(CursoMatriculaEstudiante courseEnrollmentStudent)
        {
            var dbParams = new DynamicParameters();
            // Inserts a row directly with the given offering, student and date. The Estado field
            // is not sent, so its value is left to the procedure.
            dbParams.Add("pidCursoPorMatricula", courseEnrollmentStudent.IdCursoPorMatricula, DbType.Int32);
            dbParams.Add("pidEstudiante", courseEnrollmentStudent.IdEstudiante, DbType.Int32);
            dbParams.Add("pfechaMatricula", courseEnrollmentStudent.FechaMatricula, DbType.DateTime);

            try
            {
                // True is returned once sp_ins_cursospormatriculaestudiante finishes without
                // error.
                _dapper.Execute("sp_ins_cursospormatriculaestudiante", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Method to enroll a student.
        /// </summary>
        /// <param name="courseEnrollmentStudent">Course Enrollment student Object to save.</param>
        /// <returns>True or false depending on whether the student was enrolled.</returns>
        public bool EnrollStudent(CursoMatriculaEstudiante courseEnrollmentStudent)
        {
            // These parameter names are capitalised differently from the insert procedure's names.
            // They must match sp_MatricularEstudiante, a separate procedure from the plain insert.
            var dbParams = new DynamicParameters();
            dbParams.Add("pIdEstudiante", courseEnrollmentStudent.IdEstudiante, DbType.Int32);
            dbParams.Add("pIdCursoPorMatricula", courseEnrollmentStudent.IdCursoPorMatricula, DbType.Int32);
            dbParams.Add("pFechaMatricula", courseEnrollmentStudent.FechaMatricula, DbType.DateTime);

            try
            {
                // Enrolment goes through its own procedure. Any rule it applies beyond the plain
                // insert lives in the database.
                _dapper.Execute("sp_MatricularEstudiante", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Method to update a course enrollment student.
        /// </summary>
        /// <param name="courseEnrollmentStudent">Course Enrollment student Object to update.</param>
        /// <returns>True or false depending on whether the course enrollment student was updated.</returns>
        public bool UpdateCourseEnrollmentStudent(CursoMatriculaEstudiante courseEnrollmentStudent)
        {
            // Update is the only call here that sends Estado, as an Int32.
            var dbParams = new DynamicParameters();
            dbParams.Add("pid", courseEnrollmentStudent.Id, DbType.Int32);
            dbParams.Add("pidCursoPorMatricula", courseEnrollmentStudent.IdCursoPorMatricula, DbType.Int32);
            dbParams.Add("pidEstudiante", courseEnrollmentStudent.IdEstudiante, DbType.Int32);
            dbParams.Add("pfechaMatricula", courseEnrollmentStudent.FechaMatricula, DbType.DateTime);
            // Estado must hold the integer form the procedure expects.
            dbParams.Add("pEstado", courseEnrollmentStudent.Estado, DbType.Int32);


            try
            {
                _dapper.Execute("sp_upd_cursospormatriculaestudiante", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Method to delete a course enrollment student.
        /// </summary>
        /// <param name="courseEnrollmentStudent">Course Enrollment student object to delete.</param>
        /// <returns>True or false depending on whether the course enrollment student was deleted.</returns>
        public bool DeleteCourseEnrollmentStudent(CursoMatriculaEstudiante courseEnrollmentStudent)
        {
            // Delete is keyed by the pair of offering and student, not by Id. Every row matching
            // that pair is what the procedure receives to remove.
            var dbParams = new DynamicParameters();
            dbParams.Add("pidCursoPorMatricula", courseEnrollmentStudent.IdCursoPorMatricula, DbType.Int32);
            dbParams.Add("pidEstudiante", courseEnrollmentStudent.IdEstudiante, DbType.Int32);

            try
            {
                // True is returned even if no enrolment matched the pair, as long as the procedure
                // does not throw.
                _dapper.Execute("sp_del_cursospormatriculaestudiante", dbParams, commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }


    }
}
