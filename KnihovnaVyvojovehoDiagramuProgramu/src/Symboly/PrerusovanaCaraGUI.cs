using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    /// <summary>
    /// Dashed line symbol with no area and no diagram element of its own.
    /// </summary>
    class PrerusovanaCaraGUI : SymbolGUIBezPlochy
    {
        /// <summary>
        /// Vrací <see cref="Norma.Symboly.PrerusovanaCara"/>.
        /// </summary>
        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.PrerusovanaCara; }
        }

        /// <summary>
        /// Konstruktor <see cref="PrerusovanaCaraGUI"/>.
        /// </summary>
        public PrerusovanaCaraGUI() : base()
        {
        }

        /// <summary>
        /// Vrací null.
        /// </summary>
        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get { return null; }
        }
        
        ///<inheritdoc/>
        public override NormaRozmer NormaRozmer
        {
            get { return Norma.Rozmer.PrerusovanaCara; }
        }
        
        ///<summary>Volá metodu Navstiv(PrerusovanaCaraGUI, object param) navštěvníka navstevnik. K implementaci vzoru návštěvník.
        ///</summary>
        ///<param name="navstevnik">navstevnik - Objekt, který implementuje rozhraní <see cref="INavstevnikSymboluVyvojovehoDiagramu"/>.</param>
        ///<param name="param">Libovolný objekt.</param>
        ///<returns>Návratová hodnota závisí na implementaci rozhraní <see cref="INavstevnikSymboluVyvojovehoDiagramu"/>.</returns>
        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            return navstevnik.Navstiv(this, param);
        }

        /// <summary>
        /// Vykreslení symbolu. Volá <see cref="SymbolGUIBezPlochy.Kresli(Graphics, Pen, Brush)"/>.
        /// </summary>
        /// <param name="grfx">Plocha ke kresleni.</param>
        /// <param name="pero">Pero.</param>
        /// <param name="stetec">Štětec.</param>
        public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            // Uses a pen one unit wider than the given one and dashed, and disposes it after
            // drawing.
            using (Pen p = new Pen(pero.Color, pero.Width + 1))
            {
                p.DashStyle = DashStyle.Dash;
                base.Kresli(grfx, p, stetec);
            }
        }
    }
}
