/*
 * Turns the signs of a vector's two components into a combination of Smer flags.
 */
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    static class SmerInfo
    {
        /// <summary>
        /// Spočítá směr na základě vektoru [x; y].
        /// </summary>
        /// <param name="vektor">vektor [x; y]</param>
        /// <returns>směr</returns>
        public static Smer SpocitejSmer(Point vektor)
        {
            // Each axis adds at most one flag, chosen by its sign, and a zero component adds none.
            // For example, [3; -2] gives OsaXPlus | OsaYMinus, while [0; 0] stays Smer.None.
            Smer smer = Smer.None;
            if (vektor.X > 0)
            {
                smer |= Smer.OsaXPlus;
            }
            else if (vektor.X < 0)
            {
                smer |= Smer.OsaXMinus;
            }
            if (vektor.Y > 0)
            {
                smer |= Smer.OsaYPlus;
            }
            else if (vektor.Y < 0)
            {
                smer |= Smer.OsaYMinus;
            }
            return smer;
        }
    }
}
