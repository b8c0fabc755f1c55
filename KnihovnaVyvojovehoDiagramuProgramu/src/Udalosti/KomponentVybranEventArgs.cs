/*
 * Event data that carries the IKomponenta that was selected. The constructor sets it once, and
 * Symbol exposes it read-only.
 */
using System;
using System.Runtime.CompilerServices;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class KomponentVybranEventArgs : EventArgs
    {
        private IKomponenta symbol;

        #region Vlastnosti

        public IKomponenta Symbol
        {
            get { return symbol; }
            private set { symbol = value; }
        }
        #endregion

        #region Konstruktory

        /// <summary>
        /// A null symbol is accepted and stored as is.
        /// </summary>
        public KomponentVybranEventArgs(IKomponenta symbol)
        {
            Symbol = symbol;
        }

        #endregion
    }
}
