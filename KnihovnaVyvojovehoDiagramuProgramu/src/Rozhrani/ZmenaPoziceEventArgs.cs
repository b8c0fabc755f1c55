/*
 * Immutable event data for a position change: a position, an offset and a PricinaZmenyPozice
 * cause, all set once in the constructor.
 */
using System;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
    public class ZmenaPoziceEventArgs : EventArgs
    {
        public PricinaZmenyPozice PricinaZmeny { get; private set; }
        public System.Drawing.Point Pozice { get; private set; }
        public System.Drawing.Point Offset { get; private set; }
        public ZmenaPoziceEventArgs(System.Drawing.Point pozice, System.Drawing.Point offset, PricinaZmenyPozice pricina)
        {
            Pozice  = pozice;
            Offset = offset;
            PricinaZmeny = pricina;
        }
    }
}
