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
            return symbol.Mrizka.BodyMrizky.Single(x => urceni.Equals(x.Urceni));
        }

        [Fact]
        public void CaraSeOdpojiOdSymboluVymazanehoZDiagramu()
        {
            var diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
            ISymbol symbol = zpracovani();
            var cara = new PrerusovanaCaraGUI();
            cara.VyvojovyDiagram = diagram;
            cara.Pripoj(cara.PocatecniBodMrizky, symbol, Point.Round(bod(symbol, BodyMrizkyPlocha.HorniKotva).Pozice));
            diagram.Odebrat(symbol);
            Assert.Null(cara.Prvni);
            Assert.False(cara.JePripojen(cara.PocatecniBodMrizky));
        }
    }
}
