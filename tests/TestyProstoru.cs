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
            Rectangle[,] bunky = ManazerProstoru.RozdelOblast(2, 2, new Rectangle(0, 0, 100, 100), 10);
            Assert.Equal(new Rectangle(55, 5, 40, 40), bunky[0, 1]);
            Assert.Equal(new Rectangle(5, 55, 40, 40), bunky[1, 0]);
        }

        [Fact]
        public void NormalaJeKolmaKVektoru()
        {
            Point vektor = new Point(2, 3);
            Point normala = Matika.Normala(vektor);
            Assert.Equal(0, Matika.SkalarniSoucin(vektor, normala));
            Assert.Equal(Matika.Vzdalenost(Point.Empty, vektor), Matika.Vzdalenost(Point.Empty, normala));
        }

        [Fact]
        public void UmisteniOblastiDavaLevyHorniRohVystredene()
        {
            Rectangle oblast = new Rectangle(40, 60, 60, 30);
            Point roh = ManazerProstoru.UmisteniOblasti(new Rectangle(100, 100, 20, 10), oblast);
            Assert.Equal(new Point(60, 70), roh);
            Assert.Equal(PomocneMetody.Stred(oblast), PomocneMetody.Stred(new Rectangle(roh, new Size(20, 10))));
        }

        [Fact]
        public void ObsazenyProstorSMezerouNerosteNapricRozlozeni()
        {
            Size[] oblasti = { new Size(10, 20), new Size(10, 20), new Size(10, 20) };
            Assert.Equal(new Size(10, 75), ManazerProstoru.VypocitejObsazenyProstor(oblasti, Rozlozeni.Svisle, 5));
            Assert.Equal(new Size(45, 20), ManazerProstoru.VypocitejObsazenyProstor(oblasti, Rozlozeni.Vodorovne, 5));
        }
    }
}
