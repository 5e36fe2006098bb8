/*
 * Summary of one course for a student. NotaFinal is nullable, so a course without a final grade
 * yields null.
 */
namespace WELLETOR.Model
{
    public class InformacionEstudiante
    {
        public string NombreCurso { get; set; }
        public string Matricula { get; set; }
        public string NombreProfesor { get; set; }
        public int Estado { get; set; }
        public double? NotaFinal { get; set; }
    }
}
