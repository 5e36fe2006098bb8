/*
 * Links a student to a course-per-enrollment, with the enrollment date and an integer Estado.
 */
namespace WELLETOR.Model
{
    public class CursoMatriculaEstudiante
    {
        public int Id { get; set; }
        public int IdCursoPorMatricula { get; set; }
        public int IdEstudiante { get; set; }
        public DateTime FechaMatricula { get; set; }
        public int Estado { get; set; }
    }
}
