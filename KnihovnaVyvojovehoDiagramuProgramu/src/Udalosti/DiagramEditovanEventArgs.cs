using System;
using KnihovnaVyvojovehoDiagramuProgramu.Symboly;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    /// <summary>
    /// Event data telling listeners which kind of edit was made to the diagram.
    /// </summary>
    public class DiagramEditovanEventArgs : EventArgs
    {
        /// <summary>
        /// Set in the constructor, but the public setter lets handlers change it afterwards.
        /// </summary>
        VyvojovyDiagram.DruhEditace editace;

        public VyvojovyDiagram.DruhEditace Editace
        {
            get { return editace; }
            set { editace = value; }
        }
        /// <summary>
        /// Data události o editaci vývojového diagramu.
        /// </summary>
        /// <param name="druhEditace">Informuje o typu editace ve vývojovém diagramu.</param>
        public DiagramEditovanEventArgs(VyvojovyDiagram.DruhEditace druhEditace)
        {
            this.Editace = druhEditace;
        }
    }
}
