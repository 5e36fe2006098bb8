/*
 * Reads and writes the group nomenclature records of an account. Each method builds typed Dapper
 * parameters and calls one stored procedure through the injected IDapper. Lookups return one
 * record by Id or the list for an account. Inserts send Nombre, Nivel, Activo and IdCuenta,
 * updates add the Id, and deletes send only the Id. Write methods return true once Execute
 * finishes and wrap any failure in a plain Exception with the original message and inner
 * exception.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class NomeclaturaDeGrupoDal
    {
        private readonly IDapper _dapper;

        public NomeclaturaDeGrupoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Obtenemos una NomenclaturaDeGrupo por Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public NomenclaturaDeGrupo GetGroupNomenclatureById(int id)
        {
            var dbPara = new DynamicParameters();
            dbPara.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<NomenclaturaDeGrupo>("sp_sel_nomenclaturadegruposById", dbPara, commandType: CommandType.StoredProcedure);

            // A null from Get is passed straight back, so callers must check for null.
            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Obtenemos NomenclaturaDeGrupo de una cuenta
        /// </summary>
        /// <param name="idCuenta"></param>
        /// <returns></returns>
        public List<NomenclaturaDeGrupo> GetGroupNomenclatures(int idCuenta)
        {
            var dbPara = new DynamicParameters();
            // The account id is the only filter passed; no Nivel or Activo filter is sent.
            dbPara.Add("pidcuenta", idCuenta, DbType.Int32);

            var result = _dapper.GetAll<NomenclaturaDeGrupo>("sp_sel_nomenclaturadegrupos", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

        /// <summary>
        /// Insertamos un NomenclaturaDeGrupo
        /// </summary>
        /// <param name="groupNomenclature"></param>
        /// <returns></returns>
        public bool InsertGroupNomenclature(NomenclaturaDeGrupo groupNomenclature)
        {

            var dbPara = new DynamicParameters();
            // No Id is sent, and the new record's key is not read back, so callers that need it
            // must look the record up afterwards.
            dbPara.Add("pnombre", groupNomenclature.Nombre, DbType.String);
            dbPara.Add("pnivel", groupNomenclature.Nivel, DbType.Int32);
            dbPara.Add("pactivo", groupNomenclature.Activo, DbType.Boolean);
            dbPara.Add("pidCuenta", groupNomenclature.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_nomenclaturadegrupos", dbPara, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Actualizamos una NomenclaturaDeGrupo
        /// </summary>
        /// <param name="groupNomenclature"></param>
        /// <returns></returns>
        public bool UpdateGroupNomenclature(NomenclaturaDeGrupo groupNomenclature)
        {

            var dbPara = new DynamicParameters();
            // Id picks the record to change. All four other fields are sent, so callers must fill
            // them all or their defaults go through.
            dbPara.Add("pid", groupNomenclature.Id, DbType.Int32);
            dbPara.Add("pnombre", groupNomenclature.Nombre, DbType.String);
            dbPara.Add("pnivel", groupNomenclature.Nivel, DbType.Int32);
            dbPara.Add("pactivo", groupNomenclature.Activo, DbType.Boolean);
            dbPara.Add("pidCuenta", groupNomenclature.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_nomenclaturadegrupos", dbPara, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                // The original message and inner exception are kept, but the exception type
                // becomes plain Exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Eliminamos una NomenclaturaDeGrupo
        /// </summary>
        /// <param name="groupNomenclature"></param>
        /// <returns></returns>
        public bool DeleteGroupNomenclature(NomenclaturaDeGrupo groupNomenclature)
        {

            var dbPara = new DynamicParameters();
            // Only Id is read from groupNomenclature; its other properties are ignored.
            dbPara.Add("pid", groupNomenclature.Id, DbType.Int32);
         

            try
            {
                _dapper.Execute("sp_del_nomenclaturadegrupos", dbPara, commandType: CommandType.StoredProcedure);
                // True is the only value returned; a failure reaches the caller as an exception
                // instead.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }

}
