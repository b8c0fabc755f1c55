using System;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Bod na mřížce, který je součastí mřížky.
    /// </summary>
    [Serializable]
    class BodMrizky : Rozhrani.IBodMrizky, Rozhrani.IKresleny, Rozhrani.IUrceniPolohy
    {
        /// <summary>
        /// Pozice bodu na mřížce, jeho pozice a oblast kde se nachází
        /// </summary>
        private PointF pozice;
		/// <summary>
        /// Šířka bodů mřížky
		/// </summary>
        public int Sirka { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="urceni">Určení, které v rámci mřížky nese</param>
        /// <param name="pozice">Pozice v souřadném systému</param>
        /// <param name="ukotveni">Delegát, pro ukotvení</param>
        public BodMrizky(object urceni, PointF pozice, Rozhrani.UkotveniCallback ukotveni = null)
        {
            // The width is set before Pozice so the area computed by the Pozice setter uses it; a
            // later width change does not recompute Oblast until Pozice is set again.
            Sirka = 10;
            Urceni = urceni;
            Pozice = pozice;
            Ukotveni = ukotveni;
        }

        /// <summary>
        /// Pozice bodu, mění se při změnách jeho pozice
        /// </summary>
        public PointF Pozice
        {
            get
            {
                return pozice;
            }
            set
            {
                // Every position change also recomputes Oblast, keeping hit testing in step with
                // the drawn square.
                pozice = value;     // předáme pozici

                // Vypočítáme ohraničující obdelník
                Oblast = PomocneMetody.VytvorRectangle(value, Sirka);
            }
        }

        /// <summary> 
        /// Určení bodu, které v rámci mřížky nese, stačí přetypovat
        /// Jednotlivé hodnoty určují pouze integer čísla v rámci mřížky, isou přidávány po jedné.
        /// </summary>
        public object Urceni { get; private set; }

        /// <summary> 
        /// Oblast bodu mřížky
        /// </summary>
        public RectangleF Oblast { get; private set; }
		
        /// <summary> 
        /// Delegát, pro navšstívení urbritého ukotvení
        /// </summary>
        public Rozhrani.UkotveniCallback Ukotveni { get; set; }

        #region IKresleny Members

        /// <summary>
        /// Provede kreslení bodu.
        /// </summary>
        /// <param name="grfx">Grafika prvku, který jej vykresluje</param>
        /// <param name="pero">Pero prvku</param>
        /// <param name="stetec">Štětec prvku</param>
        public void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
			// The float area is rounded to whole pixels because GDI+ integer drawing overloads are
			// used.
			Rectangle rect = Rectangle.Round(Oblast);

			// Nakreslíme čtverec bodu
            grfx.FillRectangle(stetec, rect);
            grfx.DrawRectangle(pero, rect);
        }

        #endregion

        #region IBodMrizky Members

        /// <summary>
        /// Ověřuje zda bod pod myší je v oblasti bodu uvnitř bodu mřížky
        /// </summary>
        /// <param name="point">Bod pod myší</param>
        /// <returns>Je bod je pod myší uvnitř bodu?</returns>
        public bool JeBodUvnitr(Point point)
        {
            // RectangleF.Contains includes the left and top edges but excludes the right and
            // bottom ones.
            return Oblast.Contains(point);
        }

        #endregion

    }
}
