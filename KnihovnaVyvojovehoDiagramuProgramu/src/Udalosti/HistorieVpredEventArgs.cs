using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    /// <summary>
    /// Třída parametrů události <see cref="HistorieVpredEventHandler"/>.
    /// </summary>
    public class HistorieVpredEventArgs : EventArgs
    {
        /// <summary>
        /// Historie, kde padl požadavek na provedení akce vpřed.
        /// </summary>
        public IHistorie Historie { get; private set; }

        /// <summary>
        /// Konstruktor parametrů události <see cref="HistorieVpredEventArgs"/>.
        /// </summary>
        /// <param name="historie">Historie, která padl požadavek na provedení akce vpřed.</param>
        public HistorieVpredEventArgs(IHistorie historie)
        {
            // The history object is kept exactly as passed, including null, so a handler can reach
            // the history where the forward step was requested.
            this.Historie = historie;
        }
    }
}
