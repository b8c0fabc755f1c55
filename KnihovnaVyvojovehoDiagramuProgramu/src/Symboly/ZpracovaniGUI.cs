/*
 * Processing block symbol. Its outline is a plain rectangle filling the given area, its normative
 * size comes from Norma.Rozmer.Zpracovani, and visitors reach it through Akceptuj.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    /// <summary>
    /// Symbol, který v grafickém prostředí reprezentuje blok zpracování
    /// </summary>
    [System.Serializable]
    class ZpracovaniGUI : SymbolGUIPlocha, IZpracovani
    {
        public override Norma.Symboly Id
        {
            get
            {
                return Norma.Symboly.Zpracovani;
            }
        }

        //konstruktor
        public ZpracovaniGUI()
            : base()
        {
        }

        /// <summary>
        /// Norma, podle které je symbol vytvořen
        /// </summary>
        public override NormaRozmer NormaRozmer
        {
            get
            {
                return Norma.Rozmer.Zpracovani;
            }
        }

        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get
            {
                return null;
            }
        }

        protected override void vytvorKresbuObjektu(GraphicsPath gp, RectangleF oblast)
        {
            // Reset first, so each call replaces the outline instead of adding to it; the base
            // class calls this on every resize.
            gp.Reset();
            gp.AddRectangle(oblast);
        }

        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            // Double dispatch: this selects the visitor's overload for ZpracovaniGUI.
            return navstevnik.Navstiv(this, param);
        }
    }
}
