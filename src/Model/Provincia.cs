/*
 * Province record with only an id and a name.
 */
namespace WELLETOR.Model
{
    public class Provincia
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }
}
