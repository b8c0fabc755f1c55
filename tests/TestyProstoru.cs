/*
 * Tests the geometry helpers used for layout: splitting an area into a grid, perpendicular
 * vectors, centring one rectangle in another, summing sizes with gaps, and finding free space
 * around a point inside a block. The last two tests use the shared diagram to check VolnyProstor
 * on a real block layout.
 */
using System.Drawing;
using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using Xunit;
using static VyvojovyDiagramProgramu.Testy.TestyKodu;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyProstoru
    {
        IVyvojovyDiagram diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());

        [Fact]
        public void RozdelOblastOddeliBunkyMezerou()
        {
            // Each cell gets a 50 x 50 share minus half the gap on each side: 5 + 40 + 5. The
            // first index picks the row, so [0, 1] sits at x 55 and [1, 0] at y 55.
            Rectangle[,] bunky = ManazerProstoru.RozdelOblast(2, 2, new Rectangle(0, 0, 100, 100), 10);
            Assert.Equal(new Rectangle(55, 5, 40, 40), bunky[0, 1]);
            Assert.Equal(new Rectangle(5, 55, 40, 40), bunky[1, 0]);
        }

        [Fact]
        public void NormalaJeKolmaKVektoru()
        {
            Point vektor = new Point(2, 3);
            Point normala = Matika.Normala(vektor);
            // A zero dot product means perpendicular, and equal distances from the origin mean
            // equal length.
            Assert.Equal(0, Matika.SkalarniSoucin(vektor, normala));
            Assert.Equal(Matika.Vzdalenost(Point.Empty, vektor), Matika.Vzdalenost(Point.Empty, normala));
        }

        [Fact]
        public void UmisteniOblastiDavaLevyHorniRohVystredene()
        {
            Rectangle oblast = new Rectangle(40, 60, 60, 30);
            // Only the size of the first rectangle is used: 40 + (60 - 20) / 2 = 60 and 60 + (30 -
            // 10) / 2 = 70.
            Point roh = ManazerProstoru.UmisteniOblasti(new Rectangle(100, 100, 20, 10), oblast);
            Assert.Equal(new Point(60, 70), roh);
            Assert.Equal(PomocneMetody.Stred(oblast), PomocneMetody.Stred(new Rectangle(roh, new Size(20, 10))));
        }

        [Fact]
        public void ObsazenyProstorSMezerouNerosteNapricRozlozeni()
        {
            Size[] oblasti = { new Size(10, 20), new Size(10, 20), new Size(10, 20) };
            // The gap is counted once per area, the last one included: 3 x 20 + 3 x 5 = 75 stacked
            // vertically, and 3 x 10 + 3 x 5 = 45 side by side, while the other side is the
            // largest size.
            Assert.Equal(new Size(10, 75), ManazerProstoru.VypocitejObsazenyProstor(oblasti, Rozlozeni.Svisle, 5));
            Assert.Equal(new Size(45, 20), ManazerProstoru.VypocitejObsazenyProstor(oblasti, Rozlozeni.Vodorovne, 5));
        }

        [Fact]
        public void VolnyProstorPrazdnehoBlokuJeCelyBlok()
        {
            var vetveni = (IBlokNeuplneVetveni)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne, diagram.Spoje.First());
            IBlok posloupnost = vetveni.Posloupnost;
            // A sequence with no blocks is all free space, whatever point inside it is given.
            Assert.Equal(posloupnost.Oblast, ManazerProstoru.VolnyProstor(posloupnost, PomocneMetody.Stred(posloupnost.Oblast)));
        }

        [Fact]
        public void VolnyProstorKonciUSouseduAUOkrajeBloku()
        {
            // Start, x, y, Konec pod sebou v bloku programu.
            IPrimitivniBlok x = Prikaz(diagram, diagram.Spoje.First(), "x := 1");
            IPrimitivniBlok y = Prikaz(diagram, diagram.Spoje.Single(s => s.Prvni == x), "y := 2");
            IBlok program = x.RodicovskyBlok, start = diagram.Spoje.First().Prvni, konec = diagram.Spoje.Single(s => s.Prvni == y).Druhy;
            Rectangle o = program.Oblast;

            // Pod bodem u spodního okraje už není žádný soused, jen x nad ním.
            Point bod = new Point(o.Left + o.Width / 2, o.Bottom - 1);
            // The expected free strip runs from y's bottom edge to the block's bottom, across its
            // full width.
            Assert.Equal(Rectangle.FromLTRB(o.Left, y.Oblast.Bottom, o.Right, o.Bottom), ManazerProstoru.VolnyProstor(program, bod));

            // x vlevo a y vpravo od bodu, Start nad ním a Konec pod ním.
            bod = new Point(o.Left + o.Width / 2, start.Oblast.Bottom + 40);
            // x and y are moved to flank the point at its height, so free space is bounded
            // sideways by them and vertically by Start and Konec.
            x.Oblast = new Rectangle(o.Left, bod.Y - 10, 20, 20);
            y.Oblast = new Rectangle(o.Right - 20, bod.Y - 10, 20, 20);
            Assert.Equal(Rectangle.FromLTRB(x.Oblast.Right, start.Oblast.Bottom, y.Oblast.Left, konec.Oblast.Top),
                ManazerProstoru.VolnyProstor(program, bod));
        }
    }
}
