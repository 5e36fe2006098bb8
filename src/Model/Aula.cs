/*
 * Aula record with a number, name, location, integer capacity and owning account id.
 */
namespace WELLETOR.Model
{
    public class Aula
    {
        public int Id { get; set; }
        public int Numero { get; set; }
        public string Nombre { get; set; }
        public string Ubicacion { get; set; }
        public int Capacidad { get; set; }
        public int IdCuenta { get; set; }
    }
}
