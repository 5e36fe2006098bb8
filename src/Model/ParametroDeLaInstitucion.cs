/*
 * Per-account institution settings: region and circuit, full and short names, phones, director and
 * supervisor data, two logo strings and mail-server settings.
 */
namespace WELLETOR.Model
{
    public class ParametroDeLaInstitucion
    {
        public int Id { get; set; }
        public int IdCuenta { get; set; }
        public string Region { get; set; }
        public string Circuito { get; set; }
        public string NombreInstitucionCompleto { get; set; }
        public string NombreInstitucionCorto { get; set; }
        public string EtiquetaTelefono { get; set; }
        public string Telefonos { get; set; }
        public string NombreDirector { get; set; }
        public string CedulaDirector { get; set; }
        public string NombreSupervisor { get; set; }
        public string LogoMep { get; set; }
        public string LogoInstitucion { get; set; }
        /// <summary>
        /// Every mail setting is a string, including PuertoCorreo, which is held as text rather
        /// than an int.
        /// </summary>
        public string ServerCorreos { get; set; }
        public string UsuarioCorreo { get; set; }
        public string PuertoCorreo { get; set; }
        public string ContrasenaCorreo { get; set; }
        public string Correo { get; set; }
    }
}
