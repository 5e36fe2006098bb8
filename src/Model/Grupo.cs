/*
 * Group record with a name, scoped to an account by IdCuenta.
 */
namespace WELLETOR.Model
{
    public class Grupo
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int IdCuenta { get; set; }
    }
}
