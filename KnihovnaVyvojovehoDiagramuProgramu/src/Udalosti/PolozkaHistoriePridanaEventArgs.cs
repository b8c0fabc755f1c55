/*
 * Empty event arguments; a handler learns only that the event fired.
 */
using System;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class PolozkaHistoriePridanaEventArgs : EventArgs
    {
    }
}
