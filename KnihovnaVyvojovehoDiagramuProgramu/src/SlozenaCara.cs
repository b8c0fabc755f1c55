using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Linq;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Reprezentuje lomenou čáru, která se skládá minimálně z 2 vzájemně propojených úseček.
    /// </summary>
    [Serializable]
    class SlozenaCara : ISlozenaCara, IBodoveUrceniSpojeni, ICloneable
    {
        /// <summary>
        /// Holds the docking side for each end of a connection; the routing methods switch on both
        /// values together.
        /// </summary>
        [Serializable]
        private struct StrukturaPrizpusobeni
        {
            private Prizpusobeni pocatek;
            private Prizpusobeni konec;

            public Prizpusobeni PocatekSpoje
            {
                get { return pocatek; }
                set { pocatek = value; }
            }

            public Prizpusobeni KonecSpoje
            {
                get { return konec; }
                set { konec = value; }
            }

            public StrukturaPrizpusobeni(Prizpusobeni pocatekSpoje, Prizpusobeni konecSpoje)
            {
                pocatek = pocatekSpoje;
                konec = konecSpoje;
            }
        }

        #region Definice konstant - určení pozice bodu
        /// <summary>
        /// Bit flags combined into the outcode of UrciKod; each one must be a distinct power of
        /// two, because protina walks them with 1 &lt;&lt; i for i = 0..3.
        /// </summary>
        const byte LEFT = 1;
        const byte RIGHT = 2;
        const byte BOTTOM = 4;
        const byte TOP = 8;
        #endregion

        /// <summary>
        /// Sada operací, které se provádějí při změnách vlastností tohoto objektu.
        /// </summary>
        [field: NonSerialized]
        public event ZmenaEventHandler Zmena;

        /// <summary>
        /// Seznam obsahující body, které reprezentují jednotlivé úseky.
        /// </summary>
        List<PointF> seznam = new List<PointF>();
        /// <summary>
        /// Seznam obsahující body tvořící šipku, která reprezentuje směr spojení.
        /// </summary>
        List<PointF> smer = new List<PointF>();
        /// <summary>
        /// Obsahuje šířku šipky reprezentující směr spojení.
        /// </summary>
        static int sirkaSmeru = 10;

        /// <summary>
        /// Logický objekt reprezentující čáru, která je reprezentována v zobrazitelném grafickém výstupu.
        /// </summary>
        GraphicsPathWrapper gpwrapper = new GraphicsPathWrapper(new GraphicsPath());

        /// <summary>
        /// Vrací bod spojení reprezentovaný indexem. Nepovoluje provádět změny bodu.
        /// </summary>
        public PointF this[int index]
        {
            get
            {
                return seznam[index];
            }
        }

        /// <summary>
        /// Vrací a zároveň určuje nový počáteční bod daného úseku spojení.
        /// </summary>
        public PointF PocatecniBod
        {
            get
            {
                return seznam[0];
            }
            // The Zmena event is raised only through the setters; VlozitBody, Transform and
            // VymazatPrebytecneBody do not raise it.
            set
            {
                zmenPrvniBod(value);
                OnZmena(new ZmenaEventArgs());
            }
        }

        /// <summary>
        /// Vrací a zároveň určuje nový koncový bod daného úseku spojení.
        /// </summary>
        public PointF KoncovyBod
        {
            get
            {
                return seznam[seznam.Count - 1];
            }
            set
            {
                zmenPosledniBod(value);
                OnZmena(new ZmenaEventArgs());
            }
        }

        /// <summary>
        /// Vrací celkový počet bodů, které reprezentují lomenou trasu.
        /// </summary>
        public int PocetBodu
        {
            get
            {
                return seznam.Count;
            }
        }

        /// <summary>
        /// Vrací vnější obdélník, do kterého jsou začleněny body reprezentující danou lomenou čáru.
        /// </summary>
        public Rectangle Oblast
        {
            // The rectangle spans the rounded extremes of all points, bend points included; the
            // arrow is not counted. A horizontal or vertical straight line yields zero height or
            // width.
            get
            {
                int prvniX = (int)Math.Round(seznam.Min(x => x.X));
                int prvniY = (int)Math.Round(seznam.Min(x => x.Y));
                int druhyX = (int)Math.Round(seznam.Max(x => x.X));
                int druhyY = (int)Math.Round(seznam.Max(x => x.Y));
                return new Rectangle(prvniX, prvniY, druhyX - prvniX, druhyY - prvniY);
            }
        }

        /// <summary>
        /// Vrací grafickou cestu reprezentující lomenou čáru.
        /// </summary>
        public GraphicsPath SlozenaCaraPath
        {
            get
            {
                return gpwrapper.Kresba;
            }
        }

        /// <summary>
        /// Vrací koncový bod spojení jako Point.
        /// </summary>
        public Point Konec
        {
            get
            {
                return Point.Round(KoncovyBod);
            }
        }

        /// <summary>
        /// Vrací počáteční bod spojení jako Point.
        /// </summary>
        public Point Pocatek
        {
            get
            {
                return Point.Round(PocatecniBod);
            }
        }

        /// <summary>
        /// Vytvoří novou lomenou trasu reprezentovanou počátečním a koncovým bodem.
        /// </summary>
        /// <param name="pocatecniBod">Počáteční bod, od kterého začíná tato lomená čára</param>
        /// <param name="koncovyBod">Koncový bod, ve kterém tato lomená čára končí</param>
        public SlozenaCara(Point pocatecniBod, Point koncovyBod)
        {
            seznam.Add(pocatecniBod);
            seznam.Add(koncovyBod);
        }

        /// <summary>
        /// Vytvoří novou prázdnou lomenou čáru.
        /// </summary>
        public SlozenaCara() : this(Point.Empty, Point.Empty)
        {
        }

        /// <summary>
        /// Vytvoří lomenou trasou ze seznamu bodů.
        /// </summary>
        private void vytvorSlozenouCaru()
        {
            SlozenaCaraPath.Reset();
            for (int i = 0; i < seznam.Count - 1; i++)
            {
                SlozenaCaraPath.AddLine(seznam[i], seznam[i + 1]);
            }
        }

        /// <summary>
        /// Vytvoří sadu bodů, které směřují reprezentují šipku směru daného úsečky lomené čáry 
        /// </summary>
        /// <param name="indexBodu">Koncový bod úsečky lomené trasy</param>
        /// <returns>Vrací šipku, která reprezentuje směr úsečky</returns>
        private GraphicsPath vytvorSmer(int indexBodu)
        {
            float delkaX = seznam[indexBodu].X - seznam[indexBodu - 1].X;
            float delkaY = seznam[indexBodu].Y - seznam[indexBodu - 1].Y;
            GraphicsPath trojuhelnik = new GraphicsPath();
            // Both lines end at the tip, so the resulting path is the two arms of the V, not a
            // closed triangle.
            trojuhelnik.AddLine(new Point(0, sirkaSmeru), new Point(sirkaSmeru, 0));
            trojuhelnik.AddLine(new Point(2 * sirkaSmeru, sirkaSmeru), new Point(sirkaSmeru, 0));
            float uhel = 0;
            // The angle is measured from the upward direction in degrees, as Matrix.RotateAt
            // expects. For a vertical segment delkaX is 0, Atan is skipped, and the branches below
            // set 0 or 180 directly.
            if (delkaX != 0)
                uhel = Math.Abs((float)(Math.Atan(-delkaY / delkaX) * 180 / Math.PI));
            if (delkaX >= 0 && delkaY <= 0)
            {
                if (delkaX == 0)
                    uhel = 0;
                else
                {
                    // Example: the segment goes right and up by (10, -10); Atan gives 45, so uhel
                    // = 45 and the tip is rotated clockwise toward the upper right.
                    uhel = 90 - uhel;
                }
            }
            else if (delkaX < 0 && delkaY < 0)
            {
                uhel -= 90;
            }
            else if (delkaX <= 0 && delkaY >= 0)
            {
                if (delkaX == 0)
                {
                    uhel = 180;
                }
                else
                    uhel = -(90 + uhel);
            }
            else if (delkaX > 0 && delkaY > 0)
            {
                uhel = 90 + uhel;
            }
            using (Matrix m = new Matrix())
            {
                m.Reset();
                // The translation comes first and the rotation is about the local tip (sirkaSmeru,
                // 0). With the default prepend order the rotation is applied before the move, so
                // the tip ends exactly on the point.
                m.Translate(seznam[indexBodu].X - sirkaSmeru, seznam[indexBodu].Y);
                m.RotateAt(uhel, new PointF(sirkaSmeru, 0));
                trojuhelnik.Transform(m);
            }
            return trojuhelnik;
        }

        /// <summary>
        /// Vytvoří šipku reprezentující směr dané lomené čáry.
        /// </summary>
        public void PridatSmer()
        {
            PridatSmer(PocetBodu - 1);
        }

        /// <summary>
        /// Vytvoří šipku reprezentující směr dané lomené čáry.
        /// </summary>
        /// <param name="indexBodu">Poslední bod šipky, který reprezentuje úsek lomené trasy.</param>
        public void PridatSmer(int indexBodu)
        {
            using (GraphicsPath trojuhelnik = vytvorSmer(indexBodu))
            {
                smer.Clear();
                smer.AddRange(trojuhelnik.PathPoints);
            }
        }

        /// <summary>
        /// Změní poslední bod lomené trasy za zadaný argument.
        /// </summary>
        /// <param name="bod">Poslední bod lomené trasy</param>
        private void zmenPosledniBod(PointF bod)
        {
            // Throws for fewer than two points, which protects the rule that the line always has
            // at least a start and an end.
            if (seznam.Count < 2)
                throw new Exception();
            seznam[seznam.Count - 1] = bod;
        }

        /// <summary>
        /// Změní první bod lomené trasy za zadaný argument.
        /// </summary>
        /// <param name="bod">Nový počáteční bod lomené trasy</param>
        private void zmenPrvniBod(PointF bod)
        {
            if (seznam.Count < 2)
                throw new Exception();
            seznam[0] = bod;
        }

        /// <summary>
        /// Vymaže veškeré body lomené trasy, aniž by došlo ke změně prvního a posledního bodu lomené trasy.
        /// </summary>
        public void VymazatPrebytecneBody()
        {
            // Keeps the start and end: the end is first copied into index 1, then everything after
            // it is removed, leaving exactly two points.
            if (seznam.Count > 2)
            {
                seznam[1] = KoncovyBod;
                seznam.RemoveRange(2, seznam.Count - 2);
            }
        }

        /// <summary>
        /// Provede matematické transformace bodů lomené čáry a šipky (pokud je vytvořená) podle zadané matice pomocí maticového operátoru.
        /// </summary>
        /// <param name="m">Maticový operátor, který provede danou transformaci bodů lomené čáry.</param>
        public void Transform(Matrix m)
        {
            PointF[] body = seznam.ToArray();
            m.TransformPoints(body);
            seznam.Clear();
            seznam.AddRange(body);
            // An empty arrow list is skipped; TransformPoints would only get an empty array.
            if (smer.Count != 0)
            {
                PointF[] bodySmeru = smer.ToArray();
                m.TransformPoints(bodySmeru);
                smer.Clear();
                smer.AddRange(bodySmeru);
            }
            SlozenaCaraPath.Transform(m);
        }

        /// <summary>
        /// Vytvoří lomenou trasu a šipku, která bude reprezentovat směr úseku lomené trasy.
        /// </summary>
        public void Vytvorit()
        {
            vytvorSlozenouCaru();
            using (GraphicsPath trojuhelnik = new GraphicsPath())
            {
                if (smer.Count > 0)
                {
                    trojuhelnik.AddLines(smer.ToArray());
                    SlozenaCaraPath.AddPath(trojuhelnik, false);
                }
            }
        }

        /// <summary>
        /// Vytvoří kopii daného objektu.
        /// </summary>
        /// <returns>Vrací novou kopii daného objektu.</returns>
        public object Clone()
        {
            // MemberwiseClone alone would share the point lists and the wrapper, so each is
            // replaced here, which lets the copy be moved without changing the original. The Zmena
            // handlers are still copied by MemberwiseClone.
            SlozenaCara kopie = (SlozenaCara)this.MemberwiseClone();
            kopie.seznam = new List<PointF>();
            kopie.seznam.AddRange(seznam);
            kopie.smer = new List<PointF>();
            kopie.smer.AddRange(smer);
            kopie.gpwrapper = (GraphicsPathWrapper)gpwrapper.Clone();
            return kopie;
        }

        /// <summary>
        /// Vyvolá událost Zmena.
        /// </summary>
        /// <param name="e">Obsahuje argumenty</param>
        protected virtual void OnZmena(ZmenaEventArgs e)
        {
            if (Zmena != null)
                Zmena(this, e);
        }

        #region IBodoveUrceniSpojeni Members


        /// <summary>
        /// Vkládá pole bodů, které budou rozložený jednotlivou podél dané lomené čáry.
        /// </summary>
        /// <param name="index">Pozice bodů v seznamu bodů reprezentující lomenou čáru</param>
        /// <param name="body">Klouzavá kolekce bodů, kterou přidáme do seznamu bodů reprezentujících úseky lomené čáry.</param>
        public void VlozitBody(int index, IEnumerable<PointF> body)
        {
            seznam.InsertRange(index, body);
        }
        #endregion

        #region Elementy reprezentující Cohen-Sutherlandův ořezávací algoritmus


        /// <summary>
        /// Zjišťuje, zda lomená čára protíná zadaný obdélník.
        /// </summary>
        /// <param name="oblast">Zadaný obdélník, který se bude kontrolovat.</param>
        /// <returns>Vrací true pokud lomená čára protíná obdélník, jinak vrací false.</returns>
        public bool Protina(Rectangle oblast)
        {
            // One array is reused for every segment; protina overwrites it while clipping, which
            // is why both points are reassigned on every iteration.
            Point[] usecka = new Point[2];
            // Every segment is tested, the last one, which ends at KoncovyBod, included.
            for (int i = 0; i < PocetBodu - 1; i++)
            {
                // Points are rounded to whole pixels before testing, so a segment that only grazes
                // the rectangle by less than half a pixel may be reported either way.
                usecka[0] = Point.Round(this[i]);
                usecka[1] = Point.Round(this[i + 1]);
                if (protina(usecka, oblast.Left, oblast.Top, oblast.Right, oblast.Bottom))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Určuje vzdálenost bodu od koncových bodů lomené čáry.
        /// </summary>
        /// <param name="p">Zadaný bod, který se bude posuzovat.</param>
        /// <returns>Vrací vzdálenost zadaného bodu od čáry, jinak 0.</returns>
        public int VzdalenostOdBodu(Point p)
        {
            // The value returned by Matika.Vzdalenost is used both as the divisor and as the
            // multiplier; the division is done in floating point, so it does not truncate to zero.
            int delka = Matika.Vzdalenost(this.Konec, this.Pocatek);
            // A zero value is returned as 0, which also avoids a division by zero when the two
            // ends coincide.
            if (delka != 0)
            {
                // The numerator is the 2D cross product of (Konec - Pocatek) and (p - Pocatek),
                // the signed doubled area of the triangle. Example: Pocatek (0,0), Konec (10,0), p
                // (3,4) gives 10*4 - 0*3 = 40.
                double a = ((this.Konec.X - this.Pocatek.X) * (p.Y - this.Pocatek.Y) - (this.Konec.Y - this.Pocatek.Y) * (p.X - this.Pocatek.X)) / (double)(delka * delka);
                return (int)Math.Round(Math.Abs(a * delka));
            }
            else
                return 0;
        }

        #endregion

        #region Metody

        /// <summary>
        /// Nastavuje tvar lomené čáry na základě definovaných pozic bodu objektu v prvním kvadrantu.
        /// </summary>
        /// <param name="pocatek">Pozice počátku lomené čáry.</param>
        /// <param name="konec">Pozice konce lomené čáry.</param>
        /// <param name="mezera">Obsahuje nemenitelný rozestup, který se provádí u každé lomené čáry tím,</param>
        /// <param name="struktura">Obsahuje pozici, ve které bod leží vzhledem k tvaru diagramu programu.</param>
        /// <param name="oblast1">Obsahuje tvar, ke kterému se lomená čára připojuje.</param>
        /// <param name="oblast2">Obsahuje tvar, od kterého vede lomená čára.</param>
        private static void resitPolohuPrvniKvadrant(PointF pocatek, PointF konec, int mezera, StrukturaPrizpusobeni struktura, Rectangle oblast1, Rectangle oblast2)
        {
            Prizpusobeni pocatekSpoje = struktura.PocatekSpoje;
            Prizpusobeni konecSpoje = struktura.KonecSpoje;
            float delkaX, delkaY, posun;
            switch (pocatekSpoje)
            {
                case Prizpusobeni.Horni:
                    vlozeneBody.Add(new PointF(pocatek.X, pocatek.Y - mezera));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X + mezera, pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            delkaX = Math.Abs(konec.X - pocatek.X);
                            delkaY = Math.Abs(konec.Y + mezera - (pocatek.Y - mezera));
                            // Half-height bend: with pocatek.Y = 100, konec.Y = 40 and mezera =
                            // 10, delkaY = |50 - 90| = 40, so the line rises 20 above the stub
                            // before crossing horizontally by delkaX.
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X, vlozeneBody.Last().Y - delkaY / 2));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X + delkaX, vlozeneBody.Last().Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Pravy:
                    vlozeneBody.Add(new PointF(pocatek.X + mezera, pocatek.Y));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            delkaX = Math.Abs(konec.X - (pocatek.X + mezera));
                            delkaY = Math.Abs(konec.Y - mezera - pocatek.Y);
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X + delkaX / 2, vlozeneBody.Last().Y));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X, vlozeneBody.Last().Y - delkaY));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X + mezera, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(konec.X, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            // The bend uses half of the absolute end X, konec.X / 2, not the
                            // midpoint between the two points, so the result depends on where the
                            // diagram origin lies.
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Dolni:
                    vlozeneBody.Add(new PointF(pocatek.X, pocatek.Y + mezera));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            // Goes around the left side of oblast1, mezera beyond its edge, so
                            // that a line from the bottom of one shape to the top of another does
                            // not cross the shape.
                            vlozeneBody.Add(new PointF(oblast1.Left - mezera, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(oblast1.Left - mezera, konec.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X + mezera, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(konec.X, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            // posun is a negative offset that carries the vertical run to mezera
                            // left of the leftmost of the two shapes. Example: pocatek.X = 200,
                            // lefts 150 and 120, mezera 10 gives posun = -(200 - 120) - 10 = -90,
                            // so X = 110.
                            posun = Math.Min(oblast1.Left, oblast2.Left);
                            posun = -(pocatek.X - posun) - mezera;
                            vlozeneBody.Add(new PointF(pocatek.X + posun, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(pocatek.X + posun, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Levy:
                    vlozeneBody.Add(new PointF(pocatek.X - mezera, pocatek.Y));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Nastavuje tvar lomené čáry na základě definovaných pozic bodu objektu v druhém kvadrantu.
        /// </summary>
        /// <param name="pocatek">Pozice počátku lomené čáry.</param>
        /// <param name="konec">Pozice konce lomené čáry.</param>
        /// <param name="mezera">Obsahuje nemenitelný rozestup, který se provádí u každé lomené čáry tím,</param>
        /// <param name="struktura">Obsahuje pozici, ve které bod leží vzhledem k tvaru diagramu programu.</param>
        /// <param name="oblast1">Obsahuje tvar, ke kterému se lomená čára připojuje.</param>
        /// <param name="oblast2">Obsahuje tvar, od kterého vede lomená čára.</param>
        private static void resitPolohuDruhyKvadrant(PointF pocatek, PointF konec, int mezera, StrukturaPrizpusobeni struktura, Rectangle oblast1, Rectangle oblast2)
        {
            Prizpusobeni pocatekSpoje = struktura.PocatekSpoje;
            Prizpusobeni konecSpoje = struktura.KonecSpoje;
            float delkaX, delkaY;
            switch (pocatekSpoje)
            {
                case Prizpusobeni.Horni:
                    vlozeneBody.Add(new PointF(pocatek.X, pocatek.Y - mezera));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            delkaX = Math.Abs(konec.X - pocatek.X);
                            // delkaX and delkaY are computed here but not used by the points added
                            // in this case.
                            delkaY = Math.Abs(konec.Y - mezera - (pocatek.X - mezera));
                            vlozeneBody.Add(new PointF(konec.X, pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X + mezera, pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            delkaX = Math.Abs(konec.X - pocatek.X);
                            delkaY = Math.Abs(konec.Y + mezera - (pocatek.Y - mezera));
                            // Example: pocatek.Y = 40, konec.Y = 100, mezera = 10: the stub ends
                            // at Y = 30, delkaY = |110 - 30| = 80, so the bend sits at Y = 70.
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X, vlozeneBody.Last().Y + delkaY / 2));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X + delkaX, vlozeneBody.Last().Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Pravy:
                    vlozeneBody.Add(new PointF(pocatek.X + mezera, pocatek.Y));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(konec.X, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X + mezera, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Dolni:
                    vlozeneBody.Add(new PointF(pocatek.X, pocatek.Y + mezera));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            delkaX = Math.Abs(konec.X - pocatek.X);
                            delkaY = Math.Abs(konec.Y - mezera - (pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X, vlozeneBody.Last().Y + delkaY / 2));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X + delkaX, vlozeneBody.Last().Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X + mezera, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y + mezera));
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Levy:
                    vlozeneBody.Add(new PointF(pocatek.X - mezera, pocatek.Y));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Nastavuje tvar lomené čáry na základě definovaných pozic bodu objektu ve třetím kvadrantu.
        /// </summary>
        /// <param name="pocatek">Pozice počátku lomené čáry.</param>
        /// <param name="konec">Pozice konce lomené čáry.</param>
        /// <param name="mezera">Obsahuje nemenitelný rozestup, který se provádí u každé lomené čáry tím,</param>
        /// <param name="struktura">Obsahuje pozici, ve které bod leží vzhledem k tvaru diagramu programu.</param>
        /// <param name="oblast1">Obsahuje tvar, ke kterému se lomená čára připojuje.</param>
        /// <param name="oblast2">Obsahuje tvar, od kterého vede lomená čára.</param>
        private static void resitPolohuTretiKvadrant(PointF pocatek, PointF konec, int mezera, StrukturaPrizpusobeni struktura, Rectangle oblast1, Rectangle oblast2)
        {
            Prizpusobeni pocatekSpoje = struktura.PocatekSpoje;
            Prizpusobeni konecSpoje = struktura.KonecSpoje;
            // These initial lengths are overwritten in the bottom-to-top case before use; the
            // other cases use absolute half coordinates instead.
            float delkaX = Math.Abs(konec.X - pocatek.X);
            float delkaY = Math.Abs(konec.Y - pocatek.Y);
            switch (pocatekSpoje)
            {
                case Prizpusobeni.Horni:
                    vlozeneBody.Add(new PointF(pocatek.X, pocatek.Y - mezera));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(konec.X, pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(konec.X - mezera, pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Pravy:
                    vlozeneBody.Add(new PointF(pocatek.X + mezera, pocatek.Y));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(pocatek.X + mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(pocatek.X + mezera, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(pocatek.X + mezera, konec.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(pocatek.X + mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Dolni:
                    vlozeneBody.Add(new PointF(pocatek.X, pocatek.Y + mezera));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            delkaX = Math.Abs(konec.X - pocatek.X);
                            delkaY = Math.Abs(konec.Y - mezera - (pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X, vlozeneBody.Last().Y + delkaY / 2));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X - delkaX, vlozeneBody.Last().Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Levy:
                    vlozeneBody.Add(new PointF(pocatek.X - mezera, pocatek.Y));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(konec.X, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(konec.X - mezera, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Nastavuje tvar lomené čáry na základě definovaných pozic bodu objektu ve čtvrtém kvadrantu.
        /// </summary>
        /// <param name="pocatek">Pozice počátku lomené čáry.</param>
        /// <param name="konec">Pozice konce lomené čáry.</param>
        /// <param name="mezera">Obsahuje nemenitelný rozestup, který se provádí u každé lomené čáry tím,</param>
        /// <param name="struktura">Obsahuje pozici, ve které bod leží vzhledem k tvaru diagramu programu.</param>
        /// <param name="oblast1">Obsahuje tvar, ke kterému se lomená čára připojuje.</param>
        /// <param name="oblast2">Obsahuje tvar, od kterého vede lomená čára.</param>
        private static void resitPolohuCtvrtyKvadrant(PointF pocatek, PointF konec, int mezera, StrukturaPrizpusobeni struktura, Rectangle oblast1, Rectangle oblast2)
        {
            Prizpusobeni pocatekSpoje = struktura.PocatekSpoje;
            Prizpusobeni konecSpoje = struktura.KonecSpoje;
            float delkaX, delkaY;
            switch (pocatekSpoje)
            {
                case Prizpusobeni.Horni:
                    vlozeneBody.Add(new PointF(pocatek.X, pocatek.Y - mezera));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            delkaX = Math.Abs(konec.X - pocatek.X);
                            delkaY = Math.Abs(konec.Y + mezera - (pocatek.Y - mezera));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X, vlozeneBody.Last().Y - delkaY / 2));
                            vlozeneBody.Add(new PointF(vlozeneBody.Last().X - delkaX, vlozeneBody.Last().Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(pocatek.X, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Pravy:
                    vlozeneBody.Add(new PointF(pocatek.X + mezera, pocatek.Y));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(pocatek.X + mezera, konec.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(pocatek.X + mezera, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(pocatek.X + mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(pocatek.X + mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y / 2));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Dolni:
                    vlozeneBody.Add(new PointF(pocatek.X, pocatek.Y + mezera));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            // Mirror of the first-quadrant bottom-to-top case: the line goes
                            // around the right edge of oblast1, mezera beyond it.
                            vlozeneBody.Add(new PointF(oblast1.Right + mezera, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(oblast1.Right + mezera, konec.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X - mezera, pocatek.Y + mezera));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
                case Prizpusobeni.Levy:
                    vlozeneBody.Add(new PointF(pocatek.X - mezera, pocatek.Y));
                    switch (konecSpoje)
                    {
                        case Prizpusobeni.Horni:
                            vlozeneBody.Add(new PointF(pocatek.X - mezera, konec.Y - mezera));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y - mezera));
                            break;
                        case Prizpusobeni.Pravy:
                            vlozeneBody.Add(new PointF(konec.X / 2, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X / 2, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X + mezera, konec.Y));
                            break;
                        case Prizpusobeni.Dolni:
                            vlozeneBody.Add(new PointF(konec.X, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y));
                            vlozeneBody.Add(new PointF(konec.X, konec.Y + mezera));
                            break;
                        case Prizpusobeni.Levy:
                            // The start stub at pocatek.X - mezera runs left on the start's Y to
                            // konec.X - mezera, then up to the end's Y.
                            vlozeneBody.Add(new PointF(konec.X - mezera, pocatek.Y));
                            vlozeneBody.Add(new PointF(konec.X - mezera, konec.Y));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Zajišťuje tvorbu lomené čáry na základě pozice obdélníkového prostoru vzhledem k elementu a prvku
        /// </summary>
        /// <param name="s">Lomená čára, pro kterou se provádí tvorba čáry</param>
        /// <param name="struktura">Struktura obsahuje parametry pro přizpůsobování spojů</param>
        /// <param name="oblast1">Obdélníkový objekt, ke kterému se vede lomená čára</param>
        /// <param name="oblast2">Obdélníkový objekt, kterého se příslušná lomená čára týká.</param>
        private static void NastavLomenouCaru(ISlozenaCara s, StrukturaPrizpusobeni struktura, Rectangle oblast1, Rectangle oblast2)
        {
            float delkaX = s[s.PocetBodu - 1].X - s[0].X;
            float delkaY = s[s.PocetBodu - 1].Y - s[0].Y;
            int mezera = VyvojovyDiagram.ManazerSpojovani.ImpMezera;
            // vlozeneBody is one static list shared by all instances; it is cleared here and
            // filled by the quadrant methods, so these calls must not overlap, for example from
            // several threads.
            vlozeneBody.Clear();
            // Quadrants are in screen coordinates: the first quadrant means the end is to the
            // right and above. If either difference is exactly 0, no branch applies, vlozeneBody
            // stays empty, and the line stays straight.
            if (delkaX > 0 && delkaY < 0) //prvni kvadrant
                resitPolohuPrvniKvadrant(s.PocatecniBod, s.KoncovyBod, mezera, struktura, oblast1, oblast2);
            else if (delkaX > 0 && delkaY > 0) //druhej kvadrant
                resitPolohuDruhyKvadrant(s.PocatecniBod, s.KoncovyBod, mezera, struktura, oblast1, oblast2);
            else if (delkaX < 0 && delkaY > 0) //treti kvadrant
                resitPolohuTretiKvadrant(s.PocatecniBod, s.KoncovyBod, mezera, struktura, oblast1, oblast2);
            else if (delkaX < 0 && delkaY < 0) //ctvrtej kvadrant
                resitPolohuCtvrtyKvadrant(s.PocatecniBod, s.KoncovyBod, mezera, struktura, oblast1, oblast2);
            // The list is passed as an IEnumerable; it is copied into the point list here and then
            // reused on the next call.
            s.VlozitBody(1, vlozeneBody);
        }

        /// <summary>
        /// Obsahuje body, o které se mají přizpůsobovat body spojů.
        /// </summary>
        static List<PointF> vlozeneBody = new List<PointF>();

        /// <summary>
        /// Vymaže šipku reprezentující směr.
        /// </summary>
        public void VymazSmer()
        {
            smer.Clear();
        }

        /// <summary>
        /// Určuje kód polohy bodu vzhledem k danému obdélníku.
        /// </summary>
        /// <param name="bod">Aktivní bod</param>
        /// <param name="Xmin">Koordinát x levého horního bodu</param>
        /// <param name="Ymin">Koordinát y levého horního bodu</param>
        /// <param name="Xmax">Koordinát x pravého dolního bodu</param>
        /// <param name="Ymax">Koordinát y pravého dolního bodu</param>
        /// <returns>Vrací kód polohy bodu.</returns>
        private static byte UrciKod(Point bod, int Xmin, int Ymin, int Xmax, int Ymax)
        {
            byte outcode = 0;

            if (bod.X < Xmin) outcode |= LEFT;
            if (bod.X > Xmax) outcode |= RIGHT;
            if (bod.Y < Ymin) outcode |= TOP;
            if (bod.Y > Ymax) outcode |= BOTTOM;
            return outcode;
        }
        /// <summary>
        /// Kontroluje zda je zadaná úsečka v rámci daného obdélníka
        /// </summary>
        /// <param name="usecka">Krajní body úsečky</param>
        /// <param name="Xmin">Koordinát x levého horního bodu</param>
        /// <param name="Ymin">Koordinát y levého horního bodu</param>
        /// <param name="Xmax">Koordinát x pravého dolního bodu</param>
        /// <param name="Ymax">Koordinát y pravého dolního bodu</param>
        /// <returns>True pro případ, že je v obdélníku, false pokud není</returns>
        private static bool protina(Point[] usecka, int Xmin, int Ymin, int Xmax, int Ymax)
        {
            #region Determine codes for p0 and p1
            byte outcode0 = UrciKod(usecka[0], Xmin, Ymin, Xmax, Ymax);
            byte outcode1 = UrciKod(usecka[1], Xmin, Ymin, Xmax, Ymax);
            #endregion
            bool accept;
            #region Try the clipping
            // Each pass either decides the result in Step 1 or moves one endpoint onto a rectangle
            // edge and recomputes its code, so the loop ends once both codes are 0 or share an
            // outside bit.
            while (true)
            {
                #region Step 1
                if ((outcode0 == 0) && (outcode1 == 0))
                {
                    accept = true;
                    break;
                }
                // A common bit means both ends lie beyond the same edge, so the segment cannot
                // touch the rectangle.
                if ((outcode0 & outcode1) > 0)
                {
                    accept = false;
                    break;
                }

                #endregion
                #region Step 2
                // Here accept is reused as a "segment is vertical" flag until the next Step 1
                // check sets its real value: it stays true only when both X coordinates are equal,
                // so the TOP/BOTTOM cases skip dividing by the undefined slope.
                accept = true;
                float m = 0, b = 0;
                // With a vertical segment m and b stay 0; LEFT and RIGHT cannot be reached then,
                // because both ends share one X and so share the same horizontal outcode bits,
                // which Step 1 already rejects or both are inside horizontally.
                if (usecka[1].X - usecka[0].X != 0)
                {
                    m = (((float)usecka[1].Y - (float)usecka[0].Y) / ((float)usecka[1].X - (float)usecka[0].X));
                    b = (float)usecka[0].Y - m * (float)usecka[0].X;
                    accept = false;
                }
                #endregion
                #region Step 4
                // Endpoint 0 is clipped first while it is outside; endpoint 1 is only moved once
                // endpoint 0 has a zero code.
                if (outcode0 != 0)
                {
                    for (int i = 0; i < 4; i++)
                        if ((outcode0 & (1 << i)) != 0)
                        {
                            // Only the lowest set bit of the outcode is clipped per pass (the
                            // inner loop breaks after one), and the outcode is recomputed, so a
                            // corner point outside two edges takes two passes of the outer loop.
                            switch (1 << i)
                            {
                                case RIGHT:
                                    usecka[0].X = Xmax;
                                    // Clipping to a vertical edge moves X to the edge and
                                    // recomputes Y from y = m*x + b; the result is rounded back to
                                    // int, so the clipped point may land one pixel off the exact
                                    // intersection.
                                    usecka[0].Y = (int)Math.Round(m * (float)usecka[0].X + b);
                                    break;
                                case TOP:
                                    usecka[0].Y = Ymin;
                                    if (!accept)
                                        usecka[0].X = (int)Math.Round(((float)usecka[0].Y - b) / m);
                                    break;
                                case BOTTOM:
                                    usecka[0].Y = Ymax;
                                    if (!accept)
                                        usecka[0].X = (int)Math.Round(((float)usecka[0].Y - b) / m);
                                    break;
                                case LEFT:
                                    usecka[0].X = Xmin;
                                    usecka[0].Y = (int)Math.Round(m * (float)usecka[0].X + b);
                                    break;
                                default:
                                    break;
                            }
                            outcode0 = UrciKod(usecka[0], Xmin, Ymin, Xmax, Ymax);
                            break;
                        }

                }
                else
                {
                    for (int i = 0; i < 4; i++)
                        if ((outcode1 & (1 << i)) != 0)
                        {
                            switch (1 << i)
                            {
                                case RIGHT:
                                    usecka[1].X = Xmax;
                                    usecka[1].Y = (int)Math.Round(m * (float)usecka[1].X + b);
                                    break;
                                case TOP:
                                    usecka[1].Y = Ymin;
                                    if (!accept)
                                        usecka[1].X = (int)Math.Round(((float)usecka[1].Y - b) / m);
                                    break;
                                case BOTTOM:
                                    usecka[1].Y = Ymax;
                                    if (!accept)
                                        usecka[1].X = (int)Math.Round(((float)usecka[1].Y - b) / m);
                                    break;
                                case LEFT:
                                    usecka[1].X = Xmin;
                                    usecka[1].Y = (int)Math.Round(m * (float)usecka[1].X + b);
                                    break;
                                default:
                                    break;
                            }
                            outcode1 = UrciKod(usecka[1], Xmin, Ymin, Xmax, Ymax);
                            break;
                        }
                }
                #endregion

            }
            #endregion
            return accept;
        }
        #endregion
    }
}
