/*
 * Grade record for a student in a course-per-enrollment: a final grade, three convocatoria grades
 * and several bool flags.
 */
namespace WELLETOR.Model
{
    public class Nota
    {
        public int Id { get; set; }
        public int Idestudiante { get; set; }
        public double Notafinal { get; set; }
        /// <summary>
        /// The Convocatoria grades are non-nullable doubles, so an unset value reads as 0.
        /// Convocatoria1nsp to Convocatoria3nsp and Suficienciansp are separate flags beside them.
        /// </summary>
        public double Convocatoria1 { get; set; }
        public double Convocatoria2 { get; set; }
        public double Convocatoria3 { get; set; }
        public bool Suficiencia { get; set; }
        public bool Convalidacion { get; set; }
        public bool Sr { get; set; }
        public bool Convocatoria1nsp { get; set; }
        public bool Convocatoria2nsp { get; set; }
        public bool Convocatoria3nsp { get; set; }
        public bool Suficienciansp { get; set; }
        public int Idcursospormatricula { get; set; }
    }
}
