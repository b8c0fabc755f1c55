using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Event argumenty k události SpojeniVytvoreno
    /// </summary>
    class SpojeniVytvorenoEventArgs : EventArgs
    {
		/// <summary>
        /// Spojené symboly
		/// </summary>
        public Rozhrani.ISymbol Prvni { get; private set; }

        /// <summary>
        /// Second connected symbol; the order follows the constructor arguments.
        /// </summary>
        public Rozhrani.ISymbol Druhy { get; private set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="prvni">Spojený symbol</param>
        /// <param name="druhy">Druhý spojený symbol</param>
        public SpojeniVytvorenoEventArgs(Rozhrani.ISymbol prvni, Rozhrani.ISymbol druhy)
        {
			// Both symbols are stored unchecked and may be null.
			Prvni  = prvni;
            Druhy = druhy;
        }
    }
}
