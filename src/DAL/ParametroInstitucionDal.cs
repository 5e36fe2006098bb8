/*
 * Reads and writes institution parameter records by calling stored procedures through the injected
 * IDapper helper. Each method builds a Dapper DynamicParameters set whose names must match the
 * procedure's declared parameters. It then calls Get for one row, GetAll for a list, or Execute
 * for insert, update and delete. The class holds no state besides the helper, so its methods can
 * be called in any order. The write methods either return true or throw; they never return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.DAL
{
    public class ParametroInstitucionDal
    {
        /// <summary>
        /// The shared query helper, set once by the constructor and used by every method.
        /// </summary>
        private readonly IDapper _dapper;

        /// <summary>
        /// The helper arrives by injection and is stored without a null check, so a null helper
        /// surfaces only when a method first calls it.
        /// </summary>
        public ParametroInstitucionDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Looks up one row by its own key, passed as "pid". A null from Get is handed back
        /// unchanged, so callers must check for null before reading the record.
        /// </summary>
        public ParametroDeLaInstitucion? GetInstitutionParameterById(int id)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<ParametroDeLaInstitucion>("sp_sel_parametrosdelainstitucionById", dynamicParameters, commandType: CommandType.StoredProcedure);
            if (result == null) return null;

            return result;

        }

        /// <summary>
        /// Returns the rows for one account, passed as "pidCuenta". A null from GetAll is also
        /// returned as null, so callers should handle both null and an empty list.
        /// </summary>
        public List<ParametroDeLaInstitucion>? GetInstitutionParameters(int idCuenta)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pidCuenta", idCuenta, DbType.Int32);

            var result = _dapper.GetAll<ParametroDeLaInstitucion>("sp_sel_parametrosdelainstitucion", dynamicParameters, commandType: CommandType.StoredProcedure);
            if (result == null) return null;

            return result;
        }

        /// <summary>
        /// Sends twelve arguments. Id and the five mail settings (server, user, port, password,
        /// address) are not sent, so in this class those mail fields are written only through
        /// UpdateInstitutionParameter.
        /// </summary>
        public bool InsertInstitutionParameter(ParametroDeLaInstitucion institutionParameter)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pidCuenta", institutionParameter.IdCuenta, DbType.Int32);
            dynamicParameters.Add("pregion", institutionParameter.Region, DbType.String);
            dynamicParameters.Add("pcircuito", institutionParameter.Circuito, DbType.String);
            dynamicParameters.Add("pnombreInstitucionCompleto", institutionParameter.NombreInstitucionCompleto, DbType.String);
            dynamicParameters.Add("pnombreInstitucionCorto", institutionParameter.NombreInstitucionCorto, DbType.String);
            dynamicParameters.Add("petiquetaTelefono", institutionParameter.EtiquetaTelefono, DbType.String);
            dynamicParameters.Add("ptelefonos", institutionParameter.Telefonos, DbType.String);
            dynamicParameters.Add("pnombreDirector", institutionParameter.NombreDirector, DbType.String);
            dynamicParameters.Add("pcedulaDirector", institutionParameter.CedulaDirector, DbType.String);
            dynamicParameters.Add("pnombreSupervisor", institutionParameter.NombreSupervisor, DbType.String);
            // The argument name is spelled "plogoMEP" with capitals, while the property is
            // LogoMep; the string must keep the procedure's spelling.
            dynamicParameters.Add("plogoMEP", institutionParameter.LogoMep, DbType.String);
            dynamicParameters.Add("plogoInstitucion", institutionParameter.LogoInstitucion, DbType.String);
     

            try
            {
                // Execute's return value is not read, so true means only that no exception was
                // thrown, not that a row was stored.
                _dapper.Execute("sp_ins_parametrosdelainstitucion", dynamicParameters, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {

                // Wraps the failure in a plain Exception that keeps the caught message. The caught
                // exception's own inner exception becomes the new inner, so the caught exception
                // itself and its specific type are not carried to the caller.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Sends eighteen arguments: "pid" selects the row, and the other seventeen carry its
        /// values, including the mail settings left out of the insert. Fields left null on the
        /// passed record are sent as they are.
        /// </summary>
        public bool UpdateInstitutionParameter(ParametroDeLaInstitucion institutionParameter)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pid", institutionParameter.Id, DbType.Int32);
            dynamicParameters.Add("pidCuenta", institutionParameter.IdCuenta, DbType.Int32);
            dynamicParameters.Add("pregion", institutionParameter.Region, DbType.String);
            dynamicParameters.Add("pcircuito", institutionParameter.Circuito, DbType.String);
            dynamicParameters.Add("pnombreInstitucionCompleto", institutionParameter.NombreInstitucionCompleto, DbType.String);
            dynamicParameters.Add("pnombreInstitucionCorto", institutionParameter.NombreInstitucionCorto, DbType.String);
            dynamicParameters.Add("petiquetaTelefono", institutionParameter.EtiquetaTelefono, DbType.String);
            dynamicParameters.Add("ptelefonos", institutionParameter.Telefonos, DbType.String);
            dynamicParameters.Add("pnombreDirector", institutionParameter.NombreDirector, DbType.String);
            dynamicParameters.Add("pcedulaDirector", institutionParameter.CedulaDirector, DbType.String);
            dynamicParameters.Add("pnombreSupervisor", institutionParameter.NombreSupervisor, DbType.String);
            dynamicParameters.Add("plogoMEP", institutionParameter.LogoMep, DbType.String);
            dynamicParameters.Add("plogoInstitucion", institutionParameter.LogoInstitucion, DbType.String);
            dynamicParameters.Add("pservercorreos", institutionParameter.ServerCorreos, DbType.String);
            dynamicParameters.Add("pusuariocorreo", institutionParameter.UsuarioCorreo, DbType.String);
            // The mail port is bound as DbType.String, so the procedure receives it as text, for
            // example "587" rather than 587.
            dynamicParameters.Add("ppuertocorreo", institutionParameter.PuertoCorreo, DbType.String);
            dynamicParameters.Add("pcontrasenacorreo", institutionParameter.ContrasenaCorreo, DbType.String);
            dynamicParameters.Add("pcorreo", institutionParameter.Correo, DbType.String);            

            try
            {
                _dapper.Execute("sp_upd_parametrosdelainstitucion", dynamicParameters, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {

                // Same wrapping as the insert path: the message is kept, and the caught
                // exception's inner exception becomes the new inner.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Only Id is read from the passed record, as "pid", so the other fields may be left empty.
        /// </summary>
        public bool DeleteInstitutionParameter(ParametroDeLaInstitucion institutionParameter)
        {
            var dynamicParameters = new DynamicParameters();
            dynamicParameters.Add("pid", institutionParameter.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_parametrosdelainstitucion", dynamicParameters, commandType: CommandType.StoredProcedure);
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
