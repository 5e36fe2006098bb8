/*
 * Reads and writes rows of name, value and comment through stored procedures via the injected
 * IDapper. It uses Get to fetch by pid, GetAll for the full list, and Execute for insert, update
 * and delete. Reads pass a null result through unchanged. Writes return true once Execute finishes
 * and otherwise throw a new Exception built from the caught one's message and inner exception.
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
    public class ParametroDal
    {
        private readonly IDapper _dapper;

        public ParametroDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        public Parametros GetParameterById(int id)
        {
            var dbPara = new DynamicParameters();

            dbPara.Add("pid", id, DbType.Int32);

            var result = _dapper.Get<Parametros>("sp_sel_parametrosById", dbPara, commandType: CommandType.StoredProcedure);

            // A null from Get is handed back as is.
            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        public List<Parametros> GetParameters()
        {
            // An empty parameter set is still passed, so sp_sel_parametros receives no arguments
            // from this call.
            var dbPara = new DynamicParameters();

            var result = _dapper.GetAll<Parametros>("sp_sel_parametros", dbPara, commandType: CommandType.StoredProcedure);

            if (result == null)
            {
                return null;
            }
            else
            {
                return result;
            }
        }

        public bool InsertParameter(Parametros parameter)
        {
            var dbPara = new DynamicParameters();

            // Parametro, Valor and Comentario are all declared as String, so a value of any kind
            // is sent in text form.
            dbPara.Add("pparametro", parameter.Parametro, DbType.String);
            dbPara.Add("pvalor", parameter.Valor, DbType.String);
            dbPara.Add("pcomentario", parameter.Comentario, DbType.String);

            try
            {
                _dapper.Execute("sp_ins_parametros", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                // Failures arrive as a plain Exception carrying the caught message.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool UpdateParameter(Parametros parameter)
        {
            var dbPara = new DynamicParameters();

            // pid selects the row; name, value and comment are all sent again, so each must hold
            // its intended value.
            dbPara.Add("pid", parameter.Id, DbType.Int32);
            dbPara.Add("pparametro", parameter.Parametro, DbType.String);
            dbPara.Add("pvalor", parameter.Valor, DbType.String);
            dbPara.Add("pcomentario", parameter.Comentario, DbType.String);

            try
            {
                _dapper.Execute("sp_upd_parametros", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        public bool DeleteParameter(Parametros parameter)
        {
            var dbPara = new DynamicParameters();

            // Only Id is read from parameter; its other fields are ignored.
            dbPara.Add("pid", parameter.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_parametros", dbPara, commandType: CommandType.StoredProcedure);

                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
