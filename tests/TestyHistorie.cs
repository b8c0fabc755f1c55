/*
 * Undo/redo history tests. Each added command appends "-name" to a shared list when undone and
 * "+name" when redone, so asserts compare the exact order of calls.
 */
using System;
using System.Collections.Generic;
using KnihovnaVyvojovehoDiagramuProgramu;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyHistorie
    {
        HistoriePrikazu historie = new HistoriePrikazu();
        List<string> zaznam = new List<string>();

        void Pridat(params string[] nazvy)
        {
            foreach (string nazev in nazvy)
                historie.Pridat(new PrikazHistorie(() => zaznam.Add("-" + nazev), () => zaznam.Add("+" + nazev), nazev));
        }

        [Fact]
        public void ZpetAVpredVraceji()
        {
            // Undo with nothing recorded throws Exception.
            Assert.Throws<Exception>(() => historie.Zpet());
            Pridat("a", "b");
            historie.Zpet();
            historie.Zpet();
            historie.Vpred();
            Assert.Equal(new[] { "-b", "-a", "+a" }, zaznam);
            // After two undos and one redo, a is on the undo side and b on the redo side. Adding c
            // clears redo and leaves a and c to undo.
            Pridat("c");
            Assert.Equal(0, historie.PocetVpred);
            Assert.Equal(2, historie.PocetZpet);
        }

        [Fact]
        public void SjednotitOdZarazkyDelaJedenPrikaz()
        {
            Pridat("a");
            historie.NastavZarazku();
            Pridat("b", "c", "d");
            // b, c and d, added after the marker, merge into one entry described "b,c,d". Its undo
            // runs them backwards and its redo forwards.
            historie.SjednotitOdZarazky();
            Assert.Equal(2, historie.PocetZpet);
            Assert.Equal("b,c,d", historie.PosledniPopisZpet);
            historie.Zpet();
            historie.Vpred();
            Assert.Equal(new[] { "-d", "-c", "-b", "+b", "+c", "+d" }, zaznam);
        }

        [Fact]
        public void MaxPocetZahodiNejstarsi()
        {
            historie.MaxPocet = 2;
            // With a limit of 2, adding c drops a, so two undos reach only c and b.
            Pridat("a", "b", "c");
            Assert.Equal(2, historie.PocetZpet);
            historie.Zpet();
            historie.Zpet();
            Assert.Equal(new[] { "-c", "-b" }, zaznam);
        }
    }
}
