/*
 * Holds one bool per field of DynamicReportResponse, with the same names except EdadEstudiante,
 * which matches Edad. All nine response fields have a flag.
 */
namespace WELLETOR.Model
{
    public class DynamicReportContentRequest
    {
        public bool Cedula { get; set; }
        public bool NombreEstudiante { get; set; }
        public bool EdadEstudiante { get; set; }
        public bool Sexo { get; set; }
        public bool Matricula { get; set; }
        public bool NombreProfesor { get; set; }
        public bool NombreCurso { get; set; }
        public bool CondicionCurso { get; set; }
        public bool NombreOrganizacion { get; set; }
    }
}
