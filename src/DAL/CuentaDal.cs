/*
 * Loads one account (Cuenta) by id by calling a single stored procedure through an injected
 * IDapper.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Data;
using System.Data.SqlClient;

namespace WELLETOR.Api.DAL
{
    public class CuentaDal
    {
        private readonly IDapper _dapper;

        public CuentaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Cuenta? GetAccount(int idCuenta) 
        {
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("pidcuenta", idCuenta, DbType.Int32);
            // The parameter is spelled "pidcuenta" here; a null from Get is returned as null for
            // the caller to handle.
            var result = _dapper.Get<Cuenta>("sp_sel_cuentaById", parameters, commandType: CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }
    }
}
