/*
 * Flattened view of a course-per-enrollment that carries, next to each id, the display text for
 * course, enrollment, professor and schedule.
 */
namespace WELLETOR.Model
{
    public class CursoPorMatriculaInfo
    {
        public int IdCursosPorMatricula { get; set; }
        public int IdCurso { get; set; }
        public string NombreCurso { get; set; }
        public int IdMatricula { get; set; }
        public string Matricula { get; set; }
        public int IdProfesor { get; set; }
        public string NombreProfesor { get; set; }
        public int IdHorario { get; set; }
        public string Dia { get; set; }
        /// <summary>
        /// Times are strings, as in Horario, not TimeSpan values.
        /// </summary>
        public string HoraInicio { get; set; }
        public string HoraFin { get; set; }
        public int CupoMinimo { get; set; }
        public int CupoMaximo { get; set; }
    }
}
