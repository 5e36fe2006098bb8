using System;
using System.Collections.Generic;
using System.Data;
using Dapper;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    ///  All the methods of the CoursePerEnrollment table.
    /// </summary>
    public class CursoPorMatriculaDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        ///  Create an new instance of the CoursePerEnrollmentDal class
        /// </summary>
        /// <param name="dapper"></param>
        public CursoPorMatriculaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        #region Select methods
        /// <summary>
        /// Return a exist CoursePerEncrollment searching by id number
        /// </summary>
        /// <param name="id"> Primary key to find </param>
        /// <returns> A CoursePerEncrollment object </returns>
        public CursosPorMatricula? GetCoursePerEnrollmentById(int id)
        {
            var dbPara = new DynamicParameters();
            // The procedure parameter is "pid", not the column name. Renaming it on either side
            // breaks the lookup.
            dbPara.Add("pid", id, DbType.Int32);
            var coursePerEnrollment = _dapper.Get<CursosPorMatricula>("sp_sel_cursospormatriculaById", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            // Null means no row was found. The null check returns the same value it tests.
            if (coursePerEnrollment == null)
                return null;
            return coursePerEnrollment;
        }

        /// <summary>
        /// Return a exist CoursePerEncrollment searching by all foreign keys
        /// </summary>
        /// <param name="pidMatricula"> Enrollment foreign key to find </param>
        /// <param name="pidCurso"> Course foreign key to find </param>
        /// <param name="pidHorario"> Schedule foreign key to find </param>
        /// <param name="pidProfesor"> Teacher foreign key to find </param>
        /// <returns> A CoursePerEncrollment object </returns>
        public CursosPorMatricula? GetCoursePerEnrollmentByAll(int pidMatricula, int pidCurso, int pidHorario, int pidProfesor)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidMatricula", pidMatricula, DbType.Int32);
            dbPara.Add("pidCurso", pidCurso, DbType.Int32);
            dbPara.Add("pidHorario", pidHorario, DbType.Int32);
            dbPara.Add("pidProfesor", pidProfesor, DbType.Int32);
            // A match needs all four keys, so a row differing in any one of them is not returned.
            var coursePerEnrollment = _dapper.Get<CursosPorMatricula>("sp_sel_cursospormatriculaByAll", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (coursePerEnrollment == null)
                return null;
            return coursePerEnrollment;
        }

        /// <summary>
        /// Return a exist CoursePerEncrollment searching by enrollment, schedule and teacher
        /// </summary>
        /// <param name="pidMatricula"> Enrollment foreign key to find </param>
        /// <param name="pidHorario"> Schedule foreign key to find </param>
        /// <param name="pidProfesor"> Teacher foreign key to find </param>
        /// <returns> A CoursePerEncrollment object </returns>
        public CursosPorMatricula? GetCoursePerEnrollmentByTeacher(int pidMatricula, int pidHorario, int pidProfesor)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidMatricula", pidMatricula, DbType.Int32);
            dbPara.Add("pidHorario", pidHorario, DbType.Int32);
            dbPara.Add("pidProfesor", pidProfesor, DbType.Int32);
            // The course is not part of this match. Any course the teacher gives at this schedule
            // in this enrollment is returned.
            var coursePerEnrollment = _dapper.Get<CursosPorMatricula>("sp_sel_cursospormatriculaByTeacher", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (coursePerEnrollment == null)
                return null;
            return coursePerEnrollment;
        }

        /// <summary>
        /// Return a exist CoursePerEncrollment searching by foreign key of Matricula
        /// </summary>
        /// <param name="idMatricula"> Foreign key to find  </param>
        /// <returns> A list of CoursePerEncrollment objects </returns>
        public List<CursosPorMatricula>? GetCoursePerEnrollmentByEnrollment(int idMatricula)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidMatricula", idMatricula, DbType.Int32);
            // An enrollment with no entries produces whatever the wrapper returns for zero rows,
            // which is not always null.
            var listCoursePerEnrollment = _dapper.GetAll<CursosPorMatricula>("sp_sel_cursospormatriculaByEnrollment", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (listCoursePerEnrollment == null)
                return null;
            return listCoursePerEnrollment;
        }

        /// <summary>
        /// Return a course per enrollment with course details searching by CursosPorMatriculaId
        /// </summary>
        /// <param name="id">Primary key to find</param>
        /// <returns>A CoursePerEncrollment object with course details</returns>
        public CursoPorMatriculaInfo? GetCoursePerEnrollmentInfo(int id)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidCursosPorMatricula", id, DbType.Int32);
            // The parameter name differs from the plain by-id lookup even though both take the
            // same key.
            var coursePerEnrollmentInfo = _dapper.Get<CursoPorMatriculaInfo>("sp_sel_coursePerEnrollmentInfo", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (coursePerEnrollmentInfo == null)
                return null;
            return coursePerEnrollmentInfo;
        }

        /// <summary>
        /// Return a list of courses per enrollment searching by student ID
        /// </summary>
        /// <param name="idEstudiante"> Student key to find </param>
        /// <returns> A list of CoursePerEncrollment objects </returns>
        public List<CursoPorMatriculaInfo>? GetCoursePerEnrollmentInfoByStudent(int idEstudiante)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidEstudiante", idEstudiante, DbType.Int32);
            // The date is taken from the server clock at call time, with the time part set to
            // midnight, so results depend on the server's local date.
            dbPara.Add("pcurrentDate", DateTime.Today, DbType.DateTime);
            var listCoursePerEnrollmentInfo = _dapper.GetAll<CursoPorMatriculaInfo>("sp_sel_coursePerEnrollmentInfoByStudent", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (listCoursePerEnrollmentInfo == null)
                return null;
            return listCoursePerEnrollmentInfo;
        }

        public List<CursoPorMatriculaInfo>? GetCoursePerEnrollmentInfoByDate(DateTime currentDate)
        {
            var dbPara = new DynamicParameters();
            // The caller supplies the reference date here, unlike the by-student query, which
            // always uses today.
            dbPara.Add("pcurrentDate", currentDate, DbType.DateTime);
            var listCoursePerEnrollmentInfo = _dapper.GetAll<CursoPorMatriculaInfo>("sp_sel_coursePerEnrollmentInfoByDate", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (listCoursePerEnrollmentInfo == null)
                return null;
            return listCoursePerEnrollmentInfo;
        }
        
        /// <summary>
        /// Return a list of courses per enrollment searching by date and student
        /// </summary>
        /// <param name="currentDate">Actual date</param>
        /// <param name="idEstudiante">Student key to find</param>
        /// <returns>A list of CoursePerEncrollment objects with course details</returns>
        public List<CursoPorMatriculaInfo>? GetCoursePerEnrollmentInfoForEnrollment(DateTime currentDate, int idEstudiante)
        {
            var dbPara = new DynamicParameters();
            // The date and student id are both passed to the procedure, which decides how they
            // filter the rows.
            dbPara.Add("pcurrentDate", currentDate, DbType.DateTime);
            dbPara.Add("pIdEstudiante", idEstudiante, DbType.Int32);
            var listCoursePerEnrollmentInfo = _dapper.GetAll<CursoPorMatriculaInfo>("sp_sel_coursePerEnrollmentInfoForEnrollment", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (listCoursePerEnrollmentInfo == null)
                return null;
            return listCoursePerEnrollmentInfo;
        }

        #endregion

        #region Actions
        /// <summary>
        /// Insert a curso per enrollment
        /// </summary>
        /// <param name="coursePerEnrollment"> The object to insert </param>
        public int InsertCoursePerEnrollment(CursosPorMatricula coursePerEnrollment)
        {
            // Both lookups run before any parameter is built, so a duplicate is rejected without
            // calling the insert procedure. The check on all four keys comes first: an entry that
            // matches both lookups returns 2, not 3.
            var existingCoursesPerEnrollment = GetCoursePerEnrollmentByAll(coursePerEnrollment.IdMatricula, coursePerEnrollment.IdCurso, coursePerEnrollment.IdHorario, coursePerEnrollment.IdProfesor);
            // This lookup leaves out the course, so the same teacher and schedule in the same
            // enrollment counts as a clash even when the course differs.
            var existingProfessorLecture = GetCoursePerEnrollmentByTeacher(coursePerEnrollment.IdMatricula, coursePerEnrollment.IdHorario, coursePerEnrollment.IdProfesor);
            var dbPara = new DynamicParameters();
            // Result codes: 1 means inserted, 2 means the same enrollment, course, schedule and
            // teacher already exist, and 3 means the teacher already has this schedule in the
            // enrollment. Callers have to tell these apart, since none of them throws.
            if (existingCoursesPerEnrollment == null){
                if (existingProfessorLecture == null){
                        // Parameter names must match the names the stored procedure declares. The
                        // order they are added in does not matter to Dapper.
                        dbPara.Add("pidCurso", coursePerEnrollment.IdCurso, DbType.Int32);
                        dbPara.Add("pidMatricula", coursePerEnrollment.IdMatricula, DbType.Int32);
                        dbPara.Add("pidHorario", coursePerEnrollment.IdHorario, DbType.Int32);
                        dbPara.Add("pidProfesor", coursePerEnrollment.IdProfesor, DbType.Int32);
                        // Group and both quota values are passed through as given. Nothing here
                        // checks that the minimum is not above the maximum.
                        dbPara.Add("pidGrupo", coursePerEnrollment.IdGrupo, DbType.Int32);
                        dbPara.Add("pcupoMinimo", coursePerEnrollment.CupoMinimo, DbType.Int32);
                        dbPara.Add("pcupoMaximo", coursePerEnrollment.CupoMaximo, DbType.Int32);
                        dbPara.Add("pcantidadAusenciasPermitidas", coursePerEnrollment.CantidadAusenciasPermitidas, DbType.Int32);
                        try
                        {
                            _dapper.Execute("sp_ins_cursospormatricula", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
                            // Returns 1 once the procedure runs without throwing. The affected row
                            // count is not read.
                            return 1;
                        }
                        catch (Exception ex)
                        {
                            // The new exception keeps the message and the inner exception of the
                            // database error, but not its type or stack trace. Callers catching a
                            // specific provider exception will only see Exception.
                            throw new Exception(ex.Message, ex.InnerException);
                        }
                }
                else
                {
                    return 3;
                }
            }
            else
            {
                // Reached whenever a row with the same four keys exists, whatever its id.
                return 2;
            }
        }

        /// <summary>
        /// Update a CoursePerEnrollment
        /// </summary>
        /// <param name="coursePerEnrollment">The object to update</param>
        public int UpdateCoursePerEnrollment(CursosPorMatricula coursePerEnrollment)
        {
            // The same two checks as on insert run against the new values. Another row that already
            // holds those four keys returns 2; the row being updated is not a clash with itself.
            var existingCoursesPerEnrollment = GetCoursePerEnrollmentByAll(coursePerEnrollment.IdMatricula, coursePerEnrollment.IdCurso, coursePerEnrollment.IdHorario, coursePerEnrollment.IdProfesor);
            var existingProfessorLecture = GetCoursePerEnrollmentByTeacher(coursePerEnrollment.IdMatricula, coursePerEnrollment.IdHorario, coursePerEnrollment.IdProfesor);
            var dbPara = new DynamicParameters();
            // Returns 1 when updated, 2 when the four keys already exist, and 3 when the teacher
            // already has this schedule in the enrollment.
            if (existingCoursesPerEnrollment == null || existingCoursesPerEnrollment.IdCursosPorMatricula == coursePerEnrollment.IdCursosPorMatricula){
                if (existingProfessorLecture == null || existingProfessorLecture.IdCursosPorMatricula == coursePerEnrollment.IdCursosPorMatricula){
                        // The id picks the row to change. The other values replace its columns.
                        dbPara.Add("pidCursosPorMatricula", coursePerEnrollment.IdCursosPorMatricula, DbType.Int32);
                        dbPara.Add("pidCurso", coursePerEnrollment.IdCurso, DbType.Int32);
                        dbPara.Add("pidMatricula", coursePerEnrollment.IdMatricula, DbType.Int32);
                        dbPara.Add("pidHorario", coursePerEnrollment.IdHorario, DbType.Int32);
                        dbPara.Add("pidProfesor", coursePerEnrollment.IdProfesor, DbType.Int32);
                        dbPara.Add("pidGrupo", coursePerEnrollment.IdGrupo, DbType.Int32);
                        dbPara.Add("pcupoMinimo", coursePerEnrollment.CupoMinimo, DbType.Int32);
                        dbPara.Add("pcupoMaximo", coursePerEnrollment.CupoMaximo, DbType.Int32);
                        dbPara.Add("pcantidadAusenciasPermitidas", coursePerEnrollment.CantidadAusenciasPermitidas, DbType.Int32);
                        try
                        {
                            _dapper.Execute("sp_upd_cursospormatricula", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
                            return 1;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex.Message, ex.InnerException);
                        }
                }
                else
                {
                    return 3;
                }
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// Delete a Curso per enrollment
        /// </summary>
        /// <param name="coursePerEnrollment"> The object to delete </param>
        public bool DeleteCoursePerEnrollment(CursosPorMatricula coursePerEnrollment)
        {
            // Only the id is read from the object, so a caller may pass an instance with just that
            // set.
            var dbPara = new DynamicParameters();
            dbPara.Add("pidCursosPorMatricula", coursePerEnrollment.IdCursosPorMatricula, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_cursospormatricula", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
                // Returns true whenever no exception occurs, including when no row had that id.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        #endregion
    }
}
