/*
 * Base for commands; each subclass carries out its action in Vykonej.
 */
using System.Windows.Forms;


namespace VyvojovyDiagramProgramu.Prikazy
{
    abstract class Prikaz
    {
        public abstract void Vykonej();

    }
}
