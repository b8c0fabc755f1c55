/*
 * Declares an empty internal class KomentarVytvoren, with no members.
 */
namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly.Udalosti
{
    internal class KomentarVytvoren
    {
    }
}
