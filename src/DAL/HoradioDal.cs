using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;
using System.Data;
using System;
using System.Collections.Generic;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for class schedules per account. Each call runs a stored procedure on
    /// "DefaultConnection".
    /// </summary>
    public class HoradioDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dapper">An object that represent the dapper service interface</param>
        public HoradioDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Gets the specified schedule by details.
        /// </summary>
        /// <param name="id">Represents the id of the schedule assigned by Db.</param>
        /// <returns>Returns the schedule with the specified id or null.</returns>
        public Horario GetScheduleById(int id)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pid", id, DbType.Int32);

            // A missing schedule gives null rather than an exception.
            var schedule = _dapper.Get<Horario>("sp_sel_horariosById",
                parameters,
                commandType: CommandType.StoredProcedure,
                "DefaultConnection");

            if (schedule == null)
            {
                return null;
            }

            return schedule;
        }

        /// <summary>
        /// Gets the schedule by account id.
        /// </summary>
        /// <param name="idAccount">Represents the  accountId assigned by Db.</param>
        /// <returns>Returns the schedules of the specified account or null.</returns>
        public List<Horario> GetScheduleByAccount(int idAccount)
        {
            var parameters = new DynamicParameters();
            // This parameter is spelled "pIdCuenta", unlike "pidCuenta" used for inserts and
            // updates. The name must match what the procedure declares.
            parameters.Add("pIdCuenta", idAccount, DbType.Int32);

            var schedule = _dapper.GetAll<Horario>("sp_sel_horariosByAccount",
                parameters,
                commandType: CommandType.StoredProcedure,
                "DefaultConnection");

            // Null from the service is passed through, so callers must check for it as well as for
            // an empty list.
            if (schedule == null)
            {
                return null;
            }

            return schedule;
        }

        /// <summary>
        /// Creates a schedule
        /// </summary>
        /// <param name="schedule">Represents a schedule Model.</param>
        /// <returns>True it operation success.</returns>
        public bool InsertSchedule(Horario schedule)
        {
            var parameters = new DynamicParameters();
            // Day and times are sent as strings, and the lesson count as an integer. Any format or
            // range check happens outside this method.
            parameters.Add("pdia", schedule.Dia, DbType.String);
            parameters.Add("phoraInicio", schedule.HoraInicio, DbType.String);
            parameters.Add("phoraFin", schedule.HoraFin, DbType.String);
            parameters.Add("pcantidadLecciones", schedule.CantidadLecciones, DbType.Int32);

            //set the account id
            parameters.Add("pidCuenta", schedule.IdCuenta, DbType.Int32);

            try
            {
                // True means the procedure ran. The new schedule id is not returned.
                _dapper.Execute("sp_ins_horarios",
                    parameters,
                    commandType: CommandType.StoredProcedure,
                    "DefaultConnection");

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// update a schedule
        /// </summary>
        /// <param name="schedule">Represents a schedule Model.</param>
        /// <returns>True if operation success.</returns>
        public bool UpdateSchedule(Horario schedule)
        {
            var parameters = new DynamicParameters();
            // The id picks the row. All other fields, including the owning account, are
            // overwritten.
            parameters.Add("pid", schedule.Id, DbType.Int32);
            parameters.Add("pdia", schedule.Dia, DbType.String);
            parameters.Add("phoraInicio", schedule.HoraInicio, DbType.String);
            parameters.Add("phoraFin", schedule.HoraFin, DbType.String);
            parameters.Add("pcantidadLecciones", schedule.CantidadLecciones, DbType.Int32);

            //set the account id
            parameters.Add("pidCuenta", schedule.IdCuenta, DbType.Int32);

            try
            {
                // A failure is rethrown as a plain Exception with the message and inner exception.
                _dapper.Execute("sp_upd_horarios",
                   parameters,
                   commandType: CommandType.StoredProcedure,
                   "DefaultConnection");

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);

            }
        }

        /// <summary>
        /// delete a schedule
        /// </summary>
        /// <param name="schedule">Represents a schedule Model.</param>
        /// <returns>True if operation success.</returns>
        public bool DeleteSchedule(Horario schedule)
        {
            var parameters = new DynamicParameters();
            // Only the id is sent when deleting.
            parameters.Add("pid", schedule.Id, DbType.Int32);
            try
            {
                _dapper.Execute("sp_del_horarios",
                  parameters,
                 commandType: CommandType.StoredProcedure,
                 "DefaultConnection");

                return true;
            }
            catch (Exception)
            {
                // Unlike the other methods in these classes, a failed delete returns false instead
                // of throwing, and the exception details are dropped.
                return false;
            }
           
        }

    }
}
