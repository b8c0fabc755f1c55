using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    /// <summary>
    /// Parametry dálosti BlokOdebran.
    /// </summary>
    [Serializable]
    public class BlokOdebranEventArgs : EventArgs
    {
       /// <summary>
        /// Odebraný blok.
        /// </summary>
        public IBlok Blok { get; private set; }

        /// <summary>
        /// Konstruktor parametrů události BlokOdebran.
        /// </summary>
        /// <param name="blok">Odebraný blok.</param>
        public BlokOdebranEventArgs(IBlok blok)
        {
            // The block is stored exactly as passed, including null, and the property cannot be
            // changed after construction.
            this.Blok = blok;
        }
    }
}
