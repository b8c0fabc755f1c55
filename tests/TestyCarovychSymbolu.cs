/*
 * Tests of ParalelniRezimGUI and VypustkaGUI geometry. Setting a new NormaPix must keep Pozice and
 * rebuild the grid points, attached objects must follow a move, and a transform must shift Oblast
 * without resizing it. The last test checks that removing a connector from the diagram clears the
 * VypustkaGUI link to it. posun wraps a pure translation into a Matrix for ISymbol.Transform.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Symboly;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyCarovychSymbolu
    {
        /// <summary>
        /// Připojený objekt, který si pamatuje bod, kam ho symbol naposledy přesunul.
        /// </summary>
        class Pripojeny : IPripojujici
        {
            /// <summary>
            /// Connecting here is a no-op and JePripojen returns true for any point. Only
            /// Aktualizuj records where the symbol moved this object.
            /// </summary>
            public Point Bod;
            public void Pripoj(IBodMrizky bodMrizky, Point bod, IPripojitelne pripojitelne) { }
            public void ZrusPripojeni(IBodMrizky bod) { }
            public bool JePripojen(IBodMrizky bod) { return true; }
            public void Aktualizuj(IBodMrizky bodMrizky, Point bod) { Bod = bod; }
            public bool LzePripojit(IBodMrizky bod) { return true; }
        }

        static void posun(ISymbol symbol, int dx, int dy)
        {
            // Matrix is disposable, so it exists only for the one Transform call.
            using (var m = new Matrix())
            {
                m.Translate(dx, dy);
                symbol.Transform(m);
            }
        }

        [Fact]
        public void NovaVelikostParalelnihoRezimuZachovaPozici()
        {
            var rezim = new ParalelniRezimGUI { NormaPix = new Rectangle(0, 0, 100, 20) };
            rezim.Pozice = new Point(50, 70);
            // The width changes from 100 to 120 after Pozice is set, and the check requires
            // (50,70) to survive the resize.
            rezim.NormaPix = new Rectangle(0, 0, 120, 20);
            Assert.Equal(new Point(50, 70), rezim.Pozice);
        }

        [Fact]
        public void UchytyParalelnihoRezimuOdpovidajiNovymCaram()
        {
            var rezim = new ParalelniRezimGUI { NormaPix = new Rectangle(0, 0, 100, 20) };
            rezim.NormaPix = new Rectangle(0, 0, 120, 20);
            // After the resize there are exactly two grid points, at the ends of the new 120 wide
            // top edge.
            Assert.Equal(new[] { new PointF(0, 0), new PointF(120, 0) }, rezim.Mrizka.BodyMrizky.Select(x => x.Pozice));
        }

        [Fact]
        public void PripojeniNaKoncichCarParalelnihoRezimuZustanePoPosunu()
        {
            var rezim = new ParalelniRezimGUI { NormaPix = new Rectangle(0, 0, 100, 20) };
            var vpravoNahore = new Pripojeny();
            var vlevoDole = new Pripojeny();
            ((IPripojitelne)rezim).Pripoj(vpravoNahore, null, new Point(100, 0));
            ((IPripojitelne)rezim).Pripoj(vlevoDole, null, new Point(0, 20));
            // The attachments sit at corners of the 100 by 20 rectangle. The expected (110,5) and
            // (10,25) mean both must shift by the same (10,5).
            rezim.Pozice = new Point(10, 5);
            Assert.Equal(new Point(110, 5), vpravoNahore.Bod);
            Assert.Equal(new Point(10, 25), vlevoDole.Bod);
        }

        [Fact]
        public void PosunVypustkyNezmeniVelikostTecek()
        {
            var vypustka = new VypustkaGUI { NormaPix = new Rectangle(0, 0, 12, 60) };
            Rectangle oblast = vypustka.Oblast;
            posun(vypustka, 30, 40);
            // A translation by (30,40) must move Oblast by exactly that offset and keep its width
            // and height.
            Assert.Equal(new Rectangle(oblast.X + 30, oblast.Y + 40, oblast.Width, oblast.Height), vypustka.Oblast);
        }

        [Fact]
        public void PoziceVypustkySledujePosun()
        {
            var vypustka = new VypustkaGUI { NormaPix = new Rectangle(0, 0, 12, 60) };
            Point pozice = vypustka.Pozice;
            PointF pocatek = vypustka.PocatecniBodMrizky.Pozice;
            posun(vypustka, 30, 40);
            // The transform's (30,40) plus ZmenitPozici's (10,0) add up to the expected (40,40).
            // Restoring Pozice must also restore the start grid point.
            vypustka.ZmenitPozici(10, 0);
            Assert.Equal(new Point(pozice.X + 40, pozice.Y + 40), vypustka.Pozice);
            vypustka.Pozice = pozice;
            Assert.Equal(pocatek, vypustka.PocatecniBodMrizky.Pozice);
        }

        [Fact]
        public void NovaVelikostVypustkyZachovaPozici()
        {
            var vypustka = new VypustkaGUI { NormaPix = new Rectangle(0, 0, 12, 60) };
            vypustka.Pozice = new Point(50, 70);
            vypustka.NormaPix = new Rectangle(0, 0, 12, 90);
            Assert.Equal(new Point(50, 70), vypustka.Pozice);
        }

        [Fact]
        public void NovaVelikostVypustkyObnoviKoncoveBody()
        {
            var vypustka = new VypustkaGUI { NormaPix = new Rectangle(0, 0, 12, 60) };
            vypustka.NormaPix = new Rectangle(0, 0, 12, 90);
            // The height changes from 60 to 90, and still exactly two grid points must remain. The
            // end point must lie below the bottom of Oblast.
            Assert.Equal(2, vypustka.Mrizka.BodyMrizky.Count());
            Assert.True(vypustka.KoncovyBodMrizky.Pozice.Y > vypustka.Oblast.Bottom);
        }

        [Fact]
        public void KopieKresbyVypustkyObsahujeJenTecky()
        {
            // Without NormaPix the drawing is empty. With it, the rounded bounds of the drawing
            // equal Oblast. Each returned path is disposed by its using.
            using (GraphicsPath prazdna = new VypustkaGUI().KopieKresby)
                Assert.Equal(0, prazdna.PointCount);
            var vypustka = new VypustkaGUI { NormaPix = new Rectangle(0, 0, 12, 60) };
            using (GraphicsPath kresba = vypustka.KopieKresby)
                Assert.Equal(vypustka.Oblast, Rectangle.Round(kresba.GetBounds()));
        }

        [Fact]
        public void VypustkaSeOdpojiOdSpojniceVymazaneZDiagramu()
        {
            var diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
            var spojnice = new SpojniceGUI { NormaPix = new Rectangle(0, 0, 0, 100), VyvojovyDiagram = diagram };
            var vypustka = new VypustkaGUI { NormaPix = new Rectangle(0, 0, 12, 60), VyvojovyDiagram = diagram };
            // Both symbols share one diagram. The start grid point is attached to the connector at
            // (0,50) before the connector is removed.
            vypustka.Pripoj(vypustka.PocatecniBodMrizky, spojnice, new Point(0, 50));
            diagram.Odebrat(spojnice);
            Assert.Null(vypustka.Prvni);
        }
    }
}
