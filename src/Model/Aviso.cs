/*
 * Notice record with title, description, File and Url strings, an Activo flag and the owning
 * account id.
 */
namespace WELLETOR.Model
{
    public class Aviso
    {
        public int Id { get; set; }
        public string Titulo { get; set; }
        public string Descripcion { get; set; }
        public string File { get; set; }
        public string Url { get; set; }
        public bool Activo { get; set; }
        public int IdCuenta { get; set; }
    }
}
