/*
 * Photo record for a student, with a date, details and a stored path string.
 */
namespace WELLETOR.Model
{
    public class Foto
    {
        public int Id { get; set; }
        public int IdEstudiante { get; set; }
        public DateTime Fecha { get; set; }
        public string Detalle { get; set; }
        public string Path { get; set; }
    }
}
