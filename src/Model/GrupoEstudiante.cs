/*
 * Join record that links one student to one Grupo by their ids.
 */
namespace WELLETOR.Model
{
    public class GrupoEstudiante
    {
        public int Id { get; set; }
        public int IdGrupo { get; set; }
        public int IdEstudiante { get; set; }
    }
}
