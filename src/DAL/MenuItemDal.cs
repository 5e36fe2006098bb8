/*
 * Loads every menu item with one stored procedure call through the injected IDapper. It passes an
 * empty parameter set and returns the list, or null, just as GetAll yields it.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class MenuItemDal
    {
        private readonly IDapper _dapper;

        public MenuItemDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Obtenemos todos los Menuitem
        /// </summary>
        /// <returns></returns>
        public List<MenuItem> GetMenuItems()
        {
            var dbPara = new DynamicParameters();
               
            var result = _dapper.GetAll<MenuItem>("sp_sel_menuitems", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
                return null;

            return result;
        }

    }

}
