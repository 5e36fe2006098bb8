/*
 * Filter values for a dynamic report: Cedula and Asistencia as strings, and integers for age, sex,
 * state and the ids of module, professor, enrollment, course and organization.
 */
namespace WELLETOR.Model
{
    public class DynamicReportParametersRequest
    {
        public string Cedula { get; set; }
        public string Asistencia { get; set; }
        public int Edad { get; set; }
        public int Sexo { get; set; }
        public int Estado { get; set; }
        public int IdModulo { get; set; }
        public int IdProfesor { get; set; }
        public int IdMatricula { get; set; }
        public int IdCurso { get; set; }
        public int IdOrganizacion { get; set; }
    }
}
