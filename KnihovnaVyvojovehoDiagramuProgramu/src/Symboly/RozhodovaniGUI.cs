/*
 * Describes the decision symbol as a diamond inscribed in its bounding area, with its norm id and
 * standard dimensions. The outline is written into a GraphicsPath, visitors reach it through
 * Akceptuj, and text goes in the central half of the area.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    [Serializable]
    class RozhodovaniGUI :
        SymbolGUIPlocha,
        IRozhodovani
    {
        public override Norma.Symboly Id { get { return Norma.Symboly.Rozhodovani; } }
        public RozhodovaniGUI()
        {
        }

        public override NormaRozmer NormaRozmer
        {
            get
            {
                return Norma.Rozmer.Rozhodovani;
            }
        }

        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get
            {
                return null;
            }
        }

        protected override void  vytvorKresbuObjektu(System.Drawing.Drawing2D.GraphicsPath gp, RectangleF oblast)
        {

            // Clearing the path first keeps repeated redraws from stacking outlines.
            gp.Reset();
            PointF bod = oblast.Location;
            // Vertices are the left, top, right and bottom edge midpoints; an area at (0,0) sized
            // 100x60 gives (0,30), (50,0), (100,30), (50,60).
            gp.AddPolygon(new PointF[] {
                new PointF(bod.X,
                           bod.Y+oblast.Height/2),
                new PointF(bod.X+oblast.Width/2,
                           bod.Y+0),
                new PointF(bod.X+oblast.Width,
                           bod.Y+oblast.Height/2),          
                new PointF(bod.X+oblast.Width/2,
                           bod.Y+oblast.Height)                    
            });
        }



        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            // Double dispatch lets the visitor select its overload for this symbol type.
            return navstevnik.Navstiv(this, param);
        }

        public override Rectangle UmisteniTextu
        {
            get {
                Rectangle r= this.Oblast;
                int dx = (int)Math.Round( 0.25f * r.Width);
                int dy = (int)Math.Round( 0.25f * r.Height);
                // For a 100x60 area, dx=25 and dy=15, so each side shrinks and a centred 50x30 box
                // remains, with its corners on the diamond's edges.
                r.Inflate(-dx, -dy);
                return r;
                }
        }
    }
}
