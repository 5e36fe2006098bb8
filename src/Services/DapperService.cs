/*
 * Implements IDapper over MySQL with Dapper. Each method builds a MySqlConnection from the named
 * connection string and disposes it through a using declaration before returning. Get keeps the
 * first row or the default value, GetAll buffers every row, and Execute returns the affected-row
 * count. Insert opens the connection, runs its query inside a transaction and commits before
 * returning, and Update delegates to Insert.
 */
using Dapper;
using MySql.Data.MySqlClient;
using System.Data;
using System.Data.Common;

namespace WELLETOR.Api.Services
{
    /// <summary>
    /// IDapper over MySql.Data: every call opens its own connection from the named connection string.
    /// </summary>
    public class DapperService : IDapper
    {
        private readonly IConfiguration _config;

        public DapperService(IConfiguration config)
        {
            _config = config;
        }

        /// <summary>
        /// configName defaults to DefaultConnection, the name Program's configuration and the DAL
        /// calls rely on.
        /// </summary>
        public DbConnection GetDbconnection(string configName = "DefaultConnection")
        {
            return new MySqlConnection(_config.GetConnectionString(configName));
        }

        public T Get<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection")
        {
            using DbConnection db = GetDbconnection(configName);
            // Dapper opens the closed connection for the query and closes it afterwards, so no
            // Open call is needed here. FirstOrDefault gives null for a class type when no row
            // comes back.
            return db.Query<T>(sp, parms, commandType: commandType).FirstOrDefault();
        }

        public List<T> GetAll<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection")
        {
            using DbConnection db = GetDbconnection(configName);
            // ToList buffers every row before the connection is disposed, so the returned list
            // stays usable afterwards.
            return db.Query<T>(sp, parms, commandType: commandType).ToList();
        }

        public int Execute(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection")
        {
            using DbConnection db = GetDbconnection(configName);
            // Returns the affected-row count, which the DAL classes shown here do not use.
            return db.Execute(sp, parms, commandType: commandType);
        }

        public T Insert<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection")
        {
            using DbConnection db = GetDbconnection(configName);
            // BeginTransaction needs an open connection, so Insert opens it itself, unlike the
            // other methods.
            db.Open();
            using DbTransaction tran = db.BeginTransaction();
            T result = db.Query<T>(sp, parms, commandType: commandType, transaction: tran).FirstOrDefault();
            // If the query throws, Commit is skipped and disposing the uncommitted transaction
            // rolls it back.
            tran.Commit();
            return result;
        }

        public T Update<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection")
        {
            // Reuses Insert unchanged: the same transaction handling and the same first-row
            // result.
            return Insert<T>(sp, parms, commandType, configName);
        }

        /// <summary>
        /// Empty, because connections are created and disposed within each call and nothing is held
        /// between calls.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
