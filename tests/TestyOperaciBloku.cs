/*
 * Tests for moving, swapping, copying and locating blocks in a diagram, each starting from the
 * layout that Priprav builds. Every test reads the result back through Kod, which renders the
 * diagram as a code string, and compares it with an expected line. The two fields hold the diagram
 * and the branch block created in Priprav, so Priprav must run before a test touches vetveni.
 * xUnit builds a new class instance for each test, so every test gets its own diagram.
 */
using System;
using System.Drawing;
using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using Xunit;
using static VyvojovyDiagramProgramu.Testy.TestyKodu;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyOperaciBloku
    {
        /// <summary>
        /// A fresh diagram begins with Start and Konec joined by one link; Priprav and most tests
        /// build on that link.
        /// </summary>
        IVyvojovyDiagram diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
        /// <summary>
        /// Set only by Priprav; it stays null in tests that do not call it.
        /// </summary>
        IBlokNeuplneVetveni vetveni;

        /// <summary>
        /// Start, neúplné větvení "c", příkaz x := 1, Konec.
        /// </summary>
        IPrimitivniBlok Priprav()
        {
            IPrimitivniBlok x = Prikaz(diagram, diagram.Spoje.First(), "x := 1");
            // x already sits on the first link, so diagram.Spoje.First() is now the link leaving
            // Start, and the branch is placed between Start and x rather than after x.
            vetveni = (IBlokNeuplneVetveni)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne, diagram.Spoje.First());
            vetveni.Text = "c";
            return x;
        }

        [Fact]
        public void PresunBlokDoPosloupnostiANaSpoj()
        {
            IPrimitivniBlok x = Priprav();
            diagram.PresunBlok(x, vetveni.Posloupnost);
            // With x inside the branch, nothing is left after the branch, so the whole program is
            // the single if statement.
            Assert.Equal("if c then x := 1;", Kod(diagram));
            diagram.PresunBlok(x, diagram.Spoje.First());
            // Spoje.First() still leaves Start, so x goes in front of the branch, and the emptied
            // branch renders as "if c then ;".
            Assert.Equal("begin x := 1; if c then ; end;", Kod(diagram));
        }

        [Fact]
        public void PresunBlokDoVlastniPosloupnostiNelze()
        {
            IPrimitivniBlok x = Priprav();
            diagram.PresunBlok(x, vetveni.Posloupnost);
            Prikaz(diagram, vetveni.ManazerSpojovani.SpojeBezUmelych.First(), "y := 2");
            Assert.Throws<ArgumentException>(() => diagram.PresunBlok(vetveni, vetveni.Posloupnost));
            Assert.Throws<ArgumentException>(() => diagram.PresunBlok(vetveni, vetveni.Posloupnost.ManazerSpojovani.SpojeBezUmelych.Single()));
            Assert.Equal("if c then begin y := 2; x := 1; end;", Kod(diagram));
        }

        [Fact]
        public void NajitSpojHledaSpojMeziObemaBloky()
        {
            IPrimitivniBlok x = Priprav();
            var spoje = x.RodicovskyBlok.ManazerSpojovani;
            // The only link whose Prvni is the branch is the one to x, and NajitSpoj must return
            // that same instance. Start and x have the branch between them, so the second lookup
            // finds nothing.
            Assert.Same(diagram.Spoje.Single(s => s.Prvni == vetveni), spoje.NajitSpoj(vetveni, x));
            Assert.Null(spoje.NajitSpoj(diagram.Spoje.First().Prvni, x));
        }

        [Fact]
        public void VymenBlokyMeziPosloupnostmiAleNeDoSebe()
        {
            IPrimitivniBlok x = Priprav();
            IPrimitivniBlok y = Prikaz(diagram, vetveni.ManazerSpojovani.SpojeBezUmelych.First(), "y := 2");
            // x (after the branch) and y (inside it) trade places, so the branch now holds x and y
            // follows it.
            diagram.VymenBloky(x, y);
            Assert.Equal("begin if c then x := 1; y := 2; end;", Kod(diagram));
            // After the swap x lies inside the branch, and the test expects swapping a block with
            // its own contents to be refused.
            Assert.Throws<ArgumentException>(() => diagram.VymenBloky(vetveni, x));
        }

        [Fact]
        public void KopirujBlokVloziNezavislouKopiiKromeStartuAKonce()
        {
            IPrimitivniBlok x = Priprav();
            // Renaming the original after copying shows the copy has its own symbol: the branch
            // keeps "x := 1" while the original outside becomes "x := 2".
            diagram.KopirujBlok(x, vetveni.Posloupnost);
            ((ITextove)x.Symbol).Text = "x := 2";
            Assert.Equal("begin if c then x := 1; x := 2; end;", Kod(diagram));
            // The first link's Prvni is Start and the block after x is Konec; the test expects
            // copying either of them to throw.
            Assert.Throws<ArgumentException>(() => diagram.KopirujBlok(diagram.Spoje.First().Prvni, vetveni.Posloupnost));
            Assert.Throws<ArgumentException>(() => diagram.KopirujBlok(diagram.Spoje.Single(s => s.Prvni == x).Druhy, vetveni.Posloupnost));
        }

        [Fact]
        public void VytvorKopiiAVlozBlok()
        {
            IPrimitivniBlok x = Priprav();
            // VytvorKopii yields a block that is placed only by VlozBlok. The branch is copied
            // after it already holds the copy of x, so its copy holds one as well.
            diagram.VlozBlok(diagram.VytvorKopii(x), vetveni.Posloupnost);
            diagram.VlozBlok(diagram.VytvorKopii(vetveni), diagram.Spoje.First());
            Assert.Equal("begin if c then x := 1; if c then x := 1; x := 1; end;", Kod(diagram));
        }

        [Fact]
        public void NajdiNejblizsiSpojVHorniCastiSpoje()
        {
            IPrimitivniBlok x = Prikaz(diagram, diagram.Spoje.Single(), "x := 1");
            ISpoj spoj = diagram.Spoje.Single(s => s.Prvni == x);
            // The point lies at the horizontal centre of the link, a quarter of its height below
            // the top, and okoli is a 6 x 6 square centred on it.
            Point bod = new Point(spoj.Oblast.Left + spoj.Oblast.Width / 2, spoj.Oblast.Top + spoj.Oblast.Height / 4);
            Rectangle okoli = new Rectangle(bod.X - 3, bod.Y - 3, 6, 6);
            Assert.Same(spoj, diagram.NajdiNejblizsiSpoj(bod, okoli));
            Assert.Null(diagram.NajdiNejblizsiSpoj(new Point(5, 5), okoli));
        }

        [Fact]
        public void SymbolPodBodemAJehoOkoli()
        {
            var gui = (VyvojovyDiagramGUI)diagram;
            ISymbol start = ((IPrimitivniBlok)gui.BlokyVDiagramu.First()).Symbol;
            ISymbol konec = ((IPrimitivniBlok)gui.BlokyVDiagramu.Last()).Symbol;
            Point stred = PomocneMetody.Stred(start.Oblast);
            // The second argument excludes Start from the search, and with nothing else under
            // Start's centre the result is null.
            Assert.Same(start, gui.PosledniKdeJeBodUvnitr(stred));
            Assert.Null(gui.PosledniKdeJeBodUvnitr(stred, start));
            // With only Start and Konec in the diagram, Konec is the sole expected neighbour of
            // Start.
            Assert.Equal(new[] { konec }, gui.NejblizsiOkolo(start));
        }

        [Fact]
        public void HlubokaKopieDiagramuJeNezavisla()
        {
            IPrimitivniBlok x = Prikaz(diagram, diagram.Spoje.Single(), "x := 1");
            // The copy is taken while x still reads "x := 1"; the later text change and the new
            // command each touch only one diagram.
            IVyvojovyDiagram kopie = ((VyvojovyDiagramGUI)diagram).DeepCopy();
            ((ITextove)x.Symbol).Text = "x := 2";
            // In the copy, the first link leaves Start, so y is placed ahead of the copied x.
            Prikaz(kopie, kopie.Spoje.First(), "y := 3");
            Assert.Equal("begin y := 3; x := 1; end;", Kod(kopie));
            Assert.Equal("x := 2;", Kod(diagram));
        }
    }
}
