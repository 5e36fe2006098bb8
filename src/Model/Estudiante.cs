/*
 * Student record with identity, contact and address data, enrollment and scholarship fields,
 * status flags, and links to account, sede, organization and user.
 */
namespace WELLETOR.Model
{
    public class Estudiante
    {
        public int Id { get; set; }
        /// <summary>
        /// IdCuenta scopes the student to an account, as in the other account-bound records.
        /// </summary>
        public int IdCuenta { get; set; }
        public string Cedula { get; set; }
        public string Nombre { get; set; }
        public string Apellido1 { get; set; }
        public string Apellido2 { get; set; }
        public string Nacionalidad { get; set; }
        /// <summary>
        /// Sexo is an integer code, matching the Sexo field of DynamicReportResponse.
        /// </summary>
        public int Sexo { get; set; }
        public DateTime FechaNacimiento { get; set; }
        public string Telefono { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// The address is kept as IdDistrito here and as IdProvincia and IdCanton further down.
        /// These are three separate ids, and nothing in this class keeps them consistent.
        /// </summary>
        public int IdDistrito { get; set; }
        public string Direccion { get; set; }
        /// <summary>
        /// Matriculado, Beca, Acceso and Curricular are integers, while Desertor, Congelado and
        /// Activo are bool flags.
        /// </summary>
        public int Matriculado { get; set; }
        public int Beca { get; set; }
        public string TipoBeca { get; set; }
        public int Nivel { get; set; }
        public int Grado { get; set; }
        public string Seccion { get; set; }
        public string Observacion { get; set; }
        public int Acceso { get; set; }
        public int Curricular { get; set; }
        public bool Desertor { get; set; }
        public bool Congelado { get; set; }
        public bool Activo { get; set; }
        public string Encargado { get; set; }
        public string ContactoEnCasode { get; set; }
        public int IdSede { get; set; }
        public string Carnet { get; set; }
        public int IdProvincia { get; set; }
        public int IdCanton { get; set; }
        public int IdOrganizacion { get; set; }
        /// <summary>
        /// Edad is a decimal stored next to FechaNacimiento, and nothing here derives one from the
        /// other.
        /// </summary>
        public decimal Edad { get; set; }
        public bool Egresado { get; set; }
        public bool IndBolsaEmpleo { get; set; }
        public bool IndPasantia { get; set; }
        /// <summary>
        /// IdUsuario links the student to a Usuarios row.
        /// </summary>
        public int IdUsuario { get; set; }
    }
}
