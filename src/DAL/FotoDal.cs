using WELLETOR.Api.Services;
using WELLETOR.Model;
using Dapper;
using System.Data;
using System;

namespace WELLETOR.Api.DAL
{
    /// <summary>
    /// Data access for student photos. Each call runs a stored procedure on "DefaultConnection".
    /// </summary>
    public class FotoDal
    {
        private readonly IDapper _dapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dapper">An object that represent the dapper service interface</param>
        public FotoDal(IDapper dapper)
        {
            _dapper = dapper;
        }

        /// <summary>
        /// Gets the specified photo details by student.
        /// </summary>
        /// <param name="idStudent">Represents the id of the student assigned by Db.</param>
        /// <returns>Returns the photo with the specified id or null.</returns>
        public Foto GetPhotoByStudent(int idStudent)
        {
            var parameters = new DynamicParameters();
            // The lookup is keyed by student, so at most one photo per student is returned here.
            parameters.Add("pidEstudiante", idStudent, DbType.Int32);

            var photo = _dapper.Get<Foto>("sp_sel_fotosByStudent",
                parameters,
                commandType: CommandType.StoredProcedure,
                "DefaultConnection");

            // A student without a photo gives null, not an exception.
            if (photo == null)
            {
                return null;
            }

            return photo;
        }

        /// <summary>
        /// Creates a Foto
        /// </summary>
        /// <param name="photo">Represents a Foto Model.</param>
        /// <returns>True it operation success.</returns>
        public bool InsertPhoto(Foto photo)
        {
            var parameters = new DynamicParameters();
            parameters.Add("pidEstudiante", photo.IdEstudiante, DbType.Int32);
            parameters.Add("pfecha", photo.Fecha, DbType.DateTime);
            parameters.Add("pdetalle", photo.Detalle, DbType.String);
            // Only the path to the image is stored. The image bytes are not sent to the database.
            parameters.Add("ppath", photo.Path, DbType.String);

            try
            {
                // True means the procedure completed. Failures surface as a plain Exception
                // carrying the original message and inner exception.
                _dapper.Execute("sp_ins_fotos",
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
        /// update a photo
        /// </summary>
        /// <param name="photo">Represents a Foto Model.</param>
        /// <returns>True if operation success.</returns>
        public bool UpdatePhoto(Foto photo)
        {
            var parameters = new DynamicParameters();
            // The id picks the row. Student, date, detail and path are all resent and overwrite
            // the stored values.
            parameters.Add("pid", photo.Id, DbType.Int32);
            parameters.Add("pidEstudiante", photo.IdEstudiante, DbType.Int32);
            parameters.Add("pfecha", photo.Fecha, DbType.DateTime);
            parameters.Add("pdetalle", photo.Detalle, DbType.String);
            parameters.Add("ppath", photo.Path, DbType.String);

            try
            {
                _dapper.Execute("sp_upd_fotos",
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
        /// delete a photo
        /// </summary>
        /// <param name="photo">Represents a Foto Model.</param>
        /// <returns>True if operation success.</returns>
        public bool DeletePhoto(Foto photo)
        {
            // Only the id is sent when deleting.
            var parameters = new DynamicParameters();
            parameters.Add("pid", photo.Id, DbType.Int32);

            try
            {
                _dapper.Execute("sp_del_fotos",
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

    }
}
