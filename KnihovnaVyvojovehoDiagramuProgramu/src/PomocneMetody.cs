using System;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Sada pomocných metod pro manipulaci s grafikou
    /// </summary>
    static class PomocneMetody
    {
        /// <summary>
        /// Provede převod <paramref name="pix"/> na jednotku desetinného milimetru
        /// </summary>
        /// <param name="pix">Pixely bud x nebo y</param>
        /// <param name="dpi">DPI zařízení horizontální nebo vertikální</param>
        /// <returns>desetinný milimetr</returns>
        public static float PixToMm(int pix, float dpi)
        {
            // Divides by pixels per millimetre; a dpi of zero gives infinity or NaN rather than an
            // exception.
            return pix / (dpi / Norma.PalecVMilimetrech);
        }

        /// <summary>
        /// Provede převod <paramref name="mm"/> na <see cref="int"/>
        /// </summary>
        /// <param name="mm">...milimetry</param>
        /// <param name="dpi">DPI zřízení v horizontální nebo vertikální roviny</param>
        /// <returns><see cref="int"/></returns>
        public static int MmToPix(float mm, float dpi)
        {
            // Rounds to the nearest pixel; at 96 dpi and 25.4 mm per inch, 10 mm gives 37.8,
            // stored as 38.
            return (int)System.Math.Round(mm * (dpi / Norma.PalecVMilimetrech));
        }

        /// <summary>
        /// Vytvoří <see cref="Rectangle"/> tak, že <see cref="Point"/> stanoví jeho střed a <paramref name="sirka"/> velikost jeho strany.
        /// </summary>
        /// <returns><see cref="Rectangle"/></returns>
        public static Rectangle VytvorRectangle(Point stred, int sirka)
        {
            // Integer division: for an odd sirka such as 7 the corner is stred minus 3, so the
            // centre falls half a pixel above and left of the true middle.
            return new Rectangle(new Point(stred.X - sirka / 2, stred.Y - sirka / 2), new Size(sirka, sirka));
        }

        /// <summary>
        /// Vytvoří <see cref="RectangleF"/> tak, že <see cref="PointF"/> stanoví jeho střed a <paramref name="sirka"/> velikost jeho strany.
        /// </summary>
        /// <returns><see cref="RectangleF"/></returns>
        public static RectangleF VytvorRectangle(PointF stred, int sirka)
        {
            // sirka / 2 is integer division before the float subtraction, so an odd side shifts
            // the square half a pixel right and down of the true centre; for sirka 5 the corner is
            // stred minus 2.
            return new RectangleF(new PointF(stred.X - sirka / 2, stred.Y - sirka / 2), new SizeF(sirka, sirka));
        }

        /// <summary>
        /// Vrací bod uprostřed obdélníka
        /// </summary>
        /// <returns><see cref="PointF"/></returns>
        public static PointF Stred(RectangleF rf)
        {
            return new PointF(rf.Left + (rf.Right - rf.Left) / 2f, rf.Top + (rf.Bottom - rf.Top) / 2f);
        }

        /// <summary>
        /// Přetížení
        /// </summary>
        /// <returns><see cref="System.Drawing.Point"/></returns>
        public static Point Stred(Rectangle r)
        {
            // Rounds the exact float centre instead of dividing integers, so a 5-pixel-wide
            // rectangle at X 0 gets centre X 2 or 3 under Point.Round's midpoint rule, not always
            // 2.
            return Point.Round(Stred(new RectangleF(r.Location, r.Size)));
        }

        /// <summary>
        /// Překreslí rámeček vybraného objektu s požadovaným stylem
        /// </summary>
        public static void PrekresliReversibleFrame(Rectangle r, FrameStyle fs, Color barva)
        {
            // An empty rectangle is skipped so no stray frame is drawn; the reversible frame is
            // erased by drawing it again, so callers must repeat the same rectangle and style.
            if (r != Rectangle.Empty)
                ControlPaint.DrawReversibleFrame(r, barva, fs);
        }

        /// <summary>
        /// Vypočítá větší ze dvou os
        /// </summary>
        public static Smer VypocitejSmer(Point smer)
        {
            Smer s = Smer.None;

            // Ties go to the Y axis, and a zero vector yields OsaYPlus, so Smer.None is never
            // returned.
            if (Math.Abs(smer.X) > Math.Abs(smer.Y))
            {
                if (smer.X < 0)
                    s = Smer.OsaXMinus;
                else
                    s = Smer.OsaXPlus;
            }
            else
            {
                if (smer.Y < 0)
                    s = Smer.OsaYMinus;
                else
                    s = Smer.OsaYPlus;
            }
            return s;
        }
    }
}
