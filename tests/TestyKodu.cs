/*
 * Code generation tests for the Delphi module. Kod reduces the generated text to words separated
 * by single spaces, so indentation and line breaks do not matter; TestyMysi reuses it. Prikaz
 * places a processing block on a link and sets its text, and Spoj picks a block's link by index
 * from SpojeBezUmelych.
 */
using System;
using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyKodu
    {
        /// <summary>
        /// Kód bez odsazení a konců řádků, slova oddělená jednou mezerou.
        /// </summary>
        internal static string Kod(IVyvojovyDiagram diagram)
        {
            // Splitting on space, CR and LF and dropping empty entries turns "begin" + newline + "
            // x := 1;" into "begin x := 1;".
            return string.Join(" ", diagram.Kod.Kod.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        internal static IPrimitivniBlok Prikaz(IVyvojovyDiagram diagram, ISpoj spoj, string text)
        {
            IPrimitivniBlok blok = diagram.Pridat(Norma.Symboly.Zpracovani, spoj);
            ((ITextove)blok.Symbol).Text = text;
            return blok;
        }

        static ISpoj Spoj(IBlok blok, int index)
        {
            return blok.ManazerSpojovani.SpojeBezUmelych.ElementAt(index);
        }

        [Fact]
        public void PrazdnyProgramJePrazdnyPrikaz()
        {
            IVyvojovyDiagram diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
            // An empty diagram still yields one empty statement.
            Assert.Equal(";", Kod(diagram));
        }

        [Fact]
        public void RadekSVnorenymBlokemVraciJehoKod()
        {
            var jazyk = new JazykovyModulDelphi();
            IBlokKodu prikaz = jazyk.PrevedPrikaz("x := 1");
            IBlokKodu vetveni = jazyk.PrevedNeuplneVetveni("c", prikaz);
            Assert.Equal("    x := 1;" + Environment.NewLine, vetveni[1]);
        }

        [Fact]
        public void KazdaStrukturaDavaPlatnyPascal()
        {
            IVyvojovyDiagram diagram = new VyvojovyDiagramGUI(new JazykovyModulDelphi());
            // Each structure goes right after Start, so they are added from the last one.
            var pripad = (IBlokVicenasobneVetveni)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokVicenasobneVetveni, diagram.Spoje.First());
            pripad.Text = "k";
            // The case labels 1, 2 and 3 are assigned through the branch objects from
            // pripad[0..2]. Only link 1 gets a statement, which the expected code shows under
            // label 1.
            pripad[pripad[0]] = "1";
            pripad[pripad[1]] = "2";
            pripad[pripad[2]] = "3";
            Prikaz(diagram, Spoj(pripad, 1), "c := 1");
            var pro = (IBlokCykluZnamyPocetOpakovani)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokCyklusZnamyPocetOpakovani, diagram.Spoje.First());
            // "1..10" becomes "for i:=1 to 10" in the expected code.
            pro.Text = "1..10";
            Prikaz(diagram, Spoj((IBlok)pro, 0), "f := i");
            var opakuj = (IBlokCyklusPodminkaKonec)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaKonci, diagram.Spoje.First());
            opakuj.Text = "r > 9";
            Prikaz(diagram, Spoj(opakuj, 0), "r := r + 1");
            var dokud = (IBlokCyklusPodminkaZacatek)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaZacatku, diagram.Spoje.First());
            dokud.Text = "w < 9";
            Prikaz(diagram, Spoj(dokud, 0), "w := w + 1");
            var neuplne = (IBlokNeuplneVetveni)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne, diagram.Spoje.First());
            neuplne.Text = "n > 0";
            Prikaz(diagram, Spoj(neuplne, 0), "n := 0");
            var sBloky = (IBlokUplneVetveni)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokVetveniUplne, diagram.Spoje.First());
            sBloky.Text = "d > 0";
            Prikaz(diagram, Spoj(sBloky, 0), "d := 1");
            // Adding d := 1 on link 0 adds links, so index 2 then falls in the same branch. The
            // expected code has begin d := 1; d := 2; end before an empty else.
            Prikaz(diagram, Spoj(sBloky, 2), "d := 2");
            var uplne = (IBlokUplneVetveni)diagram.Pridat(StrukturyDiagramu.StrukturovanyBlokVetveniUplne, diagram.Spoje.First());
            uplne.Text = "a > 0";
            Prikaz(diagram, Spoj(uplne, 0), "a := 1");
            Prikaz(diagram, Spoj(uplne, 1), "b := 1");

            // The structures appear in reverse order of insertion, all inside the outer begin ...
            // end;.
            Assert.Equal("begin if a > 0 then a := 1 else b := 1; if d > 0 then begin d := 1; d := 2; end else ; "
                + "if n > 0 then n := 0; while w < 9 do w := w + 1; repeat r := r + 1; until r > 9; "
                + "for i:=1 to 10 do f := i; case k of 1: c := 1; 2: ; 3: ; end; end;", Kod(diagram));
        }
    }
}
