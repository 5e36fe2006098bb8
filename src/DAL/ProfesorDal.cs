/*
 * Reads and writes teacher records by calling stored procedures through the injected IDapper
 * helper. Get fetches one teacher and GetAll fetches every teacher of an account. Execute runs
 * insert, update and delete, each with a DynamicParameters set built from a Profesor. Argument
 * names vary between procedures ("pId", "pid", "p_id", and "p_" prefixes mixed with "pidProvincia"
 * and "pidCanton"), so each string must match its own procedure exactly. The class holds only the
 * helper, and its write methods either return true or throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.DAL
{
    public class ProfesorDal
    {
        /// <summary>
        /// The shared query helper, set once by the constructor and used by every method.
        /// </summary>
        private readonly IDapper _dapper;

        public ProfesorDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// The key is passed as "pId" with a capital I, unlike "pid" in DeleteTeacher. A null from
        /// Get is returned unchanged, so callers must check for null.
        /// </summary>
        public Profesor? GetTeacherById(int id)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pId", id, DbType.Int32);

            var result = _dapper.Get<Profesor>("sp_sel_profesoresById", dynamicParameters, commandType: CommandType.StoredProcedure);
            if (result == null) return null;

            return result;

        }

        /// <summary>
        /// Lists the teachers of one account via "pidCuenta". A null from GetAll comes back as
        /// null, so callers should handle both null and an empty list.
        /// </summary>
        public List<Profesor>? GetTeachersByAccount(int idAccount)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pidCuenta", idAccount, DbType.Int32);

            var result = _dapper.GetAll<Profesor>("sp_sel_profesoresByAccount", dynamicParameters, commandType: CommandType.StoredProcedure);
            if (result == null) return null;

            return result;
        }

        /// <summary>
        /// Sends nineteen arguments and no Id. Seventeen use the "p_" prefix, but province and
        /// canton go as "pidProvincia" and "pidCanton" without the underscore.
        /// </summary>
        public bool InsertTeacher(Profesor teacher)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("p_idCuenta", teacher.IdCuenta, DbType.Int32);
            dynamicParameters.Add("p_idDepartamento", teacher.IdDepartamento, DbType.Int32);
            dynamicParameters.Add("p_nombre", teacher.Nombre, DbType.String);
            dynamicParameters.Add("p_apellidos", teacher.Apellidos, DbType.String);
            dynamicParameters.Add("p_correo", teacher.Correo, DbType.String);
            dynamicParameters.Add("p_telefono", teacher.Telefono, DbType.String);
            dynamicParameters.Add("p_direccion", teacher.Direccion, DbType.String);
            dynamicParameters.Add("p_idDistrito", teacher.IdDistrito, DbType.Int32);
            dynamicParameters.Add("p_observacion", teacher.Observacion, DbType.String);
            // The property names use lower-case inner words (Leccionescurricularespropiedad),
            // while the argument names are camel-cased; only the argument strings must match the
            // procedure.
            dynamicParameters.Add("p_leccionesCurricularesPropiedad", teacher.Leccionescurricularespropiedad, DbType.Int32);
            dynamicParameters.Add("p_leccionesCurricularesInterino", teacher.Leccionescurricularesinterino, DbType.Int32);
            dynamicParameters.Add("p_leccionesNoCurriculares", teacher.Leccionesnocurriculares, DbType.Int32);
            dynamicParameters.Add("p_fechaNombramiento", teacher.FechaNombramiento, DbType.DateTime);
            dynamicParameters.Add("p_categoria", teacher.Categoria, DbType.String);
            // TiempoServicio is bound as DbType.DateTime, the same as FechaNombramiento, so the
            // procedure receives it as a date value.
            dynamicParameters.Add("p_tiempoServicio", teacher.TiempoServicio, DbType.DateTime);
            dynamicParameters.Add("p_activo", teacher.Activo, DbType.Boolean);
            dynamicParameters.Add("p_idUsuario", teacher.IdUsuario, DbType.Int32);
            dynamicParameters.Add("pidProvincia", teacher.IdProvincia, DbType.Int32);
            dynamicParameters.Add("pidCanton", teacher.IdCanton, DbType.Int32);

            try
            {
                // Execute's return value is not read, so true means only that no exception was
                // thrown.
                _dapper.Execute("sp_ins_profesores", dynamicParameters, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {

                // Wraps the failure in a plain Exception with the caught message. The caught
                // exception's inner exception becomes the new inner, so the original exception
                // type is not carried to the caller.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Sends the same nineteen arguments as InsertTeacher plus "p_id" first, twenty in all, to
        /// select the row to change.
        /// </summary>
        public bool UpdateTeacher(Profesor teacher)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("p_id", teacher.Id, DbType.Int32);
            dynamicParameters.Add("p_idCuenta", teacher.IdCuenta, DbType.Int32);
            dynamicParameters.Add("p_idDepartamento", teacher.IdDepartamento, DbType.Int32);
            dynamicParameters.Add("p_nombre", teacher.Nombre, DbType.String);
            dynamicParameters.Add("p_apellidos", teacher.Apellidos, DbType.String);
            dynamicParameters.Add("p_correo", teacher.Correo, DbType.String);
            dynamicParameters.Add("p_telefono", teacher.Telefono, DbType.String);
            dynamicParameters.Add("p_direccion", teacher.Direccion, DbType.String);
            dynamicParameters.Add("p_idDistrito", teacher.IdDistrito, DbType.Int32);
            dynamicParameters.Add("p_observacion", teacher.Observacion, DbType.String);
            dynamicParameters.Add("p_leccionesCurricularesPropiedad", teacher.Leccionescurricularespropiedad, DbType.Int32);
            dynamicParameters.Add("p_leccionesCurricularesInterino", teacher.Leccionescurricularesinterino, DbType.Int32);
            dynamicParameters.Add("p_leccionesNoCurriculares", teacher.Leccionesnocurriculares, DbType.Int32);
            dynamicParameters.Add("p_fechaNombramiento", teacher.FechaNombramiento, DbType.DateTime);
            dynamicParameters.Add("p_categoria", teacher.Categoria, DbType.String);
            dynamicParameters.Add("p_tiempoServicio", teacher.TiempoServicio, DbType.DateTime);
            dynamicParameters.Add("p_activo", teacher.Activo, DbType.Boolean);
            dynamicParameters.Add("p_idUsuario", teacher.IdUsuario, DbType.Int32);
            dynamicParameters.Add("pidProvincia", teacher.IdProvincia, DbType.Int32);
            dynamicParameters.Add("pidCanton", teacher.IdCanton, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_profesores", dynamicParameters, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {

                // Same wrapping as the insert path.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Only Id is read from the record, sent as "pid" rather than the "p_id" used by
        /// UpdateTeacher; each spelling must stay as its procedure expects.
        /// </summary>
        public bool DeleteTeacher(Profesor teacher)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pid", teacher.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_profesores", dynamicParameters, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {

                // Same wrapping as the insert and update paths.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }


    }
}
