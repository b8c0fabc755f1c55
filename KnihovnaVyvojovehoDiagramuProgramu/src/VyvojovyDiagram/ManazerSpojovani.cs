/*
 * Keeps an ordered list of connections and draws and transforms them as a group. Each connection
 * is a private spoj built on SlozenaCara, created from a block pair (the first block's Vystup to
 * the second's Vstup) or from a point list. VytvorSpoje runs each connection's own Vytvorit.
 * NajitSpoj and SpojeBezUmelych skip connections flagged UmelySpoj, while the indexer,
 * VsechnySpoje, Kresli and Transform include them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    /// <summary>
    /// Sprava spoju mezi bloky
    /// </summary>
    [System.Serializable]
    public class ManazerSpojovani : IKresleny, ITransformacni
    {
        /// <summary>
        /// Static, so the value is shared: setting ImpMezera changes it for every manager.
        /// </summary>
        private static int impMezera = 15;
        /// <summary>
        /// Spoj always appends, so the indexer and every enumeration return connections in creation
        /// order.
        /// </summary>
        private List<ISpoj> spoje = new List<ISpoj>();

        /// <summary>
        /// Vraci spoj na danem indexu
        /// </summary>
        /// <param name="index">Index spoje</param>
        public ISpoj this[int index]
        {
            get { return spoje[index]; }
        }

        /// <summary>
        /// Vraci nebo nastavuje pocet bodu, o ktere je posunut blok
        /// </summary>
        public static int ImpMezera
        {
            get { return impMezera; }
            set { impMezera = value; }
        }

        /// <summary>
        /// Returns the first real connection whose start block is b1 and whose end block is b2.
        /// Artificial connections are never returned, and the result is null when nothing matches.
        /// </summary>
        public ISpoj NajitSpoj(IBlok b1, IBlok b2)
        {
            return SpojeBezUmelych.FirstOrDefault(x => x.Prvni == b1 && x.Druhy == b2);
        }

        public IEnumerable<ISpoj> VsechnySpoje
        {
            get
            {
                // Yields from the live list, so adding or removing connections during enumeration
                // throws InvalidOperationException.
                foreach (ISpoj spoj in spoje)
                {
                    yield return spoj;
                }
            }
        }

        public IEnumerable<ISpoj> SpojeBezUmelych
        {
            get
            {
                foreach (ISpoj spoj in spoje)
                {
                    if (!spoj.UmelySpoj)
                        yield return spoj;
                }
            }
        }

        public ISpoj Spoj(IBlok b1, IBlok b2)
        {
            spoje.Add(new spoj(b1, b2));
            return spoje.Last();
        }

        public ISpoj Spoj(IEnumerable<Point> body)
        {
            // The point list needs at least two entries, its start and its end.
            spoje.Add(new spoj(body));
            return spoje.Last();
        }

        public void OdstranSpoj(ISpoj spoj)
        {
            spoje.Remove(spoj);
        }

        public void VymazSpoje()
        {
            spoje.Clear();
        }

        public void VytvorSpoje()
        {
            // Iterating as spoj matters: Vytvorit is hidden with new, so only a spoj-typed
            // reference runs the version that handles the direction marker.
            foreach (spoj s in spoje)
            {
                s.Vytvorit();
            }
        }

        public void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            foreach (spoj s in spoje)
            {
                // Artificial connections are drawn too, each with the same pen.
                grfx.DrawPath(pero, s.SlozenaCaraPath);
            }
        }

        public void Transform(Matrix m)
        {
            foreach (spoj s in VsechnySpoje)
            {
                s.Transform(m);
            }
        }

        [Serializable]
        private class spoj : SlozenaCara, ISpoj, IKresleny, IBodoveUrceniSpojeni, IPrototype<ISpoj>
        {
            /// <summary>
            /// Set only by the block-pair constructor; a connection built from points keeps null
            /// for both blocks.
            /// </summary>
            private IBlok prvni;
            private IBlok druhy;
            private bool smer = false;
            private bool umely = false;
            private int indexSmeru = 0;
            private List<PointF> pomocnySeznam = new List<PointF>();

            protected spoj()
            {
            }

            public spoj(IBlok b1, IBlok b2)
                : base(b1.Vystup, b2.Vstup)
            {
                prvni = b1;
                druhy = b2;
                VlozitBody(1, vypocitaBody());
            }

            public spoj(IEnumerable<Point> body)
                : base(body.First(), body.Last())
            {
                // Interior points are all but the first and last: five points give three, while
                // exactly two give none and fall back to the computed half-height pair.
                var seznam = body.ToList().GetRange(1, body.Count() - 2).ConvertAll(x => (PointF)x);
                if (seznam.Count != 0)
                    VlozitBody(1, seznam);
                else
                    VlozitBody(1, vypocitaBody());
            }

            private Point prvniVlozeny()
            {
                // Integer division halves the height: Pocatek (10, 0) and Konec (50, 31) give (10,
                // 15) here and (50, 15) in druhyVlozeny, so both points share y 15, one at the
                // start's x and one at the end's x.
                int vyska = Konec.Y - Pocatek.Y;
                return new Point(Pocatek.X, Pocatek.Y + (vyska / 2));
            }

            private Point druhyVlozeny()
            {
                int vyska = Konec.Y - Pocatek.Y;
                return new Point(Konec.X, Pocatek.Y + (vyska / 2));
            }

            private IEnumerable<PointF> vypocitaBody()
            {
                return new PointF[] { prvniVlozeny(), druhyVlozeny() };
            }

            public new void Vytvorit()
            {
                // VymazSmer runs on both branches before base.Vytvorit; with Smer set, a marker is
                // added at IndexSmeru if it lies in 1..IndexPoslednihoBodu, else at the last
                // point, so with five points 0 or 7 becomes 4 while 2 stays.
                if (Smer)
                {
                    VymazSmer();
                    if (IndexSmeru < 1 || IndexSmeru > IndexPoslednihoBodu)
                        PridatSmer(IndexPoslednihoBodu);
                    else
                        PridatSmer(IndexSmeru);
                }
                else
                {
                    VymazSmer();
                }
                base.Vytvorit();
            }

            public bool UmelySpoj
            {
                // Read by SpojeBezUmelych, and so by NajitSpoj, to leave this connection out.
                get { return umely; }
                set { umely = value; }
            }

            public Point PocatekSpoje
            {
                get { return Pocatek; }
            }

            public Point KonecSpoje
            {
                get { return Konec; }
            }

            public IBlok Prvni
            {
                get { return prvni; }
            }

            public IBlok Druhy
            {
                get { return druhy; }
            }

            public void Kresli(Graphics grfx, Pen pero, Brush stetec)
            {
                grfx.DrawPath(pero, SlozenaCaraPath);
            }

            public bool Smer
            {
                get { return smer; }
                set { smer = value; }
            }

            public int IndexSmeru
            {
                get { return indexSmeru; }
                set { indexSmeru = value; }
            }

            public int IndexPoslednihoBodu
            {
                get { return PocetBodu - 1; }
            }
            public ISpoj Clone()
            {
                // Shallow copy: the clone shares prvni, druhy and pomocnySeznam with the original.
                return (ISpoj)MemberwiseClone();
            }

            public ISpoj DeepCopy()
            {
                // Round-trips through BinaryFormatter, so every object reachable from this one,
                // including both blocks, must be serializable or Serialize throws.
                MemoryStream ms = new MemoryStream();
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(ms, this);
                ms.Seek(0, SeekOrigin.Begin);
                ISpoj copy = (ISpoj)formatter.Deserialize(ms);
                ms.Close();
                return copy;
            }
        }
    }
}
