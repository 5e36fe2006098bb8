/*
 * Reads and writes the modules of an account through stored procedures called on the injected
 * IDapper, one call per method. Reads return a list for an account or a single module by Id.
 * Inserts and updates map every Modulo property onto a typed parameter, including six separate
 * periodo flags, while deletes send only the Id. Write methods return true once Execute finishes,
 * and any failure becomes a plain Exception carrying the original message and inner exception.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class ModuloDal
    {
        private readonly IDapper _dapper;

        public ModuloDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Obtenemos modulos de una cuenta
        /// </summary>
        /// <param name="idCuenta"></param>
        /// <returns></returns>
        public List<Modulo> GetModules(int idCuenta)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pidcuenta", idCuenta, DbType.Int32);
            // A null from GetAll is handed back unchanged, so callers should check for null before
            // iterating.
            var result = _dapper.GetAll<Modulo>("sp_sel_modulosByAccount", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Looks up one module by its Id and returns whatever Get yields, null included.
        /// </summary>
        public Modulo GetModuleById(int id)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<Modulo>("sp_sel_moduloById", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Insertamos un modulo
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public bool InsertModule(Modulo module)
        {

            var dbPara = new DynamicParameters();

            // The insert sends no Id, so the new row's key is not known here. The method does not
            // read that key back, so callers that need the Id must query for it afterwards.
            dbPara.Add("pidAtinencia", module.IdAtinencia, DbType.Int32);
            dbPara.Add("parea", module.Area, DbType.String);
            dbPara.Add("pnivel", module.Nivel, DbType.Int32);
            dbPara.Add("pcodigo", module.Codigo, DbType.String);
            dbPara.Add("pnombre", module.Nombre, DbType.String);
            dbPara.Add("pcreditos", module.Creditos, DbType.Int32);
            dbPara.Add("ptipo", module.Tipo, DbType.Int32);
            dbPara.Add("plecciones", module.Lecciones, DbType.Int32);
            dbPara.Add("pperiodos", module.Periodos, DbType.Int32);
            // There are six fixed flags, one per periodo. A seventh would need a new property, a
            // new parameter here and in UpdateModule, and a matching procedure parameter.
            dbPara.Add("pperiodo1", module.Periodo1, DbType.Boolean);
            dbPara.Add("pperiodo2", module.Periodo2, DbType.Boolean);
            dbPara.Add("pperiodo3", module.Periodo3, DbType.Boolean);
            dbPara.Add("pperiodo4", module.Periodo4, DbType.Boolean);
            dbPara.Add("pperiodo5", module.Periodo5, DbType.Boolean);
            dbPara.Add("pperiodo6", module.Periodo6, DbType.Boolean);
            dbPara.Add("pactivo", module.Activo, DbType.Boolean);
            dbPara.Add("pidCuenta", module.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_modulos", dbPara, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Actualizamos un modulo
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public bool UpdateModule(Modulo module)
        {

            var dbPara = new DynamicParameters();
            // Sends the same parameter set as InsertModule plus pid, so keep the two lists in step
            // when a Modulo field changes. Every field is sent, so unset properties go through as
            // their defaults.
            dbPara.Add("pid", module.Id, DbType.Int32);
            dbPara.Add("pidAtinencia", module.IdAtinencia, DbType.Int32);
            dbPara.Add("parea", module.Area, DbType.String);
            dbPara.Add("pnivel", module.Nivel, DbType.Int32);
            dbPara.Add("pcodigo", module.Codigo, DbType.String);
            dbPara.Add("pnombre", module.Nombre, DbType.String);
            dbPara.Add("pcreditos", module.Creditos, DbType.Int32);
            dbPara.Add("ptipo", module.Tipo, DbType.Int32);
            dbPara.Add("plecciones", module.Lecciones, DbType.Int32);
            dbPara.Add("pperiodos", module.Periodos, DbType.Int32);
            dbPara.Add("pperiodo1", module.Periodo1, DbType.Boolean);
            dbPara.Add("pperiodo2", module.Periodo2, DbType.Boolean);
            dbPara.Add("pperiodo3", module.Periodo3, DbType.Boolean);
            dbPara.Add("pperiodo4", module.Periodo4, DbType.Boolean);
            dbPara.Add("pperiodo5", module.Periodo5, DbType.Boolean);
            dbPara.Add("pperiodo6", module.Periodo6, DbType.Boolean);
            dbPara.Add("pactivo", module.Activo, DbType.Boolean);
            dbPara.Add("pidCuenta", module.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_modulos", dbPara, commandType: CommandType.StoredProcedure);
                // Returns true whenever Execute completes; it never returns false.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Eliminamos un modulo
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public bool DeleteModule(Modulo module)
        {

            var dbPara = new DynamicParameters();
            // Only Id is read from module; the rest of the object is ignored.
            dbPara.Add("pid", module.Id, DbType.Int32);
          
            try
            {
                _dapper.Execute("sp_del_modulos", dbPara, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                // The catch keeps the original message and inner exception but replaces the
                // exception type with Exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }

}
