/*
 * One part of a Nota: a Rubro label with its grade and its percentage, both stored as doubles.
 */
namespace WELLETOR.Model
{
    public class NotaDesglose
    {
        public int Id { get; set; }
        public int Idnota { get; set; }
        public string Rubro { get; set; }
        public double Nota { get; set; }
        public double Porcentaje { get; set; }
    }
}
