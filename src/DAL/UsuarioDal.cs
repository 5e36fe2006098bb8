/*
 * Handles Usuarios records through stored procedures run by the injected IDapper, and hashes
 * passwords with ASP.NET Core Identity's PasswordHasher before they are written. Lookups find a
 * user by username, by id, or all users of an account. InsertUser always hashes the given password
 * and marks the user active. UpdateUser first reads the stored user with GetUserById to decide
 * whether the incoming password is already the stored hash. Writes return true or rethrow as a
 * base Exception, while DeleteUser returns false on any failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using MySql.Data;
using Dapper;
using Microsoft.AspNetCore.Identity;

namespace WELLETOR.Api.DAL
{
    public class UsuarioDal
    {
        private readonly IDapper _dapper;

        public UsuarioDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Looks up a user by username string, and a null result from IDapper.Get is returned to
        /// the caller.
        /// </summary>
        public Usuarios GetUserByUsername(string username)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pusuario", username, DbType.String);
            var result = _dapper.Get<Usuarios>("sp_sel_usuarioByUserName", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// UpdateUser also calls this, so its result decides whether an update hashes the password
        /// again.
        /// </summary>
        public Usuarios GetUserById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.String);
            var result = _dapper.Get<Usuarios>("sp_sel_usuariobyid", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }
        
        /// <summary>
        /// Returns all users for an account id, or null if the query yields null.
        /// </summary>
        public List<Usuarios> GetUsersByAccount(int idCuenta)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidcuenta", idCuenta, DbType.String);
            var result = _dapper.GetAll<Usuarios>("sp_sel_usuarioByAccount", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }

        public bool InsertUser(Usuarios user)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCuenta", user.IdCuenta, DbType.Int32);
            parameters.Add("pnombre", user.Nombre, DbType.String);
            parameters.Add("papellidos", user.Apellidos, DbType.String);
            parameters.Add("pusuario", user.Usuario, DbType.String);
            // Only a salted hash of the password is stored.
            parameters.Add("ppassword", new PasswordHasher<Usuarios>().HashPassword(user, user.Password), DbType.String);
            // New users are always stored as active, and any Activo value on the argument is not
            // used here.
            parameters.Add("pactivo", true, DbType.Boolean);
            parameters.Add("ptipo", user.Tipo, DbType.String);
            parameters.Add("pidOrganizacion", user.IdOrganizacion, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_usuarios", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateUser(Usuarios user)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", user.Id, DbType.Int32);
            parameters.Add("pidCuenta", user.IdCuenta, DbType.Int32);
            parameters.Add("pnombre", user.Nombre, DbType.String);
            parameters.Add("papellidos", user.Apellidos, DbType.String);
            parameters.Add("pusuario", user.Usuario, DbType.String);
            // A password that differs from the stored hash is a new one and is hashed; the stored hash is kept.
            Usuarios stored = GetUserById(user.Id);
            // If the caller sends back the stored hash unchanged, it is written as is. If the
            // caller sends plain text, or no stored user is found for user.Id, the value is hashed
            // with a fresh salt.
            parameters.Add("ppassword", stored != null && stored.Password == user.Password ? user.Password : new PasswordHasher<Usuarios>().HashPassword(user, user.Password), DbType.String);
            // Unlike insert, update writes the caller's Activo value, so it can deactivate a user.
            parameters.Add("pactivo", user.Activo, DbType.Boolean);
            parameters.Add("ptipo", user.Tipo, DbType.String);
            parameters.Add("pidOrganizacion", user.IdOrganizacion, DbType.Int32);
            try
            {
                _dapper.Execute("sp_upd_usuarios", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Only user.Id is sent, and any exception is caught and reported as false instead of being
        /// rethrown.
        /// </summary>
        public bool DeleteUser(Usuarios user)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", user.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_usuarios", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
