/*
 * Account record holding a name and a FechaVencimiento date. Other records point to it through
 * IdCuenta.
 */
namespace WELLETOR.Model
{
    public class Cuenta
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public DateTime FechaVencimiento { get; set; }
    }
}
