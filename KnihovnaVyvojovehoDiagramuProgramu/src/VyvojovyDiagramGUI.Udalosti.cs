/*
 * Raises the diagram's seven events. Each protected virtual On method reads its event's delegate
 * into a local variable. It then invokes that delegate with this diagram as sender only when
 * something is subscribed, and does nothing otherwise. Derived classes can override these methods
 * to add behaviour around raising.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    partial class VyvojovyDiagramGUI
    {
        protected virtual void OnPridaniSymbolu(PridaniSymboluEventArgs e)
        {
            // The test and the call both use the local copy, so if another thread unsubscribes
            // between them, the call still cannot hit a null delegate. The same pattern repeats in
            // every method below.
            PridaniSymboluEventHandler temp = PridaniSymbolu;
            if (temp != null)
                temp(this, e);
        }

        protected virtual void OnVymazaniSymbolu(VymazaniSymboluEventArgs e)
        {
            VymazaniSymboluEventHandler temp = VymazaniSymbolu;
            if (temp != null)
                temp(this, e);
        }

        protected virtual void OnZmenaPoctuVybranych(ZmenaPoctuVybranychEventArgs e)
        {
            ZmenaPoctuVybranychEventHandler temp = ZmenaPoctuVybranych;
            if (temp != null)
                temp(this, e);
        }

        protected virtual void OnZmenaVelikosti(ZmenaVelikostiEventArgs e)
        {
            ZmenaVelikostiEventHandler temp = ZmenaVelikosti;
            if (temp != null)
                temp(this, e);
        }

        protected virtual void OnSymbolVybran(KomponentVybranEventArgs e)
        {
            KomponentVybranEventHandler temp = SymbolVybran;
            if (temp != null)
                temp(this, e);
        }

        protected virtual void OnNahrazeniSymbolu(NahrazeniSymboluEventArgs e)
        {
            NahrazeniSymboluEventHandler temp = NahrazeniSymbolu;
            if (temp != null)
                temp(this, e);
        }

        protected virtual void OnEditaceDiagramu(EditaceDiagramuEventArgs e)
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<EditaceDiagramuEventArgs> temp = EditaceDiagramu;
            if (temp != null)
                temp(this, e);
        }
    }
}
