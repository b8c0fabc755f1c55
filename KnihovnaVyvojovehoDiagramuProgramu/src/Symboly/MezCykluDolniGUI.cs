/*
 * Draws the bottom loop-limit symbol as a six-point outline. It is a rectangle on top, with both
 * lower corners cut inward by a horizontal inset dx that is scaled from the norm width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    internal class MezCykluDolniGUI : SymbolGUIPlocha
    {
        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.MezCykluDolniCast; }
        }

        public MezCykluDolniGUI() : base() { }

        public override NormaRozmer NormaRozmer
        {
            get { return Norma.Rozmer.MezCykluDolniCast; }
        }

        protected override void vytvorKresbuObjektu(GraphicsPath gp, RectangleF oblast)
        {
            gp.Reset();
            // Rescales 4 norm units to the current width so the cut grows with the symbol.
            float dx = 4f / NormaRozmer.Sirka * oblast.Width;
            // Left and right sides run straight down to mid-height, then slope inward by dx to the
            // bottom edge.
            gp.AddPolygon(new PointF[] 
            { 
                new PointF(oblast.Left, oblast.Y + oblast.Height / 2),
                new PointF(oblast.X, oblast.Top),
                new PointF(oblast.Right, oblast.Top),
                new PointF(oblast.Right, oblast.Y + oblast.Height / 2),
                new PointF(oblast.Right - dx, oblast.Bottom),
                new PointF(oblast.X + dx, oblast.Bottom)
            });
        }

        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get { return null; }
        }

        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            return navstevnik.Navstiv(this, param);
        }
    }
}
