using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyKnihovny
    {
        [Fact]
        public void ZpracovaniPridaneNaSpojStartKonecJeVKodu()
        {
            IVyvojovyDiagram diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
            ISpoj spoj = diagram.Spoje.Single();
            IPrimitivniBlok blok = diagram.Pridat(Norma.Symboly.Zpracovani, spoj);
            ((ITextove)blok.Symbol).Text = "x := 1";
            Assert.Contains("x := 1", diagram.Kod.Kod);
        }
    }
}
