/*
 * Draws the terminal symbol as a capsule: two half-ellipse ends joined by straight top and bottom
 * edges. Its text area is the bounding rectangle with 2.5 standard units, scaled to the actual
 * width, trimmed from each side, which keeps text clear of the rounded ends. Like the other
 * symbols it reports its id and standard size, has no element, and hands visitors to their
 * overload.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    [Serializable]
    class MezniZnackaGUI : SymbolGUIPlocha, IMezniZnacka
    {
        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.MezniZnacka; }
        }

        public MezniZnackaGUI()
        {
        }

        public override NormaRozmer NormaRozmer
        {
            get { return Norma.Rozmer.MezniZnacka; }
        }

        public override Rectangle UmisteniTextu
        {
            get
            {
                Rectangle normalniOblast = Oblast;
                // Worked example: with a standard width of 50 and an actual width of 100, each end
                // takes 100 * 2.5 / 50 = 5 pixels, which leaves a 90-pixel text strip starting 5
                // pixels in.
                SizeF konce = new SizeF(normalniOblast.Width * 2.5f / NormaRozmer.Sirka,
                    normalniOblast.Height);

                return Rectangle.Round(new RectangleF(
                    new PointF(normalniOblast.X + konce.Width, normalniOblast.Top),
                    new SizeF(normalniOblast.Width - 2 * konce.Width, konce.Height)));
            }
        }

        protected override void vytvorKresbuObjektu(GraphicsPath gp, RectangleF oblast)
        {
            gp.Reset();
            // A zero-width or zero-height area leaves the path empty, so no arcs are built in a
            // degenerate rectangle.
            if (oblast.Width == 0 || oblast.Height == 0)
                return;
            gp.StartFigure();
            GraphicsPath levyOblouk = new GraphicsPath();
            GraphicsPath pravyOblouk = new GraphicsPath();
            // Each end arc sits in a full-height rectangle 5 scaled standard units wide, so its
            // half-ellipse bulges by 2.5 units, the same inset UmisteniTextu uses.
            SizeF velKrivky = new SizeF(oblast.Width * 5 / NormaRozmer.Sirka, oblast.Height);
            RectangleF krivka1 = new RectangleF(oblast.Location, velKrivky);
            RectangleF krivka2 = new RectangleF(new PointF(oblast.Right - velKrivky.Width, oblast.Top), velKrivky);
            // Screen angles run clockwise. The left arc starts at the bottom (90°) and sweeps
            // through the left side to the top. The right arc starts at the top (-90°) and sweeps
            // through the right side to the bottom.
            levyOblouk.AddArc(krivka1, 90, 180);
            pravyOblouk.AddArc(krivka2, -90, 180);

            // The line runs from the left arc's bottom point to the right arc's bottom point.
            // AddPath with connect set to true then joins each arc to the current end point, which
            // supplies the top edge between the arcs.
            gp.AddLine(levyOblouk.PathPoints[0], pravyOblouk.PathPoints[pravyOblouk.PointCount - 1]);
            gp.AddPath(levyOblouk, true);
            gp.AddPath(pravyOblouk, true);
            gp.CloseFigure();
            // The arc paths only supply geometry, and AddPath has already added their points to
            // gp, so they can be disposed here.
            levyOblouk.Dispose();
            pravyOblouk.Dispose();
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
