/*
 * Maps Tema records to stored procedures through the injected IDapper. Two lookups each return one
 * Tema, either by its own id or by course id. Three writes send the topic's fields as named
 * DynamicParameters, return true when the procedure runs and rethrow any failure as a base
 * Exception.
 */
using System;
using System.Data;
using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;

namespace WELLETOR.Api.DAL
{
    public class TemaDal
    {
        private readonly IDapper _dapper;

        public TemaDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Looks up a topic by its own id, and a null from IDapper.Get is returned as is.
        /// </summary>
        public Tema GetTopicById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);
            var result = _dapper.Get<Tema>("sp_sel_temasById", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }
        /// <summary>
        /// Returns one Tema through Get, not a list, for the course id, and a null result passes
        /// through.
        /// </summary>
        public Tema GetTopicByCourse(int idCourse)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCurso", idCourse, DbType.Int32);
            var result = _dapper.Get<Tema>("sp_sel_temasByCourse", parameters, CommandType.StoredProcedure);
            if(result == null)
            {
                return null;
            }
            return result;
        }
        
        /// <summary>
        /// Periodo is bound as an Int32 and the description as a string, and no id is sent.
        /// </summary>
        public bool InsertTopic(Tema topic)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidCurso", topic.IdCurso, DbType.Int32);
            parameters.Add("pnombre", topic.Nombre, DbType.String);
            parameters.Add("pperiodo", topic.Periodo, DbType.Int32);
            parameters.Add("pdescripcion", topic.Descripcion, DbType.String);
            
            try
            {
                _dapper.Execute("sp_ins_temas", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                // The rethrown exception has the caught one's message and inner exception, not the
                // caught exception itself.
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// pid picks the row, and the other four values match InsertTopic's parameters.
        /// </summary>
        public bool UpdateTopic(Tema topic)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", topic.Id, DbType.Int32);
            parameters.Add("pidCurso", topic.IdCurso, DbType.Int32);
            parameters.Add("pnombre", topic.Nombre, DbType.String);
            parameters.Add("pperiodo", topic.Periodo, DbType.Int32);
            parameters.Add("pdescripcion", topic.Descripcion, DbType.String);
            try
            {
                _dapper.Execute("sp_upd_temas", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Only topic.Id is read from the argument.
        /// </summary>
        public bool DeleteTopic(Tema topic)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", topic.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_temas", parameters, CommandType.StoredProcedure);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
        }
    }
}
