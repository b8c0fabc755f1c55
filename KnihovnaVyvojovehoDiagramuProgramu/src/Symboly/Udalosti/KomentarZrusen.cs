/*
 * Declares KomentarZrusen as an empty class with no members.
 */
namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly.Udalosti
{
    class KomentarZrusen
    {
    }
}
