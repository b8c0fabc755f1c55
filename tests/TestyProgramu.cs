/*
 * Tests of the main window and its commands, run on the form that Platno creates. They check the
 * palette and tab layout, that PrikazNovyDiagram and PrikazKod act on that form, how ZoomFaktor
 * resizes the canvas panel, and that Program.ZpracujChybu writes to a log file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu;
using VyvojovyDiagramProgramu.Prikazy;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyProgramu
    {
        [Fact]
        public void HlavniOknoMaPaletuAJedenDiagram()
        {
            using (var platno = new Platno())
            {
                Assert.Equal(1, platno.Form.Diagramy.TabCount);
                var paleta = platno.Form.Controls.OfType<UserControlKomponenty>().Single();
                var zalozky = paleta.Controls.OfType<TabControl>().Single();
                // The palette has two tabs; the second lists six entries, one for each structure
                // dropped in the canvas tests.
                Assert.Equal(new[] { "Ostatní", "Struktury" }, zalozky.TabPages.Cast<TabPage>().Select(x => x.Text));
                Assert.Equal(4, ((ListView)zalozky.TabPages[0].Controls[0]).Items.Count);
                Assert.Equal(6, ((ListView)zalozky.TabPages[1].Controls[0]).Items.Count);
                Assert.Single(platno.Diagram.Spoje);
            }
        }

        [Fact]
        public void NovyDiagramPridaZalozku()
        {
            using (var platno = new Platno())
            {
                new PrikazNovyDiagram(platno.Form).Vykonej();
                Assert.Equal(2, platno.Form.Diagramy.TabCount);
                // The new diagram's tab must also become the selected one.
                Assert.Same(platno.Form.Diagramy.TabPages[1], platno.Form.Diagramy.SelectedTab);
            }
        }

        [Fact]
        public void KodUkazeKodAktualnihoDiagramu()
        {
            using (var platno = new Platno())
            {
                platno.Pust(Norma.Symboly.Zpracovani, PomocneMetody.Stred(platno.JedinySpoj.Oblast));
                new PrikazKod(platno.Form).Vykonej();
                // PrikazKod opens FormKod as a window owned by the main form, which is how the
                // test finds it.
                var formKod = platno.Form.OwnedForms.OfType<FormKod>().Single();
                Assert.Equal(platno.Diagram.Kod.Kod, formKod.Kod);
                // The text box shows the code trimmed, so the test expects it to be contained in
                // the code rather than equal to it.
                Assert.Contains(formKod.Controls.OfType<TextBox>().Single().Text.Trim(), platno.Diagram.Kod.Kod);
            }
        }

        [Fact]
        public void ZoomMeniVelikostPlatna()
        {
            using (var platno = new Platno())
            {
                // Clearing MinimumSize lets the panel shrink or grow with the zoom instead of
                // being held at a floor.
                platno.Panel.MinimumSize = System.Drawing.Size.Empty;
                platno.Panel.ZoomFaktor = 1f;
                var puvodni = platno.Panel.Size;
                platno.Panel.ZoomFaktor += 1f;
                Assert.True(platno.Panel.Width > puvodni.Width && platno.Panel.Height > puvodni.Height);
                platno.Panel.ZoomFaktor = 0f;
                // Setting zero must not stick; the panel is expected to keep a positive zoom
                // factor.
                Assert.True(platno.Panel.ZoomFaktor > 0f);
            }
        }

        [Fact]
        public void ChybaSeZapiseDoLogu()
        {
            string log = Path.Combine(Directory.GetCurrentDirectory(), "log.txt");
            // The log is removed first so the check reads only what this run wrote; File.Delete
            // does nothing when the file is absent.
            File.Delete(log);
            var chyba = new InvalidOperationException("testovací chyba");
            // Hlášení uživateli je modální okno; zavře se samo, jakmile se objeví.
            Platno.SModalnimOknem(() => Program.ZpracujChybu(chyba), okno => okno.Close());
            Assert.Contains("testovací chyba", File.ReadAllText(log));
        }
    }
}
