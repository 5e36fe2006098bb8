/*
 * Splits a Curso's grade into whole-number percentages per component, plus an integer count of
 * daily-work items.
 */
namespace WELLETOR.Model
{
    public class CursoDesglose
    {
        public int Id { get; set; }
        public int IdCurso { get; set; }
        /// <summary>
        /// The percentages are ints, and nothing here checks that they add up to 100.
        /// </summary>
        public int PorcentajeTrabajoCotidiano { get; set; }
        public int PorcentajeTrabajoExtraclase { get; set; }
        public int CantidadTrabajoCotidiano { get; set; }
        public int PorcentajePrueba1 { get; set; }
        public int PorcentajePrueba2 { get; set; }
        public int PorcentajePrueba3 { get; set; }
        public int PorcentajeConcepto { get; set; }
        public int PorcentajeAsistencia { get; set; }
    }
}
