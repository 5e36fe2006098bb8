/*
 * Maps student reads and writes onto stored procedure calls made through the injected IDapper
 * wrapper. Every method builds a DynamicParameters set whose names must match the procedure's
 * parameters, sends it with CommandType.StoredProcedure, and returns what the wrapper gives back.
 * Read methods return one Estudiante or a list and pass a null result straight through. Write
 * methods return true once Execute completes and rethrow any failure as a new Exception. The only
 * state shared between calls is the wrapper itself.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class EstudianteDal
    {
        /// <summary>
        /// Set once in the constructor and used by every method, so the class keeps no per-call
        /// state of its own.
        /// </summary>
        private readonly IDapper _dapper;
        public EstudianteDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Looks up one student by primary key through sp_sel_estudiantesById. When the wrapper
        /// yields null, null is returned with the null-forgiving operator, so callers can receive
        /// null despite the non-nullable return type and must check for it.
        /// </summary>
        public Estudiante GetStudentById(int id)
        {
            DynamicParameters param = new DynamicParameters();
            // The name pId binds to the procedure's parameter of that name, and DbType.Int32 fixes
            // the type sent instead of leaving it to inference.
            param.Add("pId", id, dbType: DbType.Int32);

            var result = _dapper.Get<Estudiante>("sp_sel_estudiantesById", param, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null!;
            }

            return result;
        }

        /// <summary>
        /// Follows the same single-row pattern as GetStudentById but is keyed by the linked user
        /// id, through sp_sel_estudianteByUser.
        /// </summary>
        public Estudiante GetStudentByUser(int idUsuario)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("pidUsuario", idUsuario, dbType: DbType.Int32);

            var result = _dapper.Get<Estudiante>("sp_sel_estudianteByUser", param, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null!;
            }

            return result;
        }

        /// <summary>
        /// Returns every student row for an account id via GetAll. A null from the wrapper is
        /// passed on as null, while an empty list is returned unchanged, so callers should handle
        /// both when there are no matches.
        /// </summary>
        public List<Estudiante> GetStudentsByAccount(int idAccount)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("pIdCuenta", idAccount, dbType: DbType.Int32);

            var result = _dapper.GetAll<Estudiante>("sp_sel_estudiantesByAccount", param, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null!;
            }

            return result;

        }

        /// <summary>
        /// Uses the same list pattern as GetStudentsByAccount, keyed by organization id.
        /// </summary>
        public List<Estudiante> GetStudentsByOrganization(int idOrganizacion)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("pidOrganizacion", idOrganizacion, dbType: DbType.Int32);

            var result = _dapper.GetAll<Estudiante>("sp_sel_estudiantesByOrganization", param, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null!;
            }

            return result;
        }

        /// <summary>
        /// Maps rows to InformacionEstudiante rather than Estudiante, and calls sel_infoestudiante,
        /// which has no sp_ prefix; the name must stay exactly as the database declares it.
        /// </summary>
        public List<InformacionEstudiante> GetStudentInformation(int idEstudiante)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("pidEstudiante", idEstudiante, dbType: DbType.Int32);

            var result = _dapper.GetAll<InformacionEstudiante>("sel_infoestudiante", param, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null!;
            }

            return result;
        }

        /// <summary>
        /// Lists the students tied to one course-per-enrollment id, with the same null pass-through
        /// as the other list queries.
        /// </summary>
        public List<Estudiante> GetStudentsByCoursePerEnrollment(int idCursosPorMatricula)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("pidCursosPorMatricula", idCursosPorMatricula, dbType: DbType.Int32);

            var result = _dapper.GetAll<Estudiante>("sp_sel_estudianteByCoursePerEnrollment", param, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null!;
            }

            return result;
        }

        /// <summary>
        /// Inserts a student from the model's fields; Id and IdUsuario are not sent. The method
        /// returns true only after Execute completes, and throws otherwise, so it never returns
        /// false.
        /// </summary>
        public bool InsertStudent(Estudiante student)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("pidCuenta", student.IdCuenta, dbType: DbType.Int32);
            param.Add("pcedula", student.Cedula, dbType: DbType.String);
            param.Add("pnombre", student.Nombre, dbType: DbType.String);
            param.Add("papellido1", student.Apellido1, dbType: DbType.String);
            param.Add("papellido2", student.Apellido2, dbType: DbType.String);
            param.Add("pnacionalidad", student.Nacionalidad, dbType: DbType.String);
            // Sexo, Matriculado, Beca, Nivel, Grado, Acceso and Curricular go as Int32, while
            // Desertor, Congelado, Activo and the later flags go as Boolean; each DbType has to
            // agree with the procedure's parameter type.
            param.Add("psexo", student.Sexo, dbType: DbType.Int32);
            param.Add("pfechaNacimiento", student.FechaNacimiento, dbType: DbType.DateTime);
            param.Add("ptelefono", student.Telefono, dbType: DbType.String);
            param.Add("pemail", student.Email, dbType: DbType.String);
            param.Add("pidDistrito", student.IdDistrito, dbType: DbType.Int32);
            param.Add("pdireccion", student.Direccion, dbType: DbType.String);
            param.Add("pmatriculado", student.Matriculado, dbType: DbType.Int32);
            param.Add("pbeca", student.Beca, dbType: DbType.Int32);
            param.Add("ptipoBeca", student.TipoBeca, dbType: DbType.String);
            param.Add("pnivel", student.Nivel, dbType: DbType.Int32);
            param.Add("pgrado", student.Grado, dbType: DbType.Int32);
            param.Add("pseccion", student.Seccion, dbType: DbType.String);
            param.Add("pobservacion", student.Observacion, dbType: DbType.String);
            param.Add("pacceso", student.Acceso, dbType: DbType.Int32);
            param.Add("pcurricular", student.Curricular, dbType: DbType.Int32);
            param.Add("pdesertor", student.Desertor, dbType: DbType.Boolean);
            param.Add("pcongelado", student.Congelado, dbType: DbType.Boolean);
            param.Add("pactivo", student.Activo, dbType: DbType.Boolean);
            param.Add("pencargado", student.Encargado, dbType: DbType.String);
            // The parameter name, not the ContactoEnCasode property name, is what binds, so only
            // the string on the left has to match the procedure.
            param.Add("pcontactoEnCasoDe", student.ContactoEnCasode, dbType: DbType.String);
            param.Add("pidSede", student.IdSede, dbType: DbType.Int32);
            param.Add("pcarnet", student.Carnet, dbType: DbType.String);
            param.Add("pidProvincia", student.IdProvincia, dbType: DbType.Int32);
            param.Add("pIdCanton", student.IdCanton, dbType: DbType.Int32);
            param.Add("pIdOrganizacion", student.IdOrganizacion, dbType: DbType.Int32);
            // Edad is sent as Decimal, so a fractional age such as 15.5 reaches the procedure
            // unchanged.
            param.Add("pEdad", student.Edad, dbType: DbType.Decimal);
            param.Add("pEgresado", student.Egresado, dbType: DbType.Boolean);
            param.Add("pIndBolsaEmpleo", student.IndBolsaEmpleo, dbType: DbType.Boolean);
            // This name is matched against the procedure as spelled, independent of the
            // IndPasantia property it carries, so it must stay identical to the procedure's
            // declaration.
            param.Add("pIndPansatia", student.IndPasantia, dbType: DbType.Boolean);

            try
            {
                // On failure the catch builds a plain Exception with the caught message and the
                // caught exception's InnerException, so callers can catch only Exception, not the
                // provider's specific exception type.
                _dapper.Execute("sp_ins_estudiantes", param, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        /// <summary>
        /// Sends the same fields as InsertStudent plus pid, which selects the row to change, and
        /// pidUsuario, which InsertStudent does not send.
        /// </summary>
        public bool UpdateStudent(Estudiante student)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("pid", student.Id, dbType: DbType.Int32);
            param.Add("pidCuenta", student.IdCuenta, dbType: DbType.Int32);
            param.Add("pcedula", student.Cedula, dbType: DbType.String);
            param.Add("pnombre", student.Nombre, dbType: DbType.String);
            param.Add("papellido1", student.Apellido1, dbType: DbType.String);
            param.Add("papellido2", student.Apellido2, dbType: DbType.String);
            param.Add("pnacionalidad", student.Nacionalidad, dbType: DbType.String);
            param.Add("psexo", student.Sexo, dbType: DbType.Int32);
            param.Add("pfechaNacimiento", student.FechaNacimiento, dbType: DbType.DateTime);
            param.Add("ptelefono", student.Telefono, dbType: DbType.String);
            param.Add("pemail", student.Email, dbType: DbType.String);
            param.Add("pidDistrito", student.IdDistrito, dbType: DbType.Int32);
            param.Add("pdireccion", student.Direccion, dbType: DbType.String);
            param.Add("pmatriculado", student.Matriculado, dbType: DbType.Int32);
            param.Add("pbeca", student.Beca, dbType: DbType.Int32);
            param.Add("ptipoBeca", student.TipoBeca, dbType: DbType.String);
            param.Add("pnivel", student.Nivel, dbType: DbType.Int32);
            param.Add("pgrado", student.Grado, dbType: DbType.Int32);
            param.Add("pseccion", student.Seccion, dbType: DbType.String);
            param.Add("pobservacion", student.Observacion, dbType: DbType.String);
            param.Add("pacceso", student.Acceso, dbType: DbType.Int32);
            param.Add("pcurricular", student.Curricular, dbType: DbType.Int32);
            param.Add("pdesertor", student.Desertor, dbType: DbType.Boolean);
            param.Add("pcongelado", student.Congelado, dbType: DbType.Boolean);
            param.Add("pactivo", student.Activo, dbType: DbType.Boolean);
            // IdUsuario is passed here, so an update can set or change the student's linked user,
            // which GetStudentByUser then looks up.
            param.Add("pidUsuario", student.IdUsuario, dbType: DbType.Int32);
            param.Add("pencargado", student.Encargado, dbType: DbType.String);
            param.Add("pcontactoEnCasoDe", student.ContactoEnCasode, dbType: DbType.String);
            param.Add("pidSede", student.IdSede, dbType: DbType.Int32);
            param.Add("pcarnet", student.Carnet, dbType: DbType.String);
            param.Add("pidProvincia", student.IdProvincia, dbType: DbType.Int32);
            param.Add("pIdCanton", student.IdCanton, dbType: DbType.Int32);
            param.Add("pIdOrganizacion", student.IdOrganizacion, dbType: DbType.Int32);
            param.Add("pEgresado", student.Egresado, dbType: DbType.Boolean);
            param.Add("pIndBolsaEmpleo", student.IndBolsaEmpleo, dbType: DbType.Boolean);
            param.Add("pIndPansatia", student.IndPasantia, dbType: DbType.Boolean);
            param.Add("pEdad", student.Edad, dbType: DbType.Decimal);

            try
            {
                // Returns true once the call completes; whether any row matched pid is not
                // checked, so an unknown id still yields true unless the procedure raises an
                // error.
                _dapper.Execute("sp_upd_estudiantes", param, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows in the same way as InsertStudent, keeping the message and the caught
                // exception's InnerException.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Only student.Id is read, so an Estudiante with just Id set is enough to delete a row.
        /// </summary>
        public bool DeleteStudent(Estudiante student)
        {
            DynamicParameters param = new DynamicParameters();
            param.Add("pid", student.Id, dbType: DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_estudiantes", param, commandType: CommandType.StoredProcedure);
                // As in UpdateStudent, true only means Execute did not throw; a nonexistent id is
                // not reported.
                return true;
            }
            catch (Exception ex)
            {
                // Failures surface as a plain Exception carrying the caught message, matching the
                // other write methods.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }
}
