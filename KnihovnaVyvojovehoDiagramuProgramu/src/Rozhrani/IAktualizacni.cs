using System.Drawing.Drawing2D;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
    /// <summary>
    /// Implemented by objects that recompute their geometry on demand.
    /// </summary>
    internal interface IAktualizacni
    {
        /// <summary>
        /// Vypocita body a souradnice spojeni.
        /// </summary>
        void Aktualizuj();
    }
}
