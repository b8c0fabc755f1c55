/*
 * A diagram symbol drawn as two parallel horizontal lines of equal length, one above the other.
 * The line geometry in cary is the source of position and extent: Pozice is the start of the top
 * line, and Oblast is the bounds of both lines. A nested grid offers two grips at the ends of the
 * top line for stretching horizontally. A nested helper keeps connectors attached by storing each
 * one as a fraction along one line and recomputing its point after moves and resizes. Lines are
 * built from NormaPix, so the symbol has no lines until NormaPix is first set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    /// <summary>
    /// Paralelní proces, převzat z Nassi-Shneiderman diagramu
    /// </summary>
    class ParalelniRezimGUI : SymbolGUI, IPripojitelne
    {
        /// <summary>
        /// Grid holding the start and end grips of the top line; the Mrizka property returns it.
        /// </summary>
        private mrizka m;
        /// <summary>
        /// Scratch path reused by Oblast, which resets it on every read before adding the lines.
        /// </summary>
        private GraphicsPath gp = new GraphicsPath();
        private pripojitelne pripojitelnyObjekt;
        /// <summary>
        /// Index 0 is the top line and index 1 the bottom line; both stay null until vytvor runs.
        /// </summary>
        private SlozenaCara[] cary = new SlozenaCara[2];

        /// <summary>
        /// The helpers get this symbol so they can read cary later; no lines or grips exist yet at
        /// this point.
        /// </summary>
        public ParalelniRezimGUI()
        {
            m = new mrizka(this);
            pripojitelnyObjekt = new pripojitelne(this);
        }

        public override Norma.Symboly Id
        {
            get { return Norma.Symboly.ParalelniRezim; }
        }

        /// <summary>
        /// Rebuilds both lines from Pozice and the normalized size: the top line at Pozice, the
        /// bottom one NormaPix.Height lower, both NormaPix.Width long. It then sets the grip points
        /// of the grid anew.
        /// </summary>
        private void vytvor()
        {
            // Pozice reads cary[0], so it is taken from the lines from before the rebuild; before
            // the first rebuild there are no lines and the symbol starts at the origin.
            Point bod = cary[0] == null ? Point.Empty : Pozice;
            cary[0] = new SlozenaCara();
            cary[1] = new SlozenaCara();

            cary[0].PocatecniBod = bod;
            cary[0].KoncovyBod = new Point(bod.X + NormaPix.Width, bod.Y);

            cary[1].PocatecniBod = new Point(bod.X, bod.Y + NormaPix.Height);
            cary[1].KoncovyBod = new Point(bod.X + NormaPix.Width, bod.Y + NormaPix.Height);

            foreach (var cara in cary)
            {
                cara.Vytvorit();
            }

            m.Inicializuj();
        }

        /// <summary>
        /// Each assignment rebuilds the lines at the current position with NormaPix.Width, so width
        /// gained by stretching is lost. Example: a line stretched to 150 becomes 100 again when
        /// NormaPix.Width is 100.
        /// </summary>
        public override Rectangle NormaPix
        {
            get
            {
                return base.NormaPix;
            }
            set
            {
                base.NormaPix = value;
                vytvor();
            }
        }

        public override NormaRozmer NormaRozmer
        {
            get { return Norma.Rozmer.ParalelniRezim; }
        }

        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get
            { throw new NotImplementedException(); }
        }

        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            return navstevnik.Navstiv(this, param);
        }

        /// <summary>
        /// Stretches both lines horizontally only; dy is ignored, and the case is taken from the
        /// grid's current grip, not from bod. A drag is applied only if the top line stays at least
        /// NormaPix.Width long. Example: with a length of 100 and NormaPix.Width 80, dragging the
        /// start grip by dx = 30 gives 70 and is refused, while dx = 10 gives 90 and is applied.
        /// </summary>
        protected override void zmenitVelikost(IBodMrizky bod, int dx, int dy)
        {
            using (Matrix m = new Matrix())
            {
                m.Reset();
                // The matrix shifts only the dragged grip by dx, so the grip follows the end of
                // the line it sits on.
                m.Translate(dx, 0);


                switch ((BodyMrizkyBezPlochy)Mrizka.AktualniBod.Urceni)
                {
                    // Moving the start also moves Pozice, so a position event with cause Zvetseni
                    // is raised as well as the size event.
                    case BodyMrizkyBezPlochy.Pocatecni:
                        if ((cary[0].KoncovyBod.X - cary[0].PocatecniBod.X - dx) >= NormaPix.Width)
                        {
                            foreach (var cara in cary)
                            {
                                cara.PocatecniBod = PointF.Add(cara.PocatecniBod, new Size(dx, 0));
                                cara.Vytvorit();
                            }

                            // Finds the start grip by its Urceni and shifts only that grip; the
                            // end grip stays where it is.
                            Mrizka.Transform(Mrizka.BodyMrizky.First(x => (BodyMrizkyBezPlochy)x.Urceni == BodyMrizkyBezPlochy.Pocatecni), m);

                            OnZmenaPozice(new ZmenaPoziceEventArgs(Pozice, new Point(dx, 0), PricinaZmenyPozice.Zvetseni));
                            OnZmenaVelikosti(new ZmenaVelikostiEventArgs(Oblast.Size, new Size(dx, 0)));
                        }

                        break;

                    // The start point does not move here, so only the size event is raised.
                    case BodyMrizkyBezPlochy.Koncovy:
                        if ((cary[0].KoncovyBod.X - cary[0].PocatecniBod.X + dx) >= NormaPix.Width)
                        {
                            foreach (var cara in cary)
                            {
                                cara.KoncovyBod = PointF.Add(cara.KoncovyBod, new Size(dx, 0));
                                cara.Vytvorit();
                            }

                            Mrizka.Transform(Mrizka.BodyMrizky.First(x => (BodyMrizkyBezPlochy)x.Urceni == BodyMrizkyBezPlochy.Koncovy), m);

                            OnZmenaVelikosti(new ZmenaVelikostiEventArgs(Oblast.Size, new Size(dx, 0)));
                        }

                        break;
                }

            }
        }

        /// <summary>
        /// Hit test uses the bounding rectangle of both lines, so the gap between them counts as
        /// inside. Example: lines at Y 0 and 40 running from X 0 to 100 contain (50, 20).
        /// </summary>
        public override bool JeBodUvnitr(Point point)
        {
            return Oblast.Contains(point);
        }

        public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            // Draws just the two line paths with the pen; the brush and the grid take no part in
            // this drawing.
            kresli(grfx, pero);
        }

        private void kresli(Graphics grfx, Pen pero)
        {
            foreach (SlozenaCara cara in cary)
            {
                grfx.DrawPath(pero, cara.SlozenaCaraPath);
            }
        }

        /// <summary>
        /// Shifts both lines and every grip by the same offset, rebuilding each line's path after
        /// its points change. It then raises a Posun event, which refreshes the connectors.
        /// </summary>
        protected override void zmenitPozici(int dx, int dy)
        {
            using (Matrix matrix = new Matrix())
            {
                matrix.Reset();
                matrix.Translate(dx, dy);

                foreach (var cara in cary)
                {
                    cara.Transform(matrix);
                    cara.Vytvorit();
                }


                Mrizka.Transform(matrix);
            }


            OnZmenaPozice(new ZmenaPoziceEventArgs(Pozice, new Point(dx, dy), PricinaZmenyPozice.Posun));
        }

        /// <summary>
        /// Start of the top line, rounded to whole pixels. Setting it passes the difference to
        /// ZmenitPozici; for example, going from (10, 20) to (15, 20) gives dx 5 and dy 0.
        /// </summary>
        public override Point Pozice
        {
            get
            {
                return Point.Round(cary[0].PocatecniBod);
            }
            set
            {
                Point poziceRozdil = this.Pozice;
                ZmenitPozici(value.X - poziceRozdil.X, value.Y - poziceRozdil.Y);
            }
        }

        /// <summary>
        /// Recomputed on each read from the shared gp path. The setter discards the value, because
        /// the area follows from the lines.
        /// </summary>
        public override Rectangle Oblast
        {
            get
            {
                gp.Reset();

                foreach (var cara in cary)
                {
                    gp.AddPath(cara.SlozenaCaraPath, false);
                }

                return Rectangle.Round(gp.GetBounds());
            }
            set
            {
                ;
            }
        }

        public override IMrizka Mrizka
        {
            get { return m; }
        }

        /// <summary>
        /// True when the point lies on the outline of either line, tested with the width of
        /// Pens.Black.
        /// </summary>
        public override bool JeBodNaObrysu(Point point)
        {
            foreach (SlozenaCara cara in cary)
            {
                if (cara.SlozenaCaraPath.IsOutlineVisible(point, Pens.Black)) return true;
            }

            return false;
        }


        /// <summary>
        /// Only plain moves refresh connectors here. A start-grip stretch raises Zvetseni and is
        /// covered by OnZmenaVelikosti, so connectors are refreshed once per stretch.
        /// </summary>
        protected override void OnZmenaPozice(ZmenaPoziceEventArgs e)
        {
            base.OnZmenaPozice(e);
            if (e.PricinaZmeny == PricinaZmenyPozice.Posun) pripojitelnyObjekt.AktualizujPripojeni();
        }
        /// <summary>
        /// Every size change recomputes the connector points from their stored fractions.
        /// </summary>
        protected override void OnZmenaVelikosti(ZmenaVelikostiEventArgs e)
        {
            base.OnZmenaVelikosti(e);
            pripojitelnyObjekt.AktualizujPripojeni();
        }

        /// <summary>
        /// Applies the matrix to the lines and to every grip, rebuilding each line's path
        /// afterwards; unlike zmenitPozici, it raises no event.
        /// </summary>
        public override void Transform(Matrix m)
        {
            gp.Transform(m);

            foreach (var cara in cary)
            {

                cara.Transform(m);
                cara.Vytvorit();
            }

            Mrizka.Transform(m);
        }

        public override void NaplnMenu(ContextMenuStrip menu)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each read builds a new path that holds both lines as separate, unconnected figures.
        /// </summary>
        public override GraphicsPath KopieKresby
        {
            get
            {
                GraphicsPath inner = new GraphicsPath();

                foreach (var cara in cary)
                {
                    inner.AddPath(cara.SlozenaCaraPath, false);
                }

                return inner;
            }
        }

        #region IPripojitelne
        /// <summary>
        /// The interface members forward to pripojitelnyObjekt, which holds the connection list.
        /// </summary>
        IEnumerable<IPripojujici> IPripojitelne.Pripojene
        {
            get
            {
                return pripojitelnyObjekt.Pripojene;
            }
        }

        void IPripojitelne.AktualizujPripojeni()
        {
            pripojitelnyObjekt.AktualizujPripojeni();
        }

        void IPripojitelne.Odpoj(IPripojujici p)
        {
            pripojitelnyObjekt.Odpoj(p);
        }

        void IPripojitelne.Pripoj(IPripojujici p, IBodMrizky pripojovanyBod, Point bod)
        {
            pripojitelnyObjekt.Pripoj(p, pripojovanyBod, bod);
        }

        #endregion

        /// <summary>
        /// Grid of two grips, the start and end of the top line, selected by a BodyMrizkyBezPlochy
        /// value.
        /// </summary>
        private class mrizka : Mrizka
        {
            private ParalelniRezimGUI pr;

            public mrizka(ParalelniRezimGUI pr)
            {
                this.pr = pr;
            }

            public override void Inicializuj()
            {
                // Grip order matters: vyberBodMrizky returns index 0 as the start grip and index 1
                // as the end grip, so the grips of the previous lines are cleared first.
                BodyMrizky.Clear();
                BodyMrizky.Add(new BodMrizky(BodyMrizkyBezPlochy.Pocatecni, pr.Pozice, null));
                BodyMrizky.Add(new BodMrizky(BodyMrizkyBezPlochy.Koncovy, pr.cary[0].KoncovyBod, null));
            }

            /// <summary>
            /// The object must box a BodyMrizkyBezPlochy value, or the cast throws; any other value
            /// of that enum returns null.
            /// </summary>
            protected override IBodMrizky vyberBodMrizky(object o)
            {
                switch ((BodyMrizkyBezPlochy)o)
                {
                    case BodyMrizkyBezPlochy.Pocatecni: return BodyMrizky[0];
                    case BodyMrizkyBezPlochy.Koncovy: return BodyMrizky[1];
                    default: return null;
                }

            }

            /// <summary>
            /// No grip anchors, so Mrizka.Kresli paints a selected grip blue and never green.
            /// </summary>
            public override bool JeKotvici(IBodMrizky bod)
            {
                return false;
            }

            /// <summary>
            /// Ignores bod: any grip counts as a resize grip while a current grip is selected.
            /// </summary>
            public override bool JeZvetsovaci(IBodMrizky bod)
            {
                if (AktualniBod == null) return false;
                return true;
            }
        }

        /// <summary>
        /// Keeps connectors attached. Each connector is stored with its fraction along a line, and
        /// its point is recomputed from that fraction against the current lines. Example: fraction
        /// 0.25 on a top line from 0 to 200 gives X 50; after the line is stretched to 400 it gives
        /// X 100.
        /// </summary>
        private class pripojitelne : IPripojitelne
        {
            private ParalelniRezimGUI p;

            public pripojitelne(ParalelniRezimGUI p)
            {
                this.p = p;
            }

            List<Pripojeni> seznamPripojujici = new List<Pripojeni>();

            /// <summary>
            /// Removes the first connection whose connector is p; the connector itself is not
            /// notified.
            /// </summary>
            public void Odpoj(IPripojujici p)
            {
                int index = seznamPripojujici.FindIndex(x => x.Pripojujici == p);
                seznamPripojujici.RemoveAt(index);

            }

            /// <summary>
            /// The fraction is computed once here from the given point and kept for all later
            /// updates.
            /// </summary>
            public void Pripoj(IPripojujici p, IBodMrizky pripojovanyBod, Point bod)
            {
                Pripojeni pr = new Pripojeni(this.p, bod, p, pripojovanyBod);
                pr.SpocitejProcento();
                seznamPripojujici.Add(pr);
            }

            /// <summary>
            /// Each connector is told its grid point and the point recomputed from its stored
            /// fraction.
            /// </summary>
            public void AktualizujPripojeni()
            {
                foreach (Pripojeni p in seznamPripojujici)
                {
                    p.Pripojujici.Aktualizuj(p.BodMrizky, p.SpocitejBod());
                }
            }

            /// <summary>
            /// Yields the connectors lazily, in the order they were connected.
            /// </summary>
            public IEnumerable<IPripojujici> Pripojene
            {
                get
                {
                    foreach (Pripojeni p in seznamPripojujici)
                    {
                        yield return p.Pripojujici;
                    }
                }
            }


            public IKontext SaveKontext()
            {
                throw new NotImplementedException();
            }

            public void SetKontext(IKontext kontext)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// One connection that holds a reference to this symbol, so both computations read the
        /// lines as they are at call time.
        /// </summary>
        private class Pripojeni : PripojujiciPomocnik
        {
            private ParalelniRezimGUI paralelniRezim;

            public Pripojeni(ParalelniRezimGUI paralelniRezim, Point bod, IPripojujici p, IBodMrizky bodMrizky) : base(bod, p, bodMrizky) { this.paralelniRezim = paralelniRezim; }

            public override void SpocitejProcento()
            {
                float procento = 0;

                // The point's Y must equal the Y of the top or bottom line exactly; any other Y
                // throws.
                if (Bod.Y == paralelniRezim.cary[0].Pocatek.Y)
                {
                    procento = (float)(Bod.X - paralelniRezim.cary[0].Pocatek.X) / (paralelniRezim.cary[0].Konec.X - paralelniRezim.cary[0].Pocatek.X);
                }
                else if (Bod.Y == paralelniRezim.cary[1].Pocatek.Y)
                {
                    // Connectors on the bottom line get 2 added, so one float encodes both the
                    // line and the position along it, and the top line's right end (1) stays apart
                    // from the bottom line's left end (2). Example: Bod.X 150 on a line from 100 to
                    // 200 gives 2.5.
                    procento = (float)(Bod.X - paralelniRezim.cary[1].Pocatek.X) / (paralelniRezim.cary[1].Konec.X - paralelniRezim.cary[1].Pocatek.X);
                    procento += 2;
                }
                else throw new Exception();

                // Rounded to two decimals, so a point a third of the way along stores 0.33. Mapped
                // back on a line of length 300 from X 0, it returns X 99 rather than 100.
                this.Procento = (float)Math.Round(procento, 2);
            }

            public override Point SpocitejBod()
            {
                Point bod = new Point();

                // Values below 2 map back to the top line and the rest to the bottom line; this
                // must mirror the +2 offset in SpocitejProcento. Example: 2.5 on a line from 100
                // to 300 gives X = 200 on the bottom line.
                if (Procento < 2)
                {
                    bod.Y = paralelniRezim.cary[0].Pocatek.Y;
                    bod.X = (int)Math.Round(Procento * (paralelniRezim.cary[0].Konec.X - paralelniRezim.cary[0].Pocatek.X) + paralelniRezim.cary[0].Pocatek.X);
                }
                else
                {
                    float novyProcent = Procento - 2;
                    bod.Y = paralelniRezim.cary[1].Pocatek.Y;
                    bod.X = (int)Math.Round(novyProcent * (paralelniRezim.cary[1].Konec.X - paralelniRezim.cary[1].Pocatek.X) + paralelniRezim.cary[1].Pocatek.X);
                }

                return bod;
            }
        }
    }
}
