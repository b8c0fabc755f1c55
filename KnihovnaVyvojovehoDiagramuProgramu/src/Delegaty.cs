/*
 * Declares delegate types for connection created and removed events, change events, computing a
 * Rectangle from a NormaRozmer, and a parameterless string function.
 */
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    internal delegate void SpojeniVytvorenoEventHandler(object sender, SpojeniVytvorenoEventArgs e);

    internal delegate void SpojeniZrusenoEventHandler(object sender, SpojeniZrusenoEventArgs e);

    public delegate Rectangle VypocetNormaPix(NormaRozmer rozmer);

    public delegate void ZmenaEventHandler(object sender, ZmenaEventArgs e);

    internal delegate string radek();
}
