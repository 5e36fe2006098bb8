/*
 * Organization record with a name, CedulaJuridica and contact, scoped to an account.
 */
namespace WELLETOR.Model
{
    public class Organizacion
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string CedulaJuridica { get; set; }
        public string Contacto { get; set; }
        public int IdCuenta { get; set; }
    }
}
