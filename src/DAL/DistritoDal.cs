using System;
using System.Data;
using System.Collections.Generic;
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// All the methods of the Distrito table.
    /// </summary>
    public class DistritoDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// Create a new instance of DistritoDal
        /// </summary>
        /// <param name="dapper"></param>
        public DistritoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        #region Select methods
        /// <summary>
        /// Return all districts for a given canton.
        /// </summary>
        /// <param name="idCanton">The id of the canton.</param>
        /// <returns></returns>
        public List<Distrito>? GetDistrictsByCanton(int idCanton)
        {
            var dbPara = new DynamicParameters();
            // The canton id is sent under the procedure parameter name shown, which must match
            // what the procedure declares.
            dbPara.Add("pidCanton", idCanton, DbType.Int32);
            // Districts are read with the named connection setting, and a null result is passed on
            // to the caller unchanged.
            var listaDistritos = _dapper.GetAll<Distrito>("sp_sel_distritosByCanton", dbPara, commandType: CommandType.StoredProcedure, configName: "DefaultConnection");
            if (listaDistritos == null)
                return null;
            return listaDistritos;
        }
    #endregion
    }
}
