/*
 * Event data carrying one DruhEditace value that names the kind of diagram edit, set once in the
 * constructor and read-only afterwards.
 */
using System;

using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class EditaceDiagramuEventArgs : EventArgs
    {
        public DruhEditace Editace { get; private set; }
        public EditaceDiagramuEventArgs(DruhEditace editace)
        {
            Editace = editace;
        }
    }
}
