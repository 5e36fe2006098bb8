/*
 * Links menu items to roles. It lists the links for one role, adds a link and removes one, each
 * with a single stored procedure call through the injected IDapper. Inserts always send
 * plecturaEscritura as 1 whatever the object holds, and deletes use only the link's own Id. Write
 * methods return true once the call finishes and turn any failure into a plain Exception with the
 * original message and inner exception.
 */
using Dapper;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace WELLETOR.Api.DAL
{
    public class MenuItemPorRolDal
    {
        private readonly IDapper _dapper;

        public MenuItemPorRolDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Obtenemos los MenuitemsPorRol de un rol
        /// </summary>
        /// <param name="idRole"></param>
        /// <returns></returns>
        public List<MenuItemPorrol> GetMenuItemPerRoleByRole(int idRole)
        {
   
            var dbPara = new DynamicParameters();
            dbPara.Add("pidRol", idRole, DbType.Int32);

            var result = _dapper.GetAll<MenuItemPorrol>("sp_sel_menuitemsporrolByRol", dbPara, commandType: CommandType.StoredProcedure);

            // A null from GetAll is handed back unchanged, so callers should check for null before
            // iterating.
            if (result == null)
                return null;

            return result;
        }
        
        /// <summary>
        /// Insertamos un menuitemPorRole
        /// </summary>
        /// <param name="menuItemPerRole"></param>
        /// <returns></returns>
        public bool InsertMenuItemPerRole(MenuItemPorrol menuItemPerRole)
        {

            var dbPara = new DynamicParameters();
            dbPara.Add("pidRol", menuItemPerRole.IdRol, DbType.Int32);
            dbPara.Add("pidMenuItem", menuItemPerRole.IdMenuItem, DbType.Int32);
            // Fixed at 1 rather than read from menuItemPerRole, so every inserted link gets the
            // same value.
            dbPara.Add("plecturaEscritura", 1, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_menuitemsporrol", dbPara, commandType: CommandType.StoredProcedure);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
        
        /// <summary>
        /// Eliminamos un menuitemPorRole
        /// </summary>
        /// <param name="menuItemPerRole"></param>
        /// <returns></returns>
        public bool DeleteMenuItemPerRole(MenuItemPorrol menuItemPerRole)
        {

            var dbPara = new DynamicParameters();
            // Deletes by the link's own Id, not by the IdRol and IdMenuItem pair. A caller holding
            // only the pair must first find the Id, for example through GetMenuItemPerRoleByRole.
            dbPara.Add("pid", menuItemPerRole.Id, DbType.Int32);
          

            try
            {
                _dapper.Execute("sp_del_menuitemsporrol", dbPara, commandType: CommandType.StoredProcedure);
                // Returns true whenever Execute completes; it never returns false, and failures
                // surface as exceptions.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }

}
