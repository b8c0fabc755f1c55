/*
 * Event data that carries the VyvojovyDiagramGUI that was removed. The constructor sets it once,
 * and the private setter leaves it read-only for handlers.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class DiagramOdebranEventArgs : EventArgs
    {
        /// <summary>
        /// Odebraný diagram.
        /// </summary>
        private VyvojovyDiagramGUI odebran;

        #region Vlastnosti

        /// <summary>
        /// Odebraný diagram.
        /// </summary>
        public VyvojovyDiagramGUI Odebran
        {
            get { return odebran; }
            private set { odebran = value; }
        }

        #endregion

        #region Konstruktory

        /// <summary>
        /// The diagram is stored as given, with no null check.
        /// </summary>
        public DiagramOdebranEventArgs(VyvojovyDiagramGUI odebran)
        {
            Odebran = odebran;
        }

        #endregion
    }
}
