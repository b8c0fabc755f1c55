using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Rozměr symbolu podle normy v mm.
    /// </summary>
    [Serializable]
    public struct NormaRozmer
    {
        private int sirka;
        private int vyska;

        /// <summary>
        /// Šířka v mm.
        /// </summary>
        public int Sirka
        {
            get { return sirka; }
        }

        /// <summary>
        /// Výška v mm.
        /// </summary>
        public int Vyska
        {
            get { return vyska; }
        }

        /// <summary>
        /// Values are whole millimetres with no validation. There is no setter, so a size changes
        /// only by creating a new value.
        /// </summary>
        public NormaRozmer(int sirka, int vyska)
        {
            this.sirka = sirka;
            this.vyska = vyska;
        }
    }
}
