/*
 * Course file record with id, course-per-enrollment id, name and stored path, as ArchivoCursoDal
 * reads and writes it.
 */
namespace WELLETOR.Model
{
    public class ArchivoCurso
    {
        public int Id { get; set; }
        public int IdCursosPorMatricula { get; set; }
        public string Nombre { get; set; }
        public string Path { get; set; }
    }
}
