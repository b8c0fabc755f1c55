/*
 * Carries event data for one added component. The constructor stores it unchecked, and handlers
 * can only read it because the setter is private.
 */
using System;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class PridaniSymboluEventArgs : EventArgs
    {
        // fields
        private Rozhrani.IKomponenta symbol;

        // properties
        public Rozhrani.IKomponenta Symbol
        {
            get { return this.symbol; }
            private set { this.symbol = value; }
        }

        public PridaniSymboluEventArgs(Rozhrani.IKomponenta symbol)
        {
            this.Symbol = symbol;
        }
    }
}
