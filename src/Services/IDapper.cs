/*
 * Declares the data-access contract the controllers depend on: Dapper-style calls that take a
 * command text and DynamicParameters and return one row, a list, an affected-row count, or a typed
 * result of an insert or update.
 */
using Dapper;
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using System.Data;

namespace WELLETOR.Api.Services
{
    //Interface
    public interface IDapper : IDisposable
    {
         DbConnection GetDbconnection(string configName = "DefaultConnection");
        /// <summary>
        /// Every method defaults to running sp as a stored procedure against the
        /// "DefaultConnection" configuration name; passing CommandType.Text runs plain SQL instead.
        /// </summary>
        T Get<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection");
        List<T> GetAll<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection");
        int Execute(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection");
        T Insert<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection");
        T Update<T>(string sp, DynamicParameters parms, CommandType commandType = CommandType.StoredProcedure, string configName = "DefaultConnection");

    }
}
