/*
 * Library checks. Text set on a processing block placed on the diagram's only link must appear in
 * the generated code. A symbol's pixel size must follow the static Dpi.
 */
using System.Drawing;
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

        [Fact]
        public void SymbolMaRozmerNormyPriJinemDpi()
        {
            // Dpi is static, so finally restores 96 for later tests. The expected size converts
            // the norm millimetres with the same 192.
            VyvojovyDiagramGUI.Dpi = 192f;
            try
            {
                ISymbol symbol = VyvojovyDiagramGUI.TovarnaSymboly.Vytvor(Norma.Symboly.Zpracovani);
                Assert.Equal(new Size(PomocneMetody.MmToPix(symbol.NormaRozmer.Sirka, 192f), PomocneMetody.MmToPix(symbol.NormaRozmer.Vyska, 192f)),
                    symbol.NormaPix.Size);
            }
            finally { VyvojovyDiagramGUI.Dpi = 96f; }
        }
    }
}
