/*
 * Module record under an Atinencia, with area, level, code, name, credits, type, lesson and period
 * counts, and account scope.
 */
namespace WELLETOR.Model
{
    public class Modulo
    {
        public int Id { get; set; }
        public int IdAtinencia { get; set; }
        public string Area { get; set; }
        public int Nivel { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int Creditos { get; set; }
        public int Tipo { get; set; }
        public int Lecciones { get; set; }
        public int Periodos { get; set; }
        /// <summary>
        /// Periodo1 to Periodo6 are six separate bool flags next to the integer Periodos. Nothing
        /// here ties that count to how many flags are set.
        /// </summary>
        public bool Periodo1 { get; set; }
        public bool Periodo2 { get; set; }
        public bool Periodo3 { get; set; }
        public bool Periodo4 { get; set; }
        public bool Periodo5 { get; set; }
        public bool Periodo6 { get; set; }
        public bool Activo { get; set; }
        public int IdCuenta { get; set; }
    }
}
