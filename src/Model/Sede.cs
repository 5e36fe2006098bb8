/*
 * Site record with name, address, phone and comment, scoped to an account by IdCuenta.
 */
namespace WELLETOR.Model
{
    public class Sede
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Comentario { get; set; }
        public int IdCuenta { get; set; }
    }
}
