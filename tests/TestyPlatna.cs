/*
 * Drives the diagram canvas the way a user would, through the Platno helper: Pust drops a palette
 * symbol or structure at a point, Mys and Klavesa send mouse and key events, and Bloky and Hlaseni
 * expose the resulting blocks and the messages shown. Each test disposes its Platno through using.
 * A fresh canvas holds two blocks, Start and Konec, so counts of 2 mean nothing was added and 3
 * mean one block went in. The last test works on a bare diagram and checks link hit-testing and
 * distance.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyPlatna
    {
        [Fact]
        public void ZpracovaniPusteneNaDolniCastSpojeSeVlozi()
        {
            using (var platno = new Platno())
            {
                Rectangle spoj = platno.JedinySpoj.Oblast;
                // The drop point is on the link's left edge, two pixels above its bottom, which
                // tests hits on the lower end of a link.
                platno.Pust(Norma.Symboly.Zpracovani, new Point(spoj.X, spoj.Bottom - 2));
                Assert.Equal(3, platno.Bloky.Length);
                // Index 1 is the slot between Start and Konec, where the dropped block must
                // appear.
                Assert.IsAssignableFrom<IZpracovani>(((IPrimitivniBlok)platno.Bloky[1]).Symbol);
            }
        }

        [Fact]
        public void StrukturyPusteneNaSpojIDoVetve()
        {
            using (var platno = new Platno())
            {
                var struktury = new[] {
                    StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne, StrukturyDiagramu.StrukturovanyBlokCyklusZnamyPocetOpakovani,
                    StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaZacatku, StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaKonci,
                    StrukturyDiagramu.StrukturovanyBlokVicenasobneVetveni, StrukturyDiagramu.StrukturovanyBlokVetveniUplne };
                // Each structure is dropped on the centre of the first link, so each is inserted
                // right after Start, in front of the one dropped before it.
                foreach (var struktura in struktury)
                    platno.Pust(struktura, PomocneMetody.Stred(platno.Diagram.Spoje.First().Oblast));
                var uplne = platno.Bloky.OfType<IBlokUplneVetveni>().Single();
                // Dropping on the centre of the full branch's left side must put the new branch
                // into that side's sequence, giving two incomplete branches in total.
                platno.Pust(StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne, PomocneMetody.Stred(uplne.LevaPosloupnost.Oblast));
                Assert.IsAssignableFrom<IBlokNeuplneVetveni>(uplne.LevaPosloupnost.Posloupnost.Single());
                Assert.Equal(2, platno.Bloky.OfType<IBlokNeuplneVetveni>().Count());
                string kod = TestyKodu.Kod(platno.Diagram);
                // One keyword for each structure other than the incomplete branch confirms that
                // every dropped structure reached the generated code.
                foreach (string slovo in new[] { "case", "repeat", "while", "for", "else" })
                    Assert.Contains(slovo, kod);
            }
        }

        [Fact]
        public void PusteniMimoDiagramUkazeHlaseni()
        {
            using (var platno = new Platno())
            {
                // The point is expected to lie outside every block, so the drop is refused with a
                // message and the block count stays at 2.
                platno.Pust(Norma.Symboly.Data, new Point(600, 600));
                Assert.Contains("Na dané pozice se nenachází žádný blok ke vložení.", platno.Hlaseni.Single());
                Assert.Equal(2, platno.Bloky.Length);
            }
        }

        [Fact]
        public void AnotaceSePripojiVedleBloku()
        {
            using (var platno = new Platno())
            {
                // Each drop lands on the last link, before Konec, giving Start, three blocks and
                // Konec: five in all.
                for (int i = 0; i < 3; i++)
                    platno.Pust(Norma.Symboly.Zpracovani, PomocneMetody.Stred(platno.Diagram.Spoje.Last().Oblast));
                IBlok start = platno.Bloky[0], konec = platno.Bloky.Last();
                Func<IBlok, IBlok> pripoj = blok =>
                {
                    platno.Pust(Norma.Symboly.Anotace, PomocneMetody.Stred(blok.Oblast));
                    // The annotation is looked up 30 px to the right of the block's right edge,
                    // level with the block's centre.
                    var k = platno.Diagram.VyberBlokNaPozici(new Point(blok.Oblast.Right + 30, PomocneMetody.Stred(blok.Oblast).Y));
                    Assert.IsAssignableFrom<IAnotace>(((IPrimitivniBlok)k).Symbol);
                    // The annotation must start at or right of the block's edge, less than 50 px
                    // away, and overlap the block vertically.
                    Assert.True(k.Oblast.Left >= blok.Oblast.Right && k.Oblast.Left < blok.Oblast.Right + 50);
                    Assert.True(k.Oblast.Top < blok.Oblast.Bottom && k.Oblast.Bottom > blok.Oblast.Top);
                    return k;
                };
                var komentar = pripoj(start);
                Assert.Equal(komentar.Oblast.Size, pripoj(konec).Oblast.Size);
                Assert.True(komentar.Oblast.Width < 100 && komentar.Oblast.Height < 2 * start.Oblast.Height + 20);
                // Still five after two annotations, so annotations do not add to Bloky.
                Assert.Equal(5, platno.Bloky.Length);

                // A press and release at the annotation's centre select it, so the Delete key acts
                // on it.
                platno.Mys("OnMouseDown", MouseButtons.Left, PomocneMetody.Stred(komentar.Oblast));
                platno.Mys("OnMouseUp", MouseButtons.Left, PomocneMetody.Stred(komentar.Oblast));
                platno.Klavesa(Keys.Delete);
                // Once removed, the lookup at the annotation's old centre must return the same
                // result as the point (1, 1), which the test takes to be free of blocks.
                Assert.Same(platno.Diagram.VyberBlokNaPozici(PomocneMetody.Stred(komentar.Oblast)), platno.Diagram.VyberBlokNaPozici(new Point(1, 1)));
            }
        }

        [Fact]
        public void DvojklikNastaviTextSymbolu()
        {
            using (var platno = new Platno())
            {
                platno.Pust(Norma.Symboly.Zpracovani, PomocneMetody.Stred(platno.JedinySpoj.Oblast));
                Point bod = PomocneMetody.Stred(platno.Bloky[1].Oblast);
                // SModalnimOknem runs the double click, which opens a modal text dialog, and the
                // second callback fills in the text and confirms it through the dialog's
                // AcceptButton.
                Platno.SModalnimOknem(() => platno.Mys("OnMouseDoubleClick", MouseButtons.Left, bod, 2), okno =>
                {
                    ((FormTextSymbolu)okno).TextSymbolu = "x := 42";
                    ((Button)okno.AcceptButton).PerformClick();
                });
                Assert.Equal("x := 42", ((ITextove)((IPrimitivniBlok)platno.Bloky[1]).Symbol).Text);
                Assert.Equal("x := 42;", TestyKodu.Kod(platno.Diagram));
            }
        }

        [Fact]
        public void DeleteOdstraniBlokAleStartOdmitne()
        {
            using (var platno = new Platno())
            {
                platno.Pust(Norma.Symboly.Zpracovani, PomocneMetody.Stred(platno.JedinySpoj.Oblast));
                platno.Mys("OnMouseDown", MouseButtons.Left, PomocneMetody.Stred(platno.Bloky[1].Oblast));
                platno.Mys("OnMouseUp", MouseButtons.Left, PomocneMetody.Stred(platno.Bloky[1].Oblast));
                // A block selected by press and release is removed by Delete, leaving only Start
                // and Konec.
                platno.Klavesa(Keys.Delete);
                Assert.Equal(2, platno.Bloky.Length);

                platno.Mys("OnMouseDown", MouseButtons.Left, PomocneMetody.Stred(platno.Bloky[0].Oblast));
                platno.Mys("OnMouseUp", MouseButtons.Left, PomocneMetody.Stred(platno.Bloky[0].Oblast));
                // Start is refused: the count stays at 2 and a message containing "Nelze odebrat."
                // is shown.
                platno.Klavesa(Keys.Delete);
                Assert.Contains("Nelze odebrat.", platno.Hlaseni.Single());
                Assert.Equal(2, platno.Bloky.Length);
            }
        }

        [Fact]
        public void SpojHledaPosledniUsekAVzdalenost()
        {
            IVyvojovyDiagram diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
            ISpoj spoj = diagram.Spoje.Single();
            // A 10 x 2 rectangle straddling the link's X, just above its bottom, must count as
            // crossing the link.
            Assert.True(spoj.Protina(new Rectangle(spoj.Oblast.X - 5, spoj.Oblast.Bottom - 3, 10, 2)));
            // A point level with the link's centre and 30 px right of Oblast.X is expected to be
            // exactly 30 away.
            Assert.Equal(30, spoj.VzdalenostOdBodu(new Point(spoj.Oblast.X + 30, PomocneMetody.Stred(spoj.Oblast).Y)));
        }
    }
}
