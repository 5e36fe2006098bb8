/*
 * Canton record with its name and the id of its Provincia.
 */
namespace WELLETOR.Model
{
    public class Canton
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int IdProvincia { get; set; }
    }
}
