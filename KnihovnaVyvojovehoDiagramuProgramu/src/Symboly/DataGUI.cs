/*
 * Draws a parallelogram symbol whose top edge is shifted right and bottom edge shifted left by an
 * offset scaled from the norm width. vytvorKresbuObjektu builds the outline into a supplied path
 * for a given area. The anchor methods read Oblast and place connection points at the middle of
 * each edge. Visitors reach the symbol through Akceptuj.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    [Serializable]
    class DataGUI : SymbolGUIPlocha, IData
    {
        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.Data; }
        }

        public DataGUI() : base() { }

        public override NormaRozmer NormaRozmer
        {
            get { return Norma.Rozmer.Data; }
        }



        protected override void vytvorKresbuObjektu(GraphicsPath gp, RectangleF oblast)
        {
            // Clearing the path first keeps repeated redraws from stacking old outlines.
            gp.Reset();
            // The offset is 7 norm units rescaled to the real width; for example, a norm width of
            // 35 and an area width of 140 give 7/35*140 = 28 pixels.
            gp.AddPolygon(new PointF[] {
                new PointF(oblast.X + 7f/NormaRozmer.Sirka * oblast.Width, oblast.Y),
                new PointF(oblast.Right, oblast.Y),
                new PointF(oblast.Right - 7f/NormaRozmer.Sirka * oblast.Width, oblast.Bottom),
                new PointF(oblast.X, oblast.Bottom) });
            gp.CloseFigure();
        }

        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get { return null; }
        }

        public override Point DolniUkotveni()
        {
            Rectangle oblast = this.Oblast;
            return new Point(oblast.X + oblast.Width / 2, oblast.Y + oblast.Height);
        }

        public override Point HorniUkotveni()
        {
            Rectangle oblast = this.Oblast;
            return new Point(oblast.X + oblast.Width / 2, oblast.Y);
        }

        public override Point LeveUkotveni()
        {
            Rectangle oblast = this.Oblast;
            // Takes half the slant offset at half the height, which is the midpoint of the slanted
            // left edge; in the example above it is X+14. Point.Round rounds it to whole pixels.
            return Point.Round(new PointF(oblast.X + 7f / NormaRozmer.Sirka * oblast.Width / 2, oblast.Y + oblast.Height / 2));
        }

        public override Point PraveUkotveni()
        {
            Rectangle oblast = this.Oblast;
            return Point.Round(new PointF(oblast.Right - 7f / NormaRozmer.Sirka * oblast.Width / 2, oblast.Y + oblast.Height / 2));
        }

        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            return navstevnik.Navstiv(this, param);
        }
    }
}
