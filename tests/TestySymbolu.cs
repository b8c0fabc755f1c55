/*
 * Tests of symbol geometry: resizing with a fixed aspect ratio, grid points that follow a moved
 * block, and a line that disconnects when its symbol leaves the diagram. The two static helpers
 * create a Zpracovani symbol and fetch the grid point with a given Urceni, which must match
 * exactly one point.
 */
using System.Drawing;
using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Symboly;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestySymbolu
    {
        static ISymbol zpracovani()
        {
            return VyvojovyDiagramGUI.TovarnaSymboly.Vytvor(Norma.Symboly.Zpracovani);
        }

        static IBodMrizky bod(ISymbol symbol, BodyMrizkyPlocha urceni)
        {
            // Single throws if the symbol has none or several grid points with this Urceni.
            return symbol.Mrizka.BodyMrizky.Single(x => urceni.Equals(x.Urceni));
        }

        [Fact]
        public void TazeniRohuSKontrolouVelikostiZachovaPomerStran()
        {
            var symbol = (SymbolGUIPlocha)zpracovani();
            symbol.KontrolovatVelikost = true;
            // Zpracování má normu 25 x 16, šířce 100 tedy odpovídá výška 64.
            symbol.Oblast = new Rectangle(100, 100, 100, 50);
            // Dragging the lower right corner 25 px gives width 125, and the ratio forces height
            // 125 x 16 / 25 = 80.
            symbol.ZmenitVelikost(bod(symbol, BodyMrizkyPlocha.PravyDolni), 25, 0);
            Assert.Equal(new Rectangle(100, 100, 125, 80), symbol.Oblast);
            // Dragging the upper left corner 25 px outward gives width 150 and height 96, and the
            // opposite corner stays at (225, 180): left 75, top 180 - 96 = 84.
            symbol.ZmenitVelikost(bod(symbol, BodyMrizkyPlocha.LevyHorni), -25, 0);
            Assert.Equal(new Rectangle(75, 84, 150, 96), symbol.Oblast);
        }

        [Fact]
        public void PosunutyBlokMaMrizkuSymboluNaNoveOblasti()
        {
            IVyvojovyDiagram diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
            IPrimitivniBlok blok = diagram.Pridat(Norma.Symboly.Zpracovani, diagram.Spoje.Single());
            // After the move, the grid points must sit on the symbol's new area, not the old one.
            blok.ZmenitPozici(40, 30);
            Rectangle r = blok.Symbol.Oblast;
            Assert.Equal(new PointF(r.Right, r.Bottom), bod(blok.Symbol, BodyMrizkyPlocha.PravyDolni).Pozice);
            Assert.Equal(new PointF(r.Left, r.Top + r.Height / 2), bod(blok.Symbol, BodyMrizkyPlocha.LevaKotva).Pozice);
        }

        [Fact]
        public void CaraSeOdpojiOdSymboluVymazanehoZDiagramu()
        {
            var diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
            ISymbol symbol = zpracovani();
            var cara = new PrerusovanaCaraGUI();
            cara.VyvojovyDiagram = diagram;
            // The line's start point is attached to the symbol's upper anchor before the symbol is
            // removed from the diagram.
            cara.Pripoj(cara.PocatecniBodMrizky, symbol, Point.Round(bod(symbol, BodyMrizkyPlocha.HorniKotva).Pozice));
            diagram.Odebrat(symbol);
            Assert.Null(cara.Prvni);
            // Removing the symbol must clear the line's reference to it and mark the start point
            // as unattached.
            Assert.False(cara.JePripojen(cara.PocatecniBodMrizky));
        }
    }
}
