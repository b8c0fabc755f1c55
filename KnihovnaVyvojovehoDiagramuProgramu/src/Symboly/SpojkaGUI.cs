/*
 * Draws the connector symbol as an ellipse that fills its area. Its text may use the whole area,
 * and visitors are sent to this type's own Navstiv overload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    [Serializable]
    class SpojkaGUI : SymbolGUIPlocha, ISpojka, ISymbolPlocha
    {

        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.Spojka; }
        }

        public SpojkaGUI()
        {
        }

        public override NormaRozmer NormaRozmer
        {
            get
            {
                return KnihovnaVyvojovehoDiagramuProgramu.Norma.Rozmer.Spojka;
            }
        }

        protected override void vytvorKresbuObjektu(System.Drawing.Drawing2D.GraphicsPath gp, RectangleF oblast)
        {
            gp.Reset();
            // A zero width or height skips the arc, which leaves the path empty after Reset.
            if (oblast.Width != 0 && oblast.Height != 0)
            {
                // Start angle 0 and sweep 360 trace the full ellipse inscribed in the area.
                gp.AddArc(oblast, 0, 360);
            }            
        }

        #region IKomponenta Members

        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get { return null; }
        }

        #endregion

        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            return navstevnik.Navstiv(this, param);
        }

        public override Rectangle UmisteniTextu
        {
            get { return Oblast; }
        }
    }
}
