using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    /// <summary>
    /// Parametry události BlokPridan.
    /// </summary>
    [Serializable]
    public class BlokPridanEventArgs : EventArgs
    {
        /// <summary>
        /// Přidaný blok.
        /// </summary>
        public IBlok Blok { get; private set; }

        /// <summary>
        /// Konstruktor parametrů události BlokPridan.
        /// </summary>
        /// <param name="blok">Přidaný blok.</param>
        public BlokPridanEventArgs(IBlok blok)
        {
            // The block is stored exactly as passed, including null, and the property cannot be
            // changed after construction.
            this.Blok = blok;
        }
    }
}
