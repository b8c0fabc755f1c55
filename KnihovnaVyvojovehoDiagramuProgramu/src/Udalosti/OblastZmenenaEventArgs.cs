using System;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    /// <summary>
    /// Třída sloužící k parametrům události oznamující změnu oblasti pro kreslení
    /// </summary>
    public class OblastZmenenaEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor, so the area cannot change after the event is raised.
        /// </summary>
        private Rectangle _novaOblast;
        /// <summary>
        /// Vlastnost sloužící k definování nové oblasti pro kreslení
        /// </summary>
        public Rectangle NovaOblast
        {
            get { return _novaOblast; }
            private set { _novaOblast = value; }
        }

        /// <summary>
        /// Konstruktor inicializující objekt na základě nové oblasti
        /// </summary>
        /// <param name="novaOblast">Nová oblast</param>
        public OblastZmenenaEventArgs(Rectangle novaOblast)
        {
            NovaOblast = novaOblast;
        }
    }
}
