using System;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    using Rozhrani;

    /// <summary>
    /// Parametry události Historie zpět.
    /// </summary>
    public class HistorieZpetEventArgs : EventArgs
    {
        /// <summary>
        /// The history entry being undone; it is fixed at construction and read-only for handlers.
        /// </summary>
        private IHistorie historie;
        /// <summary>
        /// Soubor, o který se vrácená operace týká.
        /// </summary>
        public IHistorie Historie
        {
            get
            {
                return historie;
            }
            private set
            {
                historie = value;
            }
        }
        /// <summary>
        /// Vytvoří instanci HistorieZpetEventArgs.
        /// </summary>
        /// <param name="historie">Soubor, o který se vrácená operace týká.</param>
        public HistorieZpetEventArgs(IHistorie historie)
        {
            // Stored as given, so a null history reaches the handlers unchanged.
            Historie = historie;
        }
    }
}
