/*
 * Role record with a name, scoped to an account.
 */
namespace WELLETOR.Model
{
    public class Role
    {
        public int Id { get; set; }
        public int IdCuenta { get; set; }
        public string Nombre { get; set; }
    }
}
