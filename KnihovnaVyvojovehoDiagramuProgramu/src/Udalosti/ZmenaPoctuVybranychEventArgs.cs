using System;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    /// <summary>
    /// Údalost která je volána pokud se změní počet vybraných prvků.
    /// </summary>
    public class ZmenaPoctuVybranychEventArgs : EventArgs
    {
        /// <summary>
        /// Atribut obsahuje informaci o tom kolik je aktuálně vybráno prvků v diagramu.
        /// </summary>
        private int pocet = 0;
        
        /// <summary>
        /// Vlastnost umožňuje číst/nastavit aktuální počet vybraných prvků ve vývojovém diagramu.
        /// </summary>
        public int Pocet
        {
            get { return pocet; }
            // The setter is private, so the count is fixed once the constructor has run. No range
            // check is made, and any int, including zero or a negative value, is kept as given.
            private set { this.pocet = value; }
        }

        /// <summary>
        /// Konstruktor třídy.
        /// </summary>
        /// <param name="pocet">Aktuální počet vybraných prvků ve vývojovém diagramu.</param>
        public ZmenaPoctuVybranychEventArgs(int pocet) : base() { 
            // Goes through the property rather than the field. Both store the value unchanged.
            this.Pocet = pocet; 
        }
    }
}
