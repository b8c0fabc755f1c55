/*
 * Tests of connector polylines: helpers build a SlozenaCara through the given points, optionally
 * wrapped with a grid of its own points. The facts check releasing anchors, attaching a follower
 * to horizontal, vertical and slanted segments, and that routing between symbol sides produces
 * only horizontal and vertical segments. JenPraveUhly fails on any slanted segment, and Blizko
 * allows three pixels of slack.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using Xunit;

namespace VyvojovyDiagramProgramu.Testy
{
    public class TestyCar
    {
        /// <summary>
        /// Lomená čára procházející zadanými body.
        /// </summary>
        static SlozenaCara Cara(params Point[] body)
        {
            SlozenaCara cara = new SlozenaCara(body.First(), body.Last());
            // The first and last points become the ends, and Skip(1).Take(Length - 2) passes only
            // the inner points to VlozitBody at index 1. For (0,0),(100,0),(200,100) that is the
            // single point (100,0).
            cara.VlozitBody(1, body.Skip(1).Take(body.Length - 2).Select(x => (PointF)x));
            return cara;
        }

        static SlozenaCaraSMrizkou CaraSMrizkou(params Point[] body)
        {
            SlozenaCara cara = Cara(body);
            MrizkaBezPlochy mrizka = new MrizkaBezPlochy(cara);
            SlozenaCaraSMrizkou s = new SlozenaCaraSMrizkou(cara, mrizka);
            mrizka.Inicializuj();
            return s;
        }

        static void JenPraveUhly(ISlozenaCara cara, string pripad)
        {
            // Each point is compared with its predecessor, starting at 1. A segment passes when
            // both ends share X or Y, e.g. (100,0)-(100,50).
            for (int i = 1; i < cara.PocetBodu; i++)
                Assert.True(cara[i].X == cara[i - 1].X || cara[i].Y == cara[i - 1].Y,
                    pripad + ": úsek " + cara[i - 1] + " - " + cara[i] + " je šikmý");
        }

        static void Blizko(Point ocekavany, Point bod)
        {
            // An expected X of 250 accepts 247 to 253.
            Assert.InRange(bod.X, ocekavany.X - 3, ocekavany.X + 3);
            Assert.InRange(bod.Y, ocekavany.Y - 3, ocekavany.Y + 3);
        }

        /// <summary>
        /// Připojený objekt, který si pamatuje, kam ho čára naposledy posunula.
        /// </summary>
        class Pripojeny : IPripojujici
        {
            /// <summary>
            /// Only Aktualizuj does anything: it stores the last point it was given. Connecting or
            /// disconnecting through this object throws.
            /// </summary>
            public Point Bod;
            public void Aktualizuj(IBodMrizky bodMrizky, Point bod) { Bod = bod; }
            public void Pripoj(IBodMrizky bodMrizky, Point bod, IPripojitelne pripojitelne) { throw new NotSupportedException(); }
            public void ZrusPripojeni(IBodMrizky bod) { throw new NotSupportedException(); }
            public bool JePripojen(IBodMrizky bod) { return false; }
            public bool LzePripojit(IBodMrizky bod) { return true; }
        }

        [Fact]
        public void ZruseniVsechUkotveniPustiJenUkotvenyKonec()
        {
            SlozenaCaraSMrizkou s = CaraSMrizkou(new Point(0, 0), new Point(100, 100));
            SlozenaCaraUkotvujici ukotvujici = new SlozenaCaraUkotvujici(s);
            // ZrusUkotveni on a line with nothing anchored must not fail. The start point is then
            // anchored to a separate shape and released, and neither side may keep the anchor.
            ukotvujici.ZrusUkotveni();

            IUkotvitelne tvar = new MrizkaBezPlochy(new SlozenaCara());
            ukotvujici.Ukotvi(s.PocatecniBodMrizky, new BodMrizky(BodyMrizkyPlocha.HorniKotva, new PointF(50, 0), () => new Point(50, 0)), tvar);
            ukotvujici.ZrusUkotveni();
            Assert.False(ukotvujici.JeUkotven());
            Assert.Empty(tvar.Ukotvene);
        }

        [Fact]
        public void PripojeniNaUsekSeStejnymYNeboXZustaneNaSvemUseku()
        {
            Pripojeny p = new Pripojeny();
            CaraSMrizkou(new Point(0, 0), new Point(100, 0), new Point(100, 50), new Point(200, 50), new Point(200, 0), new Point(300, 0))
                .Pripoj(p, null, new Point(250, 0));
            // (250,0) lies on the last segment, and the first segment also has Y = 0. The attached
            // point must stay near 250.
            Blizko(new Point(250, 0), p.Bod);

            CaraSMrizkou(new Point(0, 0), new Point(0, 100), new Point(50, 100), new Point(50, 200), new Point(0, 200), new Point(0, 300))
                .Pripoj(p, null, new Point(0, 250));
            // The same check on X: the first and last segments both have X = 0.
            Blizko(new Point(0, 250), p.Bod);
        }

        [Fact]
        public void PripojeniNaSikmyUsekSledujeCaruPoPosunu()
        {
            Pripojeny p = new Pripojeny();
            SlozenaCaraSMrizkou s = CaraSMrizkou(new Point(0, 0), new Point(100, 0), new Point(200, 100));
            s.Pripoj(p, null, new Point(150, 50));
            Blizko(new Point(150, 50), p.Bod);
            s.ZmenitPozici(10, 20);
            // ZmenitPozici(10, 20) must carry the point on the slanted segment from (150,50) to
            // about (160,70).
            Blizko(new Point(160, 70), p.Bod);
        }

        [Fact]
        public void TrasaZeSpodkuDoLevaSRozmeryMaPraveUhly()
        {
            SlozenaCara cara = new SlozenaCara(new Point(100, 200), new Point(200, 120));
            SlozenaCaraUkotvujici.Prizpusobit(Prizpusobeni.Dolni, Prizpusobeni.Levy, new Size(81, 40), new Size(81, 40), cara, new List<PointF>());
            JenPraveUhly(cara, "Dolni -> Levy");
        }

        [Fact]
        public void TrasyCaryVeVsechKvadrantechMajiPraveUhly()
        {
            // Both members are private, so they are reached by reflection. Activator builds the
            // structure from the two sides.
            Type struktura = typeof(SlozenaCara).GetNestedType("StrukturaPrizpusobeni", BindingFlags.NonPublic);
            MethodInfo nastav = typeof(SlozenaCara).GetMethod("NastavLomenouCaru", BindingFlags.NonPublic | BindingFlags.Static);
            Prizpusobeni[] strany = { Prizpusobeni.Horni, Prizpusobeni.Pravy, Prizpusobeni.Dolni, Prizpusobeni.Levy };
            // The start stays at (500,300) and each end lies in a different quadrant around it,
            // giving 4 × 4 × 4 = 64 routings. For the end (600,200), its rectangle is
            // (550,150,100,50).
            foreach (Point konec in new[] { new Point(600, 200), new Point(600, 400), new Point(400, 400), new Point(400, 200) })
                foreach (Prizpusobeni prvni in strany)
                    foreach (Prizpusobeni druhy in strany)
                    {
                        SlozenaCara cara = new SlozenaCara(new Point(500, 300), konec);
                        nastav.Invoke(null, new object[] { cara, Activator.CreateInstance(struktura, prvni, druhy),
                            new Rectangle(konec.X - 50, konec.Y - 50, 100, 50), new Rectangle(450, 300, 100, 50) });
                        JenPraveUhly(cara, konec + " " + prvni + " -> " + druhy);
                    }
        }
    }
}
