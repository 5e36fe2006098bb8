/*
 * Group naming record for a level and an account, with an Activo flag.
 */
namespace WELLETOR.Model
{
    public class NomenclaturaDeGrupo
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int Nivel { get; set; }
        public bool Activo { get; set; }
        public int IdCuenta { get; set; }
    }
}
