/*
 * Draws the predefined-process symbol as a rectangle with two vertical lines set in from its left
 * and right edges, and places its text between those lines. The inset scales with the area's width
 * relative to the norm width, so the proportions hold at any size. Hit-testing treats the whole
 * bounding rectangle as inside, and visitors are sent to this type's own Navstiv overload.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    [Serializable]
    class PreddefinovaneZpracovaniGUI : SymbolGUIPlocha, Rozhrani.IPreddefinovaneZpracovani
    {
        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.PreddefinovaneZpracovani; }
        }

        public PreddefinovaneZpracovaniGUI()
            : base()
        {
        }

        public override NormaRozmer NormaRozmer
        {
            get
            {
                return KnihovnaVyvojovehoDiagramuProgramu.Norma.Rozmer.PreddefinovaneZpracovani;
            }
        }

        float vypocitatDx(float sirka)
        {
            // The inset is 2 norm units scaled to the actual width: if the norm width were 20 and
            // the area 100 wide, dx would be 10, putting the lines at Left+10 and Right-10.
            return 2f / NormaRozmer.Sirka * sirka;
        }

        PointF cara1Start(RectangleF oblast)
        {
            float dx = vypocitatDx(oblast.Width);
            return new PointF(oblast.Left + dx, oblast.Top);
        }
        PointF cara1Konec(RectangleF oblast)
        {
            float dx = vypocitatDx(oblast.Width);
            return new PointF(oblast.Left + dx, oblast.Bottom);
        }
        PointF cara2Start(RectangleF oblast)
        {
            float dx = vypocitatDx(oblast.Width);
            return new PointF(oblast.Right - dx, oblast.Top);
        }
        PointF cara2Konec(RectangleF oblast)
        {
            float dx = vypocitatDx(oblast.Width);
            return new PointF(oblast.Right - dx, oblast.Bottom);
        }

        protected override void vytvorKresbuObjektu(GraphicsPath gp, RectangleF oblast)
        {
            gp.Reset();

            // The rectangle and each inner line start separate figures, so no segment is drawn
            // joining them.
            gp.StartFigure();

            gp.AddRectangle(oblast);

            gp.StartFigure();
            gp.AddLine(cara1Start(oblast),cara1Konec(oblast));

            gp.StartFigure();
            gp.AddLine(cara2Start(oblast), cara2Konec(oblast));

            gp.CloseAllFigures();
        }

        public override bool JeBodUvnitr(Point point)
        {
            return Oblast.Contains(point);
        }

        #region IKomponenta Members

        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get { return null; }
        }

        #endregion

        public override object Akceptuj(Rozhrani.INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            return navstevnik.Navstiv(this, param);
        }

        public override Rectangle UmisteniTextu
        {
            get {
                // The text rectangle runs from the left inner line to the right one, over the full
                // height of the area.
                RectangleF d=Oblast;
                { return (Rectangle.Round(new RectangleF(cara1Start(d), new SizeF(cara2Start(d).X - cara1Start(d).X, cara1Konec(d).Y - cara1Start(d).Y)))); }
                }
        }
    }
}
