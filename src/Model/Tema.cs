/*
 * Topic of a Curso for one period, with a name and a description.
 */
namespace WELLETOR.Model
{
    public class Tema
    {
        public int Id { get; set; }
        public int IdCurso { get; set; }
        public string Nombre { get; set; }
        public int Periodo { get; set; }
        public string Descripcion { get; set; }
    }
}
