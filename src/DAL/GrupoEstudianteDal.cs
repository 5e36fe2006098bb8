using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;
using System.Data;
using System;
using System.Collections.Generic;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for group membership, linking students to groups. Each call runs a stored
    /// procedure on "DefaultConnection".
    /// </summary>
    public class GrupoEstudianteDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dapper">An object that represent the dapper service interface</param>
        public GrupoEstudianteDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Gets the specified group student by id details.
        /// </summary>
        /// <param name="id">Represents the id of the grupoEstudiante assigned by Db.</param>
        /// <returns>Returns the grupo estudiante with the specified id or null.</returns>
        public GrupoEstudiante GetGroupStudentById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);

            // The id here is the membership row's own id, not a student or group id.
            var grupoEstudiante = _dapper.Get<GrupoEstudiante>("sp_sel_gruposestudiantesById",
                parameters,
                commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (grupoEstudiante == null)
            {
                return null;
            }

            return grupoEstudiante;
        }

        /// <summary>
        /// Gets the specified list of group student.
        /// </summary>
        /// <param name="idGrupo">Represents the id of the grupo assigned.</param>
        /// <returns>Returns the list with the specified grupo id</returns>
        public List<GrupoEstudiante> GetGroupStudentByGroup(int idGrupo)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidGrupo", idGrupo, DbType.Int32);

            // Returns the link rows for a group. Use GetStudentByGroup when full student records
            // are needed.
            var gruposEstudiantes = _dapper.GetAll<GrupoEstudiante>("sp_sel_gruposestudiantesByGroup",
                parameters,
                commandType: CommandType.StoredProcedure, "DefaultConnection");

            // Null is passed through unchanged from the service, so callers must handle both null
            // and an empty list.
            if (gruposEstudiantes == null)
            {
                return null;
            }

            return gruposEstudiantes;
        }

        /// <summary>
        /// Gets the specified list of student.
        /// </summary>
        /// <param name="idGrupo">Represents the id of the grupo assigned.</param>
        /// <returns>Returns the list with the specified grupo id</returns>
        public List<Estudiante> GetStudentByGroup(int idGrupo)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidGrupo", idGrupo, DbType.Int32);

            // A different procedure joins to student data and maps rows to Estudiante rather than
            // GrupoEstudiante.
            var estudiantes = _dapper.GetAll<Estudiante>("sp_sel_estudianteByGroup",
                parameters,
                commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (estudiantes == null)
            {
                return null;
            }

            return estudiantes;
        }



        /// <summary>
        /// Creates a GroupStudent
        /// </summary>
        /// <param name="grupoEstudiante">Represents a grupoEstudiante Model.</param>
        /// <returns>True it operation success.</returns>
        public bool InsertGroupStudent(GrupoEstudiante grupoEstudiante)
        {
            var parameters = new DynamicParameters();
            // A membership is the pair of group id and student id. Whether a duplicate pair is
            // rejected depends on the procedure.
            parameters.Add("pidGrupo", grupoEstudiante.IdGrupo, DbType.Int32);
            parameters.Add("pidEstudiante", grupoEstudiante.IdEstudiante, DbType.Int32);

            try
            {
                // True means no exception was thrown. The new membership id is not returned.
                _dapper.Execute("sp_ins_gruposestudiantes",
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
       /// update a GroupStudent
       /// </summary>
       /// <param name="grupoEstudiante">Represents a grupoEstudiante Model.</param>
       /// <returns>True if operation success.</returns>
        public bool UpdateGroupStudent(GrupoEstudiante grupoEstudiante)
        {
            var parameters = new DynamicParameters();
            // The id picks the membership row. Both group and student are overwritten, so one row
            // can be moved to another group or student.
            parameters.Add("pid", grupoEstudiante.Id, DbType.Int32);
            parameters.Add("pidGrupo", grupoEstudiante.IdGrupo, DbType.Int32);
            parameters.Add("pidEstudiante", grupoEstudiante.IdEstudiante, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_gruposestudiantes",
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
        /// delete a grupoEstudiante
        /// </summary>
        /// <param name="grupoEstudiante">Represents a grupoEstudiante Model.</param>
        /// <returns>True if operation success.</returns>
        public bool DeleteGroupStudent(GrupoEstudiante grupoEstudiante)
        {
            var parameters = new DynamicParameters();
            // Only the membership id is sent. The group and student records themselves are
            // addressed only by the procedure.
            parameters.Add("pid", grupoEstudiante.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_gruposestudiantes",
                  parameters,
                  commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception ex)
            {
                // Failures come back as a plain Exception with the original message and inner
                // exception.
                throw new Exception(ex.Message, ex.InnerException);
            }           
        }
    }
}
