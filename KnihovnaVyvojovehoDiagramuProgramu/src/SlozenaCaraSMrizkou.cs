/*
 * Wraps a polyline so that it carries a grid of start and end handles, moves and resizes together
 * with that grid, and lets other objects attach at points along it. Moving an endpoint, or the
 * whole line, applies the same translation to the matching grid handles, raises a size or position
 * event and then refreshes every attachment. On attaching, a point is snapped onto a segment and
 * stored as a fraction of the line's total length. Refreshing turns each fraction back into a
 * point on the current geometry and hands it to the attached object, so attachments slide along
 * the line as it changes shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable]
    internal class SlozenaCaraSMrizkou : DekoratorSlozeneCary, IPosuvny, IMeniciVelikost, IPripojitelne, IUrceniPolohy
    {
        /// <summary>
        /// Grid whose handles follow the line's endpoints; it is set once in the constructor and
        /// only transformed afterwards.
        /// </summary>
        private IMrizka mrizka;
        public virtual IMrizka Mrizka
        {
            get { return mrizka; }
        }
        /// <summary>
        /// Attachments in the order they were made; AktualizujPripojeni walks them in this order.
        /// </summary>
        private List<Pripojeni> pripojene = new List<Pripojeni>();
        public SlozenaCaraSMrizkou(ISlozenaCara s, MrizkaBezPlochy m)
            : base(s)
        {
            this.mrizka = m;
        }

        /// <summary>
        /// The line and its grid get the same matrix, so the handles stay on the line's points
        /// after any transform.
        /// </summary>
        public override void Transform(Matrix m)
        {
            base.Transform(m);
            Mrizka.Transform(m);
        }

        public override PointF PocatecniBod
        {
            get
            {
                return base.PocatecniBod;
            }
            // The translation is taken from the old start point before the base setter runs;
            // reversed, the delta would be zero and the start handle would not move.
            set
            {
                using (Matrix mat = new Matrix())
                {
                    mat.Reset();
                    mat.Translate(value.X - this.PocatecniBod.X, value.Y - this.PocatecniBod.Y);
                    Mrizka.Transform(this.PocatecniBodMrizky, mat);
                }
                base.PocatecniBod = value;
                OnZmenaVelikosti(new ZmenaVelikostiEventArgs(Size.Empty, Size.Empty));
            }
        }

        public override PointF KoncovyBod
        {
            get
            {
                return base.KoncovyBod;
            }
            // Same order as the start point: the delta for the end handle is measured before the
            // end point itself changes.
            set
            {
                using (Matrix mat = new Matrix())
                {
                    mat.Reset();
                    mat.Translate(value.X - this.KoncovyBod.X, value.Y - this.KoncovyBod.Y);
                    Mrizka.Transform(this.KoncovyBodMrizky, mat);
                }
                base.KoncovyBod = value;
                OnZmenaVelikosti(new ZmenaVelikostiEventArgs(Size.Empty, Size.Empty));
            }
        }

        /// <summary>
        /// Moves only the endpoint named by the handle's Urceni, by dx and dy; any other Urceni
        /// value does nothing. The endpoint setter then moves the handle and refreshes attachments.
        /// </summary>
        public void ZmenitVelikost(IBodMrizky bod, int dx, int dy)
        {
            switch ((BodyMrizkyBezPlochy)bod.Urceni)
            {
                case BodyMrizkyBezPlochy.Pocatecni:
                    this.PocatecniBod = new PointF(this.PocatecniBod.X + dx, this.PocatecniBod.Y + dy);
                    break;
                case BodyMrizkyBezPlochy.Koncovy:
                    this.KoncovyBod = new PointF(this.KoncovyBod.X + dx, this.KoncovyBod.Y + dy);
                    break;
            }
        }
        public Rectangle Oblast
        {
            get { return Rectangle.Round( SlozenaCaraPath.GetBounds()); }
            // Only the end point moves, by the change in width and height, while the start stays
            // put; e.g. bounds 100x50 set to 120x40 move the end by (+20, -10). Location in value
            // is ignored.
            set 
            {
                Size s = Oblast.Size;
                Int32 rozdilSirky = value.Width - s.Width;
                Int32 rozdilVysky = value.Height - s.Height;
                KoncovyBod = new PointF(KoncovyBod.X + rozdilSirky, KoncovyBod.Y + rozdilVysky); 
            }
        }
        public Point Pozice
        {
            // Position is the centre of the path's bounds, rounded; setting it converts the
            // difference from the current centre into a relative move.
            get { return Point.Round(PomocneMetody.Stred(SlozenaCaraPath.GetBounds())); }
            set
            {
                Point p = Pozice;
                Int32 dx = value.X - p.X;
                Int32 dy = value.Y - p.Y;
                ZmenitPozici(dx, dy);
            }
        }
        /// <summary>
        /// Line and grid are translated by the same matrix. The event then carries the new centre
        /// and the delta, and its raiser refreshes attachments.
        /// </summary>
        public void ZmenitPozici(Int32 dx, Int32 dy)
        {
            using (Matrix m = new Matrix())
            {
                m.Reset();
                m.Translate(dx, dy);
                base.Transform(m);
                Mrizka.Transform(m);
            }
            this.OnZmenaPozice(new ZmenaPoziceEventArgs(Pozice, new Point(dx, dy), PricinaZmenyPozice.Posun));
        }

        public event ZmenaVelikostiEventHandler ZmenaVelikosti;
        public event ZmenaPoziceEventHandler ZmenaPozice;

        /// <summary>
        /// Attachments are refreshed after the handlers, whether or not any handler is subscribed.
        /// </summary>
        protected virtual void OnZmenaVelikosti(ZmenaVelikostiEventArgs e)
        {
            ZmenaVelikostiEventHandler handler = ZmenaVelikosti;
            if (handler != null) handler(this, e);
            AktualizujPripojeni();
        }
        protected virtual void OnZmenaPozice(ZmenaPoziceEventArgs e)
        {
            ZmenaPoziceEventHandler handler = ZmenaPozice;
            if (handler != null) handler(this, e);
            AktualizujPripojeni();
        }
        public IBodMrizky PocatecniBodMrizky
        {
            get { return Mrizka.BodyMrizky.FirstOrDefault(x => (BodyMrizkyBezPlochy)x.Urceni == BodyMrizkyBezPlochy.Pocatecni); }
        }
        public IBodMrizky KoncovyBodMrizky
        {
            get { return Mrizka.BodyMrizky.FirstOrDefault(x => (BodyMrizkyBezPlochy)x.Urceni == BodyMrizkyBezPlochy.Koncovy); }
        }

        /// <summary>
        /// Yields lazily from the live list, so calling Pripoj or Odpoj while this is being
        /// enumerated makes List throw InvalidOperationException.
        /// </summary>
        public IEnumerable<IPripojujici> Pripojene
        {
            get
            {
                foreach (var p in pripojene)
                {
                    yield return p.Pripojujici;
                }
            }
        }
        /// <summary>
        /// Each attachment recomputes its point from its stored fraction on the current segments
        /// and sends it, with its grid point, to the attached object.
        /// </summary>
        public void AktualizujPripojeni()
        {
            foreach (var p in pripojene)
            {
                p.Pripojujici.Aktualizuj(p.BodMrizky, p.SpocitejBod());
            }
        }

        public void Odpoj(IPripojujici p)
        {
            int i = pripojene.FindIndex(x => x.Pripojujici == p);
            pripojene.RemoveAt(i);
        }
        /// <summary>
        /// The point is snapped onto a segment first, and the fraction is computed before the item
        /// joins the list. The final refresh then sends every attached object, the new one
        /// included, its recomputed point at once.
        /// </summary>
        public void Pripoj(IPripojujici p, IBodMrizky bodMrizky, Point bod)
        {
            Point outlinepoint = zpresniBodObrysu(bod);
            Pripojeni item = new Pripojeni(this, outlinepoint, p, bodMrizky);
            item.SpocitejProcento();
            pripojene.Add(item);
            AktualizujPripojeni();
        }
        
        [Serializable]
        private class Pripojeni : PripojujiciPomocnik
        {
            private SlozenaCaraSMrizkou s;
            public Pripojeni(SlozenaCaraSMrizkou s, Point bod, IPripojujici p, IBodMrizky bodMrizky)
                : base(bod, p, bodMrizky)
            {
                this.s = s;
            }

            /// <summary>
            /// Axis-parallel segments get an exact length; diagonals get the Euclidean length
            /// truncated to an integer, e.g. (0,0)-(3,4) gives 5 and (0,0)-(1,1) gives 1.
            /// </summary>
            private Int32 delkaUseku(Point p1, Point p2)
            {
                if (p1.Y == p2.Y)
                {
                    return Math.Abs(p1.X - p2.X);
                }
                else if (p1.X == p2.X)
                {
                    return Math.Abs(p1.Y - p2.Y);
                }
                else
                {
                    Int32 dx = Math.Abs(p2.X - p1.X);
                    Int32 dy = Math.Abs(p2.Y - p1.Y);
                    return (Int32)Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));
                }
            }
            /// <summary>
            /// Sum of rounded segment lengths over consecutive points; it is 0 when the line has
            /// fewer than two points.
            /// </summary>
            private Int32 celkovaDelka()
            {
                Int32 delka = 0;
                for (int i = 0; i < s.PocetBodu - 1; i++)
                {
                    delka += delkaUseku(Point.Round(s[i]), Point.Round(s[i + 1]));
                }
                return delka;
            }

            private void vypocetProcenta(Int32 index)
            {
                //porovnej délku za předpokladu, že bod leží na tomto segmentu
                Int32 delkaCela = celkovaDelka();
                Int32 delkaMen = 0;
                //+ délka předchozích úseků
                for (int i = 0; i < index; i++)
                {
                    delkaMen += delkaUseku(Point.Round(s[i]), Point.Round(s[i + 1]));
                }
                //připočtení délky dotahu
                delkaMen += delkaUseku(Point.Round(s[index]), this.Bod);
                // Example: points (0,0),(100,0),(100,50) total 150; a point (100,20) on segment 1
                // gives 100 + 20 = 120, so Procento = 0.8.
                this.Procento = (float)Math.Round((float)delkaMen / (float)delkaCela, 2);
            }

            private Int32 najdiUsek()
            {
                Int32 indexUseku;
                // Only the out index is used; the returned flag is ignored, so an off-line point
                // still uses the segment the search settled on.
                s.jeBodNaSlozeneCare(this.Bod, out indexUseku);
                return indexUseku;
            }

            public override void SpocitejProcento()
            {
                Int32 index = najdiUsek();
                if (index == -1) throw new Exception();
                vypocetProcenta(index);
            }
            public override Point SpocitejBod()
            {
                Point pozadovanyBod = new Point();
                // Converts the fraction back to a distance along the current line; a changed
                // geometry yields a different point for the same fraction.
                int delkaPozadovana = (int)Math.Round(celkovaDelka() * this.Procento);
                int pocDelka = 0;
                int delkaSeg = 0;
                for (int i = 0; i < s.PocetBodu - 1; i++)
                {
                    if (i == s.PocetBodu - 1)
                    {
                        break;
                    }
                    delkaSeg = delkaUseku(Point.Round(s[i]), Point.Round(s[i + 1]));
                    pocDelka += delkaSeg;
                    // The first segment whose running total reaches the target holds the point.
                    // rozdil is how far into that segment it lies. Example: target 120 over
                    // lengths 100 and 50 stops on the second segment with rozdil = 50 - 30 = 20,
                    // giving (100,20) on a vertical run going down from (100,0).
                    if (pocDelka >= delkaPozadovana)
                    {
                        int rozdil = delkaSeg - (pocDelka - delkaPozadovana);
                        Point s1 = Point.Round(s[i]);
                        Point s2 = Point.Round(s[i + 1]);
                        if (s1.Y == s2.Y)
                        {
                            pozadovanyBod.Y = s1.Y;
                            if (s1.X < s2.X) pozadovanyBod.X = s1.X + rozdil;
                            else if (s1.X > s2.X) pozadovanyBod.X = s1.X - rozdil;
                        }
                        else if (s1.X == s2.X)
                        {
                            pozadovanyBod.X = s1.X;
                            if (s1.Y < s2.Y) pozadovanyBod.Y = s1.Y + rozdil;
                            else if (s1.Y > s2.Y) pozadovanyBod.Y = s1.Y - rozdil;
                        }
                        else
                        {
                            // On a diagonal segment the point lies rozdil along it, as a share
                            // of the segment's length.
                            pozadovanyBod.X = (Int32)Math.Round((float)rozdil / delkaSeg * (s2.X - s1.X) + s1.X);
                            pozadovanyBod.Y = (Int32)Math.Round((float)rozdil / delkaSeg * (s2.Y - s1.Y) + s1.Y);
                        }
                        break;
                    }
                }

                // When no segment reaches the target, e.g. a line of fewer than two points, the
                // result stays (0,0).
                return pozadovanyBod;
            }
        }

        /// <summary>
        /// GraphicsPath.IsOutlineVisible tests against the pen's stroke width, so a point counts
        /// only when it lies on the drawn stroke.
        /// </summary>
        public Boolean JeBodUvnitr(System.Drawing.Point point)
        {
            return SlozenaCaraPath.IsOutlineVisible(point, SpolecneObjekty.OutlinePen);
        }
        public Boolean JeBodNaObrysu(System.Drawing.Point point)
        {
            return SlozenaCaraPath.IsOutlineVisible(point, SpolecneObjekty.OutlinePen);
        }

        /// <summary>
        /// Returns true as soon as a segment contains the point, with indexUseku holding that
        /// segment; otherwise indexUseku holds the nearest horizontal or vertical segment whose span
        /// covers the point, or the last diagonal whose bounding box contains it, and stays 0 when
        /// none qualifies.
        /// </summary>
        private Boolean jeBodNaSlozeneCare(Point test, out Int32 indexUseku)
        {
            indexUseku = 0;
            Point p1, p2;
            // Smallest perpendicular distance so far among axis-parallel segments whose span
            // covers the point. A diagonal updates indexUseku without touching this value.
            int absminval = int.MaxValue;
            for (int i = 0; i < PocetBodu - 1; i++)
            {
                if (i == PocetBodu) 
                { 
                    break; 
                }
                p1 = Point.Round(this[i]);
                p2 = Point.Round(this[i + 1]);

                //případ, že se jedná o vodorovnou přímku
                if (p1.Y == p2.Y)
                {
                    if (p1.X > p2.X)
                    {
                        if (test.X <= p1.X && test.X >= p2.X)
                        {
                            if (Math.Abs(test.Y - p1.Y) < absminval)
                            {
                                absminval = Math.Abs(test.Y - p1.Y);
                                indexUseku = i;
                            }
                        }
                    }
                    else
                    {
                        if (test.X <= p2.X && test.X >= p1.X)
                        {
                            if (Math.Abs(test.Y - p1.Y) < absminval)
                            {
                                absminval = Math.Abs(test.Y - p1.Y);
                                indexUseku = i;
                            }
                        }
                    }
                    // For a horizontal segment the point must share its Y and lie within its X
                    // span.
                    if (test.Y == p1.Y && test.X >= Math.Min(p1.X, p2.X) && test.X <= Math.Max(p1.X, p2.X)) return true;
                }
                //případ, že se jedná o svislou přímku
                else if (p1.X == p2.X)
                {
                    if (p1.Y > p2.Y)
                    {
                        if (test.Y <= p1.Y && test.Y >= p2.Y)
                        {
                            if (Math.Abs(test.X - p1.X) < absminval)
                            {
                                absminval = Math.Abs(test.X - p1.X);
                                indexUseku = i;
                            }
                        }
                    }
                    else
                    {
                        if (test.Y <= p2.Y && test.Y >= p1.Y)
                        {
                            if (Math.Abs(test.X - p1.X) < absminval)
                            {
                                absminval = Math.Abs(test.X - p1.X);
                                indexUseku = i;
                            }
                        }
                    }
                    // For a vertical segment the point must share its X and lie within its Y span.
                    if (test.X == p1.X && test.Y >= Math.Min(p1.Y, p2.Y) && test.Y <= Math.Max(p1.Y, p2.Y)) return true;
                }
                else
                {
                    //přímka jde jak do x, tak do y
                    //úsek mi dělá daný obdélník a zkontroluju jestli se nachází
                    Rectangle rec;

                    Int32 minX = p1.X < p2.X ? p1.X : p2.X;
                    Int32 minY = p1.Y < p2.Y ? p1.Y : p2.Y;
                    Int32 sirka = Math.Abs(p1.X - p2.X);
                    Int32 vyska = Math.Abs(p1.Y - p2.Y);
                    rec = new Rectangle(minX, minY, sirka, vyska);
                    // Rectangle.Contains excludes the right and bottom edges, so a point on those
                    // edges does not select this segment here.
                    if (rec.Contains(test)) indexUseku = i;

                    Int32 x2_minus_x1 = p2.X - p1.X;
                    Int32 y2_minus_y1 = p2.Y - p1.Y;
                    // x2_minus_x1 is nonzero here because vertical segments were handled above, so
                    // the slope is finite.
                    Single k = (Single)y2_minus_y1 / (Single)x2_minus_x1;

                    // Intercept y - kx of the segment's line; a point on that line has the same
                    // intercept. Example: (0,0)-(10,5) gives k 0.5 and q 0; (4,2) gives 0 and
                    // passes, while (4,3) gives 1 and fails.
                    Single q_x1y1 = p2.Y - k * p2.X;
                    Single q_testTest = test.Y - k * test.X;

                    // Both intercepts y - kx are rounded and compared, so the point passes when it
                    // lies within the segment's X span and within about one pixel vertically of
                    // its line.
                    if (test.X >= minX && test.X <= minX + sirka && Math.Abs(Math.Round(q_testTest) - Math.Round(q_x1y1)) < 0.5)
                    {
                        indexUseku = i;
                        return true;
                    }
                }
            }
            return false;
        }

        private Point zpresniBodObrysu(Point p)
        {
            int index;
            // Needs at least two points, since index + 1 is read; a point already on a segment is
            // returned unchanged.
            if (jeBodNaSlozeneCare(p, out index))
            {
                return p;
            }
            else
            {
                Point p1 = Point.Round(this[index]);
                Point p2 = Point.Round(this[index + 1]);
                int dx = p2.X - p1.X;
                int dy = p2.Y - p1.Y;
                Single k = 0;
                // k stays 0 for vertical segments (dx 0) as well as horizontal ones, and the
                // branch below tells them apart by dx.
                if (dx != 0) k = (Single)dy / (Single)dx;

                Point outline;
                outline = new Point();

                // Sloped segment: X is kept and Y is placed on the segment's line, e.g.
                // (0,0)-(10,5) with p (4,6) gives (4,2).
                if (k != 0.0f)
                {
                    Single q = p2.Y - k * p2.X;

                    outline.X = p.X;
                    outline.Y = (Int32)Math.Round(k * outline.X + q);
                }
                else
                {
                    // Vertical segment keeps p's Y and takes the segment's X; horizontal keeps p's
                    // X and takes its Y, e.g. y = 10 with p (30,14) gives (30,10).
                    if (dx == 0)
                    {
                        outline.Y = p.Y;
                        outline.X = p1.X;
                    }
                    else
                    {
                        outline.X = p.X;
                        outline.Y = p1.Y;
                    }
                }
                return outline;
            }
        }
    }
}
