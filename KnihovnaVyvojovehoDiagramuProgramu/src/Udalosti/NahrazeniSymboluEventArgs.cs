/*
 * Carries event data for a symbol replacement: the replaced symbol and the first and last symbols
 * of the sequence that takes its place. All three are set only by the constructor, and handlers
 * can only read them because the setters are private.
 */
using System;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class NahrazeniSymboluEventArgs : EventArgs
    {
        // fields
        private Rozhrani.ISymbol nahrazen;
        private Rozhrani.ISymbol prvni;
        private Rozhrani.ISymbol posledni;

        // properties
        public Rozhrani.ISymbol Nahrazen
        {
            get { return this.nahrazen; }
            private set { this.nahrazen = value; }
        }

        public Rozhrani.ISymbol PrvniVPosloupnostiNahrazeni
        {
            get { return this.prvni; }
            private set { this.prvni = value; }
        }

        public Rozhrani.ISymbol PosledniVPosloupnostiNahrazeni
        {
            get { return this.posledni; }
            private set { this.posledni = value; }
        }

        /// <summary>
        /// No argument is checked, so nulls, or the same symbol given as both first and last, are
        /// passed through unchanged.
        /// </summary>
        public NahrazeniSymboluEventArgs(Rozhrani.ISymbol nahrazen,
            Rozhrani.ISymbol prvni, Rozhrani.ISymbol posledni)
        {
            this.Nahrazen = nahrazen;
            this.PrvniVPosloupnostiNahrazeni = prvni;
            this.PosledniVPosloupnostiNahrazeni = posledni;
        }
    }
}
