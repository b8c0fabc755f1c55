/*
 * Empty event data that only signals that the history was cleared.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class HistorieVymazanaEventArgs : EventArgs
    {
        #region Konstruktory

        public HistorieVymazanaEventArgs()
        {
        }

        #endregion
    }
}
