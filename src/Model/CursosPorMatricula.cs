/*
 * Assigns a Curso to a Matricula with schedule, professor, group, seat limits and allowed
 * absences. IdCursosPorMatricula, listed last, is the key of this record.
 */
namespace WELLETOR.Model
{
    public class CursosPorMatricula
    {
        public int IdCurso { get; set; }
        public int IdMatricula { get; set; }
        public int IdHorario { get; set; }
        public int IdProfesor { get; set; }
        public int IdGrupo { get; set; }
        public int CupoMinimo { get; set; }
        public int CupoMaximo { get; set; }
        public int CantidadAusenciasPermitidas { get; set; }
        public int IdCursosPorMatricula { get; set; }
    }
}
