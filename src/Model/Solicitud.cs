/*
 * Request from a student about a course-per-enrollment, with an integer type, a text Estado, a
 * Nota string and a date.
 */
namespace WELLETOR.Model
{
    public class Solicitud
    {
        public int Id { get; set; }
        public int IdEstudiante { get; set; }
        public int IdCursosMatricula { get; set; }
        public int IdTipo { get; set; }
        public string Estado { get; set; }
        public string Nota { get; set; }
        public DateTime Fecha { get; set; }
    }
}
