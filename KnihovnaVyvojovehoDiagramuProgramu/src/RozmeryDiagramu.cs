using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// A4 page size in millimetres, width before height, so portrait orientation.
    /// </summary>
    static class RozmeryDiagramu
    {
        /// <summary>
        /// Rozměry A4 v mm.
        /// </summary>
        public static readonly SizeF A4 = new SizeF(210f, 297f);
    }
}
