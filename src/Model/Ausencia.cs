/*
 * Absence record tied to a course-per-enrollment and a student, with a date, a text Tipo, an
 * integer Cantidad and details.
 */
namespace WELLETOR.Model
{
    public class Ausencia
    {
        public int Id { get; set; }
        public int IdCursosPorMatricula { get; set; }
        public int IdEstudiante { get; set; }
        public DateTime Fecha { get; set; }
        public string Tipo { get; set; }
        public int Cantidad { get; set; }
        public string Detalle { get; set; }
    }
}
