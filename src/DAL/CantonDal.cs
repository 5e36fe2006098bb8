/*
 * Fetches the cantons of a province id with one stored procedure call on an injected IDapper,
 * keeping no state beyond that reference.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Read-only lookup of the cantons (cantones) that belong to a province.
    /// </summary>
    public class CantonDal
    {
        private readonly IDapper _dapper;

        public CantonDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// A null from GetAll is returned as null, so callers must allow for it as well as for an
        /// empty list.
        /// </summary>
        public List<Canton?> GetCantonesByProvince(int idProvince)
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pidProvincia", idProvince, DbType.Int32);
            var result = _dapper.GetAll<Canton>("sp_sel_cantonesByProvince", parameters, commandType: System.Data.CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }
    }
}
