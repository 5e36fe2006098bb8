/*
 * User record scoped to an account and an organization, with login name, Password, an Activo flag,
 * a Tipo string and a Token string.
 */
namespace WELLETOR.Model
{
    public class Usuarios
    {
        public int Id { get; set; }
        public int IdCuenta { get; set; }
        public string Nombre { get; set; }
        public string Apellidos { get; set; }
        public string Usuario { get; set; }
        public string Password { get; set; }
        public bool Activo { get; set; }
        public string Tipo { get; set; }
        public int IdOrganizacion { get; set; }
        public string Token { get; set; }
    }
}
