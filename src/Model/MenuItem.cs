/*
 * Menu entry with a name and a URL.
 */
namespace WELLETOR.Model
{
    public class MenuItem
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Url { get; set; }
    }
}
