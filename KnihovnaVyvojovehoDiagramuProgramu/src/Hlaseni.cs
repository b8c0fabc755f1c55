/*
 * Shows a modal error box titled "Chyba" with an OK button and error icon. The second overload
 * then focuses the given control once the box is closed.
 */
using System.Windows.Forms;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    public static class Hlaseni
    {
        public static void Chyba(string zprava)
        {
            MessageBox.Show(zprava, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Chyba(string zprava, Control control)
        {
            MessageBox.Show(zprava, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            control.Focus();
        }
    }
}
