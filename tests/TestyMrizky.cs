/*
 * Tests of grid points. A placement grid with 5 mm spacing over a panel must index and snap to the
 * nearest point, and a new grid point must be hit near its position. An empty drawing wrapper must
 * survive binary serialization and cloning. The connection adapter must see and remove connections
 * held by an object that only connects.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Symboly;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyMrizky
    {
        /// <summary>
        /// Připojování jen k obrysu, bez ukotvování.
        /// </summary>
        class Pripojujici : IPripojujici
        {
            /// <summary>
            /// Connected grid points are kept in a list, so adapter calls can be checked against
            /// it.
            /// </summary>
            public List<IBodMrizky> Pripojene = new List<IBodMrizky>();
            public void Pripoj(IBodMrizky bodMrizky, Point bod, IPripojitelne pripojitelne) { Pripojene.Add(bodMrizky); }
            public void ZrusPripojeni(IBodMrizky bod) { Pripojene.Remove(bod); }
            public bool JePripojen(IBodMrizky bod) { return Pripojene.Contains(bod); }
            public void Aktualizuj(IBodMrizky bodMrizky, Point bod) { }
            public bool LzePripojit(IBodMrizky bod) { return true; }
        }

        class Adapter : AdapterAktivniPripojovani
        {
            /// <summary>
            /// null goes to the base as its first argument, so the test uses the adapter only
            /// through the given IPripojujici.
            /// </summary>
            public Adapter(IPripojujici pripojujici) : base(null, pripojujici) { }
        }

        static UmistovaciMrizka mrizka(PanelVyvojovehoDiagramu panel)
        {
            // Spacing is in millimetres, so index [1,2] is the point at 5 mm, 10 mm.
            return new UmistovaciMrizka(panel) { VzdalenostBoduMrizky = 5 };
        }

        [Fact]
        public void BodMrizkyPodleIndexuJeNejblizsimBodemMrizky()
        {
            var panel = new PanelVyvojovehoDiagramu(new VyvojovyDiagramGUI(new JazykovyModulDelphi()));
            UmistovaciMrizka m = mrizka(panel);
            Point bod = new Point(panel.MmToPix(5), panel.MmToPix(10));
            Assert.Equal(m.NejblizsiBodMrizky(bod), m[1, 2]);
        }

        [Fact]
        public void NejblizsiBodMrizkyJeOpravduNejblizsi()
        {
            var panel = new PanelVyvojovehoDiagramu(new VyvojovyDiagramGUI(new JazykovyModulDelphi()));
            UmistovaciMrizka m = mrizka(panel);
            // At (12,13) mm, X is 2 from 10 and 3 from 15, and Y is 3 from 10 and 2 from 15, so
            // the nearest point is (10,15) mm.
            Assert.Equal(new Point(panel.MmToPix(10), panel.MmToPix(15)), m.NejblizsiBodMrizky(new Point(panel.MmToPix(12), panel.MmToPix(13))));
        }

        [Fact]
        public void NovyBodMrizkyLzeZasahnout()
        {
            var bod = new BodMrizky(BodyMrizkyPlocha.HorniKotva, new PointF(50, 50));
            // (52,48) is 2 pixels off on each axis and must count as inside.
            Assert.True(bod.JeBodUvnitr(new Point(52, 48)));
        }

        [Fact]
        public void PrazdnaKresbaPrezijeSerializaci()
        {
            var formatter = new BinaryFormatter();
            using (var proud = new MemoryStream())
            {
                // The wrapper is written to memory, read back from position 0 and cloned, and the
                // clone must still have zero points.
                formatter.Serialize(proud, new GraphicsPathWrapper(new GraphicsPath()));
                proud.Position = 0;
                var kopie = (GraphicsPathWrapper)formatter.Deserialize(proud);
                Assert.Equal(0, ((GraphicsPathWrapper)kopie.Clone()).Kresba.PointCount);
            }
        }

        [Fact]
        public void AdapterBezUkotvovaniVidiAOdpojiPripojeni()
        {
            var pripojujici = new Pripojujici();
            var adapter = new Adapter(pripojujici);
            var bod = new BodMrizky(BodyMrizkyBezPlochy.Pocatecni, new PointF(10, 10));
            pripojujici.Pripojene.Add(bod);
            Assert.True(adapter.JePripojen(bod));
            // With the point already listed as connected, PodminkyPredPripojenim must return false
            // for a ZpracovaniGUI.
            Assert.False(adapter.PodminkyPredPripojenim(bod, new ZpracovaniGUI()));
            // After Odpoj the connecting object no longer reports the point.
            adapter.Odpoj(bod);
            Assert.False(pripojujici.JePripojen(bod));
        }
    }
}
