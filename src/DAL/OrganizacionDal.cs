/*
 * Reads and writes organization rows through stored procedures via the injected IDapper. It uses
 * Get for a single row by pid, GetAll for the rows tied to an account, and Execute for insert,
 * update and delete. Parameter names carry a p prefix and must match the procedures' parameter
 * names. Reads pass null through unchanged; writes return true once Execute finishes and otherwise
 * throw a new Exception with the caught message and inner exception.
 */
using Dapper;
using Microsoft.AspNetCore.Mvc;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace WELLETOR.Api.DAL
{
    public class OrganizacionDal
    {
        private readonly IDapper _dapper;

        public OrganizacionDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Organizacion GetOrganizationById(int id)
        {
            var dbPara = new DynamicParameters();

            dbPara.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<Organizacion>("sp_sel_organizacionById", dbPara, commandType: CommandType.StoredProcedure);

            // A null from Get reaches the caller unchanged.
            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        public List<Organizacion> GetOrganizations(int idCuenta)
        {
            var dbPara = new DynamicParameters();

            // The list is scoped by account: GetOrganizations(3) sends pidCuenta=3 to
            // sp_sel_organizacion.
            dbPara.Add("pidCuenta", idCuenta, DbType.Int32);

            var result = _dapper.GetAll<Organizacion>("sp_sel_organizacion", dbPara, commandType: CommandType.StoredProcedure);

            // A null list is returned as null, not as an empty list.
            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        public bool InsertOrganization(Organizacion organization)
        {
            var dbPara = new DynamicParameters();

            // Nombre, CedulaJuridica and Contacto go as String. IdCuenta ties the new row to an
            // account under the same pidCuenta name that GetOrganizations sends.
            dbPara.Add("pnombre", organization.Nombre, DbType.String);
            dbPara.Add("pcedulaJuridica", organization.CedulaJuridica, DbType.String);
            dbPara.Add("pcontacto", organization.Contacto, DbType.String);
            dbPara.Add("pidCuenta", organization.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_ins_organizacion", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                // Callers only see a plain Exception here, so they cannot catch failures by the
                // original exception type.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateOrganization(Organizacion organization)
        {
            var dbPara = new DynamicParameters();

            // pid selects the row and all other fields, IdCuenta included, are sent, so the object
            // must carry its full current values.
            dbPara.Add("pid", organization.Id, DbType.Int32);
            dbPara.Add("pnombre", organization.Nombre, DbType.String);
            dbPara.Add("pcedulaJuridica", organization.CedulaJuridica, DbType.String);
            dbPara.Add("pcontacto", organization.Contacto, DbType.String);
            dbPara.Add("pidCuenta", organization.IdCuenta, DbType.Int32);

            try
            {
                _dapper.Execute("sp_upd_organizacion", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool DeleteOrganization(Organizacion organization)
        {
            var dbPara = new DynamicParameters();

            // Only Id is read from organization; its other fields do not affect the delete.
            dbPara.Add("pid", organization.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_organizacion", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
