/*
 * One report row. Edad is a decimal, as in Estudiante, Sexo is an integer code, and the other
 * fields are display strings.
 */
namespace WELLETOR.Model
{
    public class DynamicReportResponse
    {
        public string Cedula { get; set; }
        public string NombreEstudiante { get; set; }
        public decimal Edad { get; set; }
        public int Sexo { get; set; }
        public string NombreProfesor { get; set; }
        public string NombreOrganizacion { get; set; }
        public string NombreCurso { get; set; }
        public string CondicionCurso { get; set; }
        public string Matricula { get; set; }
    }
}
