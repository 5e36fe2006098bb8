/*
 * Atinencia record with its id, its name and the owning account id (IdCuenta).
 */
namespace WELLETOR.Model
{
    public class Atinencia
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int IdCuenta { get; set; }
    }
}
