/*
 * Mouse and keyboard tests on the real main form through Platno. Each test drops or drags in
 * diagram coordinates, then checks moving, resizing, copying with Ctrl, grid snapping with Shift,
 * rectangle selection and the context menu of a multi-branch block. Each test disposes Platno,
 * which unhooks its message-box handler and disposes the form.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyMysi
    {
        static IBlok zpracovani(Platno platno)
        {
            platno.Pust(Norma.Symboly.Zpracovani, PomocneMetody.Stred(platno.JedinySpoj.Oblast));
            // The block is dropped on the middle of the only link. Index 1 relies on
            // BlokyVDiagramu listing the start block first.
            return platno.Bloky[1];
        }

        [Fact]
        public void TazeniPresuneBlok()
        {
            using (var platno = new Platno())
            {
                IBlok blok = zpracovani(platno);
                Point puvodni = blok.Oblast.Location;
                // Dragging from the centre by (120,40) must move the block's top-left corner by
                // the same offset.
                platno.Tahni(PomocneMetody.Stred(blok.Oblast), Point.Add(PomocneMetody.Stred(blok.Oblast), new Size(120, 40)));
                Assert.Equal(Point.Add(puvodni, new Size(120, 40)), blok.Oblast.Location);
            }
        }

        [Fact]
        public void TazeniRohuZmeniVelikost()
        {
            using (var platno = new Platno())
            {
                IBlok blok = zpracovani(platno);
                Rectangle puvodni = blok.Oblast;
                platno.Mys("OnMouseDown", MouseButtons.Left, PomocneMetody.Stred(puvodni));
                platno.Mys("OnMouseUp", MouseButtons.Left, PomocneMetody.Stred(puvodni));
                Point roh = new Point(puvodni.Right, puvodni.Bottom);
                // The block is clicked first, then its bottom-right corner is dragged by (30,20).
                // The size must grow by exactly those amounts.
                platno.Tahni(roh, Point.Add(roh, new Size(30, 20)));
                Assert.Equal(new Size(puvodni.Width + 30, puvodni.Height + 20), blok.Oblast.Size);
            }
        }

        [Fact]
        public void CtrlTazeniNaSpojZkopirujeBlok()
        {
            using (var platno = new Platno())
            {
                IBlok blok = zpracovani(platno);
                ((ITextove)((IPrimitivniBlok)blok).Symbol).Text = "x := 1";
                ISpoj spoj = platno.Diagram.Spoje.Single(x => x.Prvni == blok);
                // Drzet sets Ctrl in the Mono keyboard state, and finally clears it so later tests
                // see no modifier.
                Platno.Drzet(Keys.Control);
                try { platno.Tahni(PomocneMetody.Stred(blok.Oblast), PomocneMetody.Stred(spoj.Oblast)); }
                finally { Platno.Drzet(Keys.None); }
                // The copy brings the total to four blocks, and the code lists x := 1 twice.
                Assert.Equal(4, platno.Bloky.Length);
                Assert.Equal("begin x := 1; x := 1; end;", TestyKodu.Kod(platno.Diagram));
            }
        }

        [Fact]
        public void ShiftTazeniPrichytiKMrizce()
        {
            using (var platno = new Platno())
            {
                IBlok blok = zpracovani(platno);
                Platno.Drzet(Keys.Shift);
                try { platno.Tahni(PomocneMetody.Stred(blok.Oblast), Point.Add(PomocneMetody.Stred(blok.Oblast), new Size(37, 23))); }
                finally { Platno.Drzet(Keys.None); }
                // Grid lines every 5 mm from 0 to 995 mm are converted to pixels. After a Shift
                // drag of (37,23), the input X and the vertical centre must each land on one of
                // them.
                var body = Enumerable.Range(0, 200).Select(k => platno.Panel.MmToPix(5 * k)).ToArray();
                Assert.Contains(blok.Vstup.X, body);
                Assert.Contains(PomocneMetody.Stred(blok.Oblast).Y, body);
            }
        }

        [Fact]
        public void ObdelnikVyberuOznaciSymboly()
        {
            using (var platno = new Platno())
            {
                IBlok start = platno.Bloky[0];
                // The rectangle from (10,10) to the start block's centre must select exactly that
                // block's symbol.
                platno.Tahni(new Point(10, 10), PomocneMetody.Stred(start.Oblast));
                Assert.Same(((IPrimitivniBlok)start).Symbol, platno.Diagram.Aktivni.Single());
            }
        }

        static ToolStripItem polozka(Platno platno, string text)
        {
            // The panel's menu is a private field read by reflection, and items are found by their
            // visible text.
            var menu = (ContextMenuStrip)typeof(PanelVyvojovehoDiagramu).GetField("menu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(platno.Panel);
            return menu.Items.Cast<ToolStripItem>().Single(x => x.Text == text);
        }

        [Fact]
        public void KontextoveMenuVicenasobnehoVetveniPridaVetev()
        {
            using (var platno = new Platno())
            {
                platno.Pust(StrukturyDiagramu.StrukturovanyBlokVicenasobneVetveni, PomocneMetody.Stred(platno.JedinySpoj.Oblast));
                var vetveni = platno.Bloky.OfType<IBlokVicenasobneVetveni>().Single();
                // A right press just inside the top-right corner of the block must fill the menu
                // with that block's items.
                platno.Mys("OnMouseDown", MouseButtons.Right, new Point(vetveni.Oblast.Right - 5, vetveni.Oblast.Top + 5));
                Assert.NotNull(polozka(platno, "Odebrat poslední"));
                Assert.NotNull(polozka(platno, "Horizontalní vzhled"));
                polozka(platno, "Odebrat poslední").PerformClick();
                // Removing a branch is refused while only three remain. Platno's Idle handler
                // collects the message text and closes the box.
                Assert.Equal(new[] { "Počet musí být alespoň 3." }, platno.Hlaseni);
                Assert.Equal(3, vetveni.Pocet);
                polozka(platno, "Přidat na konec").PerformClick();
                Assert.Equal(4, vetveni.Pocet);
                // The added branch sequence must belong to the same diagram.
                Assert.Same(platno.Diagram, vetveni.Posloupnosti.Last().VyvojovyDiagram);

                // PerformClick blocks on the modal dialog, so SModalnimOknem fills it from
                // Application.Idle. The first two text boxes get k and 1, and the accept button
                // confirms.
                Platno.SModalnimOknem(() => polozka(platno, "Hodnoty").PerformClick(), okno =>
                {
                    var pole = okno.Controls[0].Controls.OfType<TextBox>().ToArray();
                    pole[0].Text = "k";
                    pole[1].Text = "1";
                    ((Button)okno.AcceptButton).PerformClick();
                });
                Assert.StartsWith("case k of 1:", TestyKodu.Kod(platno.Diagram));
            }
        }
    }
}
