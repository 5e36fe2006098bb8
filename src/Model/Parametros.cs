/*
 * Key-value setting row with a Parametro name, a Valor string and a comment.
 */
namespace WELLETOR.Model
{
    public class Parametros
    {
        public int Id { get; set; }
        public string Parametro { get; set; }
        public string Valor { get; set; }
        public string Comentario { get; set; }
    }
}
