/*
 * Lists all provinces through one parameterless stored procedure called with the IDapper helper.
 */
using System.Collections.Generic;
using System.Data;
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;

namespace WELLETOR.Api.DAL
{
    public class ProvinciaDal
    {
        private readonly IDapper _dapper;

        public ProvinciaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public List<Provincia>? GetProvinces()
        {
            // An empty parameter set is passed because the procedure takes no arguments.
            var dynamicParameters = new DynamicParameters();

            var result = _dapper.GetAll<Provincia>("sp_sel_provincias", dynamicParameters, commandType: CommandType.StoredProcedure);
            // A null from GetAll is returned as null, not as an empty list.
            if (result == null) return null;

            return result;
        }


    }
}
