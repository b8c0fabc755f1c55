/*
 * Event data that carries one deleted symbol; the symbol is set once in the constructor and can
 * only be read afterwards.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class VymazaniSymboluEventArgs : EventArgs
    {
        public ISymbol Symbol { get; private set; }

        public VymazaniSymboluEventArgs(ISymbol symbol)
        {
            this.Symbol = symbol;
        }
    }
}
