using System;
using System.Linq;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
	/// <summary>
	/// Matematické funkce
	/// </summary>
    static class Matika
    {
        /// <summary>
        /// Aplikuje transformační matici na daný bod.
        /// </summary>
        /// <param name="m">Transformační matice</param>
        /// <param name="p">Bod</param>
        /// <returns>Transformovaný bod.</returns>
		public static PointF AplikujTransformacniMaticiNaBod(System.Drawing.Drawing2D.Matrix m, PointF p)
		{
            // Změna x aplikuje scale x a offset dx
            float newx = p.X * m.Elements[0] + p.Y * m.Elements[2] + m.Elements[4];
			// Změna y aplikuje scale y a offset y
            float newy = p.X * m.Elements[1] + p.Y * m.Elements[3] + m.Elements[5];

            // Elements holds the six affine values in the order m11, m12, m21, m22, dx, dy.
            // Example: scale 2 with offset (5,0) maps (3,4) to (11,8).
            p.X = newx;
            p.Y = newy;

			return p;
		}

		/// <summary>
		/// Vypočítá průnik dvou Rectanglů
		/// </summary>
		/// <param name="r1">Rectangle A</param>
		/// <param name="r2">Rectangle B</param>
		/// <returns>Průsečík A a B</returns>
		public static Rectangle VypocitejPrunik(Rectangle r1, Rectangle r2)
		{
			// When the rectangles do not overlap, the width or height comes out negative instead
			// of an empty rectangle, so callers must check for that.
			int x1 = Math.Max(r1.Left, r2.Left);
			int y1 = Math.Max(r1.Top, r2.Top);

			int x2 = Math.Min(r1.Right, r2.Right);
			int y2 = Math.Min(r1.Bottom, r2.Bottom);

			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}

		/// <summary>
		/// Vypočítá velikost vektoru od bodu A do bodu B
		/// </summary>
		/// <param name="p1">Bod A</param>
		/// <param name="p2">Bod B</param>
		/// <returns>Velikost vektoru</returns>
		public static int Vzdalenost(Point p1, Point p2)
		{
			// The result is rounded to a whole number; for example (0,0) to (3,4) gives 5.
			return (int)Math.Round(Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2)));
		}

		/// <summary>
        /// Skalární součin vektoru A a B(scalar product)
		/// </summary>
        /// <param name="vektorA">Vektor A</param>
        /// <param name="vektorB">Vektor B</param>
		/// <returns>Skalární součin</returns>
        public static int SkalarniSoucin(Point vektorA, Point vektorB)
		{
            // Integer arithmetic can overflow silently for very large coordinates.
            return vektorA.X * vektorB.X + vektorA.Y * vektorB.Y;
		}

        /// <summary>
        /// Výpočítá normálový vektor daného vektoru.
        /// </summary>
        /// <param name="vektor">Daný vektor</param>
        /// <returns>Normálový vektor daného vektoru</returns>
        public static Point Normala(Point vektor)
        {
            // The vector is turned by a right angle; (2,3) becomes (-3,2).
            return new Point(-vektor.Y, vektor.X);
        }

        /// <summary>
        /// Výpočítá vektorový součin vektorů
        /// </summary>
        /// <param name="vektorA">Vektor A</param>
        /// <param name="vektorB">Vektor B</param>
        /// <returns>Vektorový součin</returns>
        public static int VektorovySoucin(Point vektorA, Point vektorB)
        {
            // The two cross terms are subtracted; for example (1,2) and (3,4) give 4 - 6 = -2.
            return vektorA.X * vektorB.Y - vektorA.Y * vektorB.X;
        }
	}
}
