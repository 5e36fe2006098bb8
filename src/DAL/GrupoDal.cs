using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;
using System.Data;
using System;
using System.Collections.Generic;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for student groups, which belong to an account. Each call runs a stored
    /// procedure on "DefaultConnection".
    /// </summary>
    public class GrupoDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dapper">An object that represent the dapper service interface</param>
        public GrupoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Gets the specified group id details.
        /// </summary>
        /// <param name="id">Represents the id of the Grupo assigned by Db.</param>
        /// <returns>Returns the Grupo with the specified id or null.</returns>
        public Grupo GetGroupById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);

            // A missing group gives null, which callers must handle.
            var grupo = _dapper.Get<Grupo>("sp_sel_gruposById",
                parameters,
                commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (grupo == null)
            {
                return null;
            }

            return grupo;
        }

        /// <summary>
        /// Gets the specified list of groups.
        /// </summary>
        /// <param name="idAccount">Represents the id of the account assigned.</param>
        /// <returns>Returns the list with the specified account id</returns>
        public List<Grupo> GetGroups(int idAccount)
        {
            var parameters = new DynamicParameters();
            // Groups are filtered by account id, so only groups of that account are listed.
            parameters.Add("pidCuenta", idAccount, DbType.Int32);

            // The list comes straight from the procedure's result set. An account with no groups
            // may give an empty list, and the null branch passes through whatever the service
            // returns.
            var groups = _dapper.GetAll<Grupo>("sp_sel_grupos",
                parameters,
                commandType: CommandType.StoredProcedure, "DefaultConnection");

            if (groups == null)
            {
                return null;
            }

            return groups;
        }

        /// <summary>
        /// Creates a Grupo
        /// </summary>
        /// <param name="group">Represents a Grupo Model.</param>
        /// <returns>True it operation success.</returns>
        public bool InsertGroup(Grupo group)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pnombre", group.Nombre, DbType.String);
            // The account id decides which account owns the new group. A wrong value places the
            // group under another account.
            parameters.Add("pidCuenta", group.IdCuenta, DbType.Int32);

            try
            {

                _dapper.Execute("sp_ins_grupos",
                    parameters,
                    commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception ex)
            {
                // The original exception type is not kept. Only its message and inner exception
                // reach the caller.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

       /// <summary>
       /// update a group
       /// </summary>
       /// <param name="group">Represents a Grupo Model.</param>
       /// <returns>True if operation success.</returns>
        public bool UpdateGroup(Grupo group)
        {
            var parameters = new DynamicParameters();
            // The id picks the row. The name and account are both overwritten, so the account id
            // can move a group to another account.
            parameters.Add("pid", group.Id, DbType.Int32);
            parameters.Add("pnombre", group.Nombre, DbType.String);
            parameters.Add("pidCuenta", group.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_grupos",
                   parameters,
                   commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// delete a group
        /// </summary>
        /// <param name="group">Represents a Grupo Model.</param>
        /// <returns>True if operation success.</returns>
        public bool DeleteGroup(Grupo group)
        {
            var parameters = new DynamicParameters();
            // Only the id is used. What happens to the group's student memberships depends on the
            // procedure.
            parameters.Add("pid", group.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_grupos",
                  parameters,
                  commandType: CommandType.StoredProcedure, "DefaultConnection");

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }           
        }
    }
}
