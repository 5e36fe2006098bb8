/*
 * Schedule record with a day, times as strings, a lesson count and an account. Dias holds a list
 * of day strings next to the single Dia.
 */
namespace WELLETOR.Model
{
    public class Horario
    {
        public int Id { get; set; }
        public string Dia { get; set; }
        public string HoraInicio { get; set; }
        public string HoraFin { get; set; }
        public int CantidadLecciones { get; set; }
        public int IdCuenta { get; set; }
        public List<string> Dias { get; set; }
    }
}
