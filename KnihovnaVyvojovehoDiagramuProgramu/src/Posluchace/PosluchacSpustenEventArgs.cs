/*
 * Event data for a listener-started notification; it carries no values beyond the base EventArgs.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Posluchace
{
    public class PosluchacSpustenEventArgs : EventArgs
    {
        public PosluchacSpustenEventArgs()
        {
        }
    }
}
