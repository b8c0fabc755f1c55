using System;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
    /// <summary>
    /// Obsahuje data pro událost změny velikosti.
    /// </summary>
    public class ZmenaVelikostiEventArgs : EventArgs
    {
        /// <summary>
        /// Zvetseni o dany rozmer.
        /// </summary>
        private Size zvetseni;

        /// <summary>
        /// Velikost.
        /// </summary>
        private Size velikost;

        /// <summary>
        /// Zvetseni o dany rozmer.
        /// </summary>
        public Size Zvetseni
        {
            get { return zvetseni; }
            private set { zvetseni = value; }
        }

        /// <summary>
        /// Velikost.
        /// </summary>
        public Size Velikost
        {
            get { return velikost; }
            private set { velikost = value; }
        }

        /// <summary>
        /// Both values are fixed at construction. The setters are private, so handlers can only
        /// read the size and the increase.
        /// </summary>
        public ZmenaVelikostiEventArgs(Size velikost, Size zvetseni)
        {
            Velikost = velikost;
            Zvetseni = zvetseni;
        }
    }
}
