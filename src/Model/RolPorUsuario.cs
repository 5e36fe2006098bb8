/*
 * Join record that gives a user (Idusuario) a Role (IdRol).
 */
namespace WELLETOR.Model
{
    public class RolPorUsuario
    {
        public int Id { get; set; }
        public int Idusuario { get; set; }
        public int IdRol { get; set; }
    }
}
