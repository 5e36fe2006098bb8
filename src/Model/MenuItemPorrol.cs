/*
 * Links a MenuItem to a Role, with an integer LecturaEscritura value.
 */
namespace WELLETOR.Model
{
    public class MenuItemPorrol
    {
        public int Id { get; set; }
        public int IdRol { get; set; }
        public int IdMenuItem { get; set; }
        public int LecturaEscritura { get; set; }
    }
}
