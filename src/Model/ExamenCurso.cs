/*
 * Exam record for a course-per-enrollment, with a title, a date, start and end times as strings,
 * and details.
 */
namespace WELLETOR.Model
{
    public class ExamenCurso
    {
        public int Id { get; set; }
        public int IdCursosPorMatricula { get; set; }
        public string Titulo { get; set; }
        public DateTime Fecha { get; set; }
        public string HoraInicio { get; set; }
        public string HoraFin { get; set; }
        public string Detalle { get; set; }
    }
}
