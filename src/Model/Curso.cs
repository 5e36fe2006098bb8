/*
 * Course record that links a Modulo (Idmodulo) and a period number to the evaluation counts,
 * deadlines and descriptive fields of one course.
 */
namespace WELLETOR.Model
{
    public class Curso
    {
        public int Id { get; set; }
        public int Idmodulo { get; set; }
        public int Periodo { get; set; }
        /// <summary>
        /// The Cantidad fields are plain integer counts, one per kind of evaluation work, and
        /// nothing here bounds them.
        /// </summary>
        public int CantidadPruebas { get; set; }
        public int CantidadTrabajoCotidiano { get; set; }
        public int CantidadExtraclase { get; set; }
        public int CantidadTareas { get; set; }
        public int CantidadProyectos { get; set; }
        public int CantidadSesiones { get; set; }
        /// <summary>
        /// Four separate DateTime deadlines: one for the final grade and one for each of three
        /// convocatorias, alongside the three Convocatoria values kept in Nota.
        /// </summary>
        public DateTime FechaLimiteNotaFinal { get; set; }
        public DateTime FechaLimiteConvocatoria1 { get; set; }
        public DateTime FechaLimiteConvocatoria2 { get; set; }
        public DateTime FechaLimiteConvocatoria3 { get; set; }
        public string Acta { get; set; }
        public bool Flotante { get; set; }
        public bool AnnoEquiparacion { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public int RequerimientoEdad { get; set; }
    }
}
