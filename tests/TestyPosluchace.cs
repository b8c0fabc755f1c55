/*
 * Checks the order and state of the listener's two events: handlers read Bezi when raised, so the
 * record shows Start raises PosluchacSpusten after Bezi becomes true, and Stop raises
 * PosluchacZastaven after it becomes false.
 */
using System.Collections.Generic;
using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyPosluchace
    {
        [Fact]
        public void StartAStopHlasiUdalostAMeniBezi()
        {
            IPosluchacZprav posluchac = new PosluchacZprav();
            List<string> zaznam = new List<string>();
            posluchac.PosluchacSpusten += (s, e) => zaznam.Add("spusten " + posluchac.Bezi);
            posluchac.PosluchacZastaven += (s, e) => zaznam.Add("zastaven " + posluchac.Bezi);
            posluchac.Start();
            posluchac.Stop();
            // The list also fixes the order: one start entry, then one stop entry.
            Assert.Equal(new[] { "spusten True", "zastaven False" }, zaznam);
        }
    }
}
