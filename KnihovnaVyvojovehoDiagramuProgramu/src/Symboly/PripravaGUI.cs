/*
 * Draws a hexagon with pointed left and right ends at mid-height and flat top and bottom edges
 * inset by dx. The text box is derived from the drawn path's vertices, so the text sits between
 * the inset corners.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    [Serializable]
    class PripravaGUI : SymbolGUIPlocha, IPriprava
    {
        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.Priprava; }
        }

        public PripravaGUI() : base() { }

        public override NormaRozmer NormaRozmer
        {
            get { return Norma.Rozmer.Priprava; }
        }

        /// <summary>
        /// Converts 4 norm units into pixels for the given width; for example, a norm width of 40
        /// and a width of 120 give 12.
        /// </summary>
        private float vypocitatDx(float sirka)
        {
            return 4f / NormaRozmer.Sirka * sirka;
        }

        protected override void vytvorKresbuObjektu(GraphicsPath gp, RectangleF oblast)
        {
            float dx = vypocitatDx(oblast.Width);
            gp.Reset();
            // Vertex order matters: UmisteniTextu reads indices 1, 4 and 5 of this list.
            gp.AddPolygon(new PointF[] 
            { 
                new PointF(oblast.Left, oblast.Y + oblast.Height / 2),
                new PointF(oblast.X + dx, oblast.Top),
                new PointF(oblast.Right - dx, oblast.Top),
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

        public override Rectangle UmisteniTextu
        {
            get
            {
                // Top-left inset corner (index 1) gives the origin. Bottom-right inset x (index 4)
                // minus it gives the width. The bottom y (index 5) gives the height. For X=0,
                // width 120 and dx=12 this is x=12 and w=96.
                float x = this.UdajeOKresbe.Points[1].X;
                float y = this.UdajeOKresbe.Points[1].Y;
                float w = this.UdajeOKresbe.Points[4].X - x;
                float h = this.UdajeOKresbe.Points[5].Y - y;
                return Rectangle.Round(new RectangleF(x,y,w,h));
            }
        }
    }
}
