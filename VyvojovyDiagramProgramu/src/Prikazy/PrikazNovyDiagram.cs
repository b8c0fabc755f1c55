/*
 * Command that gives the main form one new diagram per execution. The diagram is built with the
 * Delphi language module and added through the form's PridatDiagram.
 */
using KnihovnaVyvojovehoDiagramuProgramu;

namespace VyvojovyDiagramProgramu.Prikazy
{
    /// <summary>
    /// Otevře nový vývojový diagram na nové záložce.
    /// </summary>
    class PrikazNovyDiagram : Prikaz
    {
        FormHlavni formHlavni;

        public PrikazNovyDiagram(FormHlavni formHlavni)
        {
            this.formHlavni = formHlavni;
        }

        public override void Vykonej()
        {
            formHlavni.PridatDiagram(new VyvojovyDiagramGUI(new JazykovyModulDelphi()));
        }
    }
}
