/*
 * Holds pens, highlight colours and a highlight line width as static values that any code in the
 * library can read or replace.
 */
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    public static class SpolecneObjekty
    {
        public static Pen OutlinePen = new Pen(Color.Black, 30);
        public static Pen OutlinePenPlocha = Pens.Black;
        public static Color ZvyraznovaciBarvaSpoje = Color.LightGreen;
        public static Color ZvyraznovaciBarvaBloku = Color.DarkGreen;
        public static byte SirkaZvyraznovaciCary = 5;
    }
}
