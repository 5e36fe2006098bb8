/*
 * Teacher record scoped to an account and a department, with name, contact, address ids, lesson
 * counts, appointment data and a link to a Usuarios row.
 */
namespace WELLETOR.Model
{
    public class Profesor
    {
        public int Id { get; set; }
        public int IdCuenta { get; set; }
        public int IdDepartamento { get; set; }
        public string Nombre { get; set; }
        public string Apellidos { get; set; }
        public string Correo { get; set; }
        public string Telefono { get; set; }
        public string Direccion { get; set; }
        public int IdDistrito { get; set; }
        public string Observacion { get; set; }
        /// <summary>
        /// Three separate integer lesson counts: two curricular ones and one non-curricular one.
        /// </summary>
        public int Leccionescurricularespropiedad { get; set; }
        public int Leccionescurricularesinterino { get; set; }
        public int Leccionesnocurriculares { get; set; }
        public DateTime FechaNombramiento { get; set; }
        public string Categoria { get; set; }
        /// <summary>
        /// TiempoServicio is a DateTime, not a duration.
        /// </summary>
        public DateTime TiempoServicio { get; set; }
        public bool Activo { get; set; }
        public int IdUsuario { get; set; }
        public int IdProvincia { get; set; }
        public int IdCanton { get; set; }
    }
}
