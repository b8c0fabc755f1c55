/*
 * Command that shows the generated code of the main form's current diagram in a new modeless
 * window owned by that form. With no current diagram it does nothing.
 */
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace VyvojovyDiagramProgramu.Prikazy
{
    /// <summary>
    /// Zobrazí kód vývojového diagramu na vybrané záložce.
    /// </summary>
    class PrikazKod : Prikaz
    {
        FormHlavni formHlavni;

        public PrikazKod(FormHlavni formHlavni)
        {
            this.formHlavni = formHlavni;
        }

        public override void Vykonej()
        {
            IVyvojovyDiagram diagram = formHlavni.AktualniDiagram;
            if (diagram == null) return;
            FormKod formKod = new FormKod();
            formKod.Kod = diagram.Kod.Kod;
            formKod.Show(formHlavni);
        }
    }
}
