using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    /// <summary>
    /// Poskytuje informace o události <see cref="VyvojovyDiagramInfo.ZmenaAktivity"/>.
    /// </summary>
    public class ZmenaAktivityEventArgs : EventArgs
    {
        /// <summary>
        /// Informuje o tom, jestli je diagram aktivní.
        /// </summary>
        public bool Aktivni { get; private set; }
        /// <summary>
        /// Vytvoří novou instanci třídy <see cref="ZmenaAktivityEventArgs"/> s nastaveným atributem <see cref="Aktivni"/>.
        /// </summary>
        /// <param name="aktivni">Stav attributu <see cref="Aktivni"/> typu <see cref="bool"/>.</param>
        public ZmenaAktivityEventArgs(bool aktivni)
        {
            Aktivni = aktivni;
        }
    }
    /// <summary>
    /// Poskytuje informace o události <see cref="VyvojovyDiagramInfo.DiagramPridan"/>.
    /// </summary>
    public class DiagramPridanEventArgs : EventArgs
    {
        /// <summary>
        /// Přidaný diagram.
        /// </summary>
        public IVyvojovyDiagram Pridan { get; private set; }
        /// <summary>
        /// Vytvoří novou instanci třídy <see cref="DiagramPridanEventArgs"/> s nastaveným atributem <see cref="Pridan"/>.
        /// </summary>
        /// <param name="pridan">Hodnota attributu <see cref="Pridan"/> typu <see cref="IVyvojovyDiagram"/>.</param>
        public DiagramPridanEventArgs(IVyvojovyDiagram pridan)
        {
            Pridan = pridan;
        }
    }
}
