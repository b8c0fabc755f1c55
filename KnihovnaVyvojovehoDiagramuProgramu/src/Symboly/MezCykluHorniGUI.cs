/*
 * Draws the upper cycle-limit symbol as a six-point outline. The bottom edge is flat and the sides
 * are vertical up to mid-height, and above that both upper corners are cut off diagonally. The
 * symbol reports its own id and standard size, has no associated element, and passes visitors to
 * their overload for this type.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    internal class MezCykluHorniGUI : SymbolGUIPlocha
    {
        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.MezCykluHorniCast; }
        }

        public MezCykluHorniGUI()
        {
        }

        public override NormaRozmer NormaRozmer
        {
            get { return Norma.Rozmer.MezCykluHorniCast; }
        }

        protected override void vytvorKresbuObjektu(GraphicsPath gp, RectangleF oblast)
        {
            gp.Reset();

            float zmenseni = (4 / NormaRozmer.Sirka) * oblast.Width;

            // Points run clockwise from the left midpoint: up to the top edge inset by zmenseni,
            // across it, down to the right midpoint, straight down to the bottom-right, then to
            // the bottom-left. The polygon closes back to the start.
            gp.AddPolygon(new PointF[] {
                new PointF(oblast.Left, oblast.Y + oblast.Height / 2),
                new PointF(oblast.X + zmenseni, oblast.Top),
                new PointF(oblast.Right - zmenseni, oblast.Top),

                new PointF(oblast.Right , oblast.Y + oblast.Height / 2),
                new PointF(oblast.Right, oblast.Bottom),
                new PointF(oblast.X, oblast.Bottom)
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
