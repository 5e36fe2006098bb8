/*
 * Enrollment-period record for an account: a name, four DateTimes bounding the period and the
 * enrollment window, and an Activo flag.
 */
namespace WELLETOR.Model
{
    public class Matricula
    {
        public int Id { get; set; }
        public int IdCuenta { get; set; }
        public string Nombre { get; set; }
        public DateTime FechaInicioPeriodo { get; set; }
        public DateTime FechaFinPeriodo { get; set; }
        public DateTime FechaInicioMatricula { get; set; }
        public DateTime FechaCierreMatricula { get; set; }
        public bool Activo { get; set; }
    }
}
