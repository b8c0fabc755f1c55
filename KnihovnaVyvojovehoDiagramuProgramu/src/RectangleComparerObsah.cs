using System;
using System.Collections.Generic;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Komparátor Rectanglů
    /// </summary>
    [Serializable]
    class RectangleComparerObsah : Comparer<Rectangle>
    {
        /// <summary>
        /// Porovnává obsah x a y Rectanglů
        /// </summary>
        /// <param name="x">První Rectangle k porovnání</param>
        /// <param name="y">Druhý Rectangle k porovnání</param>
        /// <returns>Hodnota, která udává relativní pořadí srovnávaných Rectanglů</returns>
        public override int Compare(Rectangle x, Rectangle y)
        {
			// Vypočítáme obsahy rectanglu
			int areaX = x.Width * x.Height;
			// Integer multiplication can overflow for huge rectangles; negative sizes also give
			// negative areas.
			int areaY = y.Width * y.Height;

			return areaX.CompareTo(areaY);
        }
    }
}
