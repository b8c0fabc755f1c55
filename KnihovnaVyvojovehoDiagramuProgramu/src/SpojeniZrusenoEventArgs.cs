using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    using Rozhrani;

    /// <summary>
    /// Parametry události Propojeni zrušeno
    /// </summary>
    internal class SpojeniZrusenoEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the first symbol of the removed link; it is set once in the constructor, since the
        /// setter is private.
        /// </summary>
        private ISymbol prvni;
        /// <summary>
        /// První zrušený symbol
        /// </summary>
        public ISymbol Prvni
        {
            get
            {
                return prvni;
            }
            private set
            {
                prvni = value;
            }
        }

        /// <summary>
        /// Holds the second symbol of the removed link; only the constructor assigns it.
        /// </summary>
        private ISymbol druhy;
        /// <summary>
        /// druhý zrušený symbol
        /// </summary>
        public ISymbol Druhy
        {
            get
            {
                return druhy;
            }
            private set
            {
                druhy = value;
            }
        }

        /// <summary>
        /// Vytvoří instanci SpojeniZrusenoEventArgs
        /// </summary>
        /// <param name="prvni">První symbol</param>
        /// <param name="druhy">Druhý symbol</param>
        public SpojeniZrusenoEventArgs(ISymbol prvni, ISymbol druhy)
        {
            // Both symbols are stored as given, with no null check, so handlers must allow either
            // to be null.
            Prvni = prvni;
            Druhy = druhy;
        }
    }
}
