/*
 * Distrito record with its name and the id of its Canton.
 */
namespace WELLETOR.Model
{
    public class Distrito
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int IdCanton { get; set; }
    }
}
