/*
 * Draws an annotation symbol made of four parts: a dashed polyline whose start can be anchored, a
 * bracket path at the line's end, a text field beside the bracket and a dashed rectangle around
 * the commented blocks. The polyline is a grid-backed line wrapped for anchoring, and its size and
 * position events rebuild its path. The bracket is laid out by vytvor and then moved by matrices
 * whenever a grid point is dragged. All connecting goes through a private adapter that accepts
 * only the line's start point, either to one symbol or to the right anchor of the commented area.
 * That area is recomputed whenever a commented block moves or resizes, and the recompute moves the
 * anchor and drags the line start with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    [Serializable]
    class AnotaceGUI :
        SymbolGUI,
        IAnotace,
        IAktivniPripojovani<ISymbol>,
        IBodoveUrceniSpojeni
    {
        public override Norma.Symboly Id { get { return Norma.Symboly.Anotace; } }

        public override NormaRozmer NormaRozmer
        {
            get
            {
                return Norma.Rozmer.Anotace;
            }
        }

        /// <summary>
        /// An annotation maps to no program element, so this is null.
        /// </summary>
        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Order matters here: the grid is initialised before the grid-backed line is built on the
        /// same SlozenaCara, and the line exists before the adapter that anchors it. The adapter
        /// gets no IPripojujici.
        /// </summary>
        public AnotaceGUI()
        {
            SlozenaCara cara = new SlozenaCara();
            this.m = new mrizka(cara);
            this.m.Inicializuj();

            slozenaCara = new SlozenaCaraUkotvujici(new SlozenaCaraSMrizkou(cara,m));

            slozenaCara.SlozenaCaraSMrizkou.ZmenaPozice += SlozenaCaraSMrizkou_ZmenaPozice;
            slozenaCara.SlozenaCaraSMrizkou.ZmenaVelikosti += SlozenaCaraSMrizkou_ZmenaVelikosti;

            this.textovePole = new TextovePole();
            this.adapterAktivniPripojovani = new AdapterAktivniPripojovaniAnotace(this, slozenaCara, null);
            this.komentovanaOblast = new KomentovanaOblast(this);
        }

        public override Rectangle NormaPix
        {
            get
            {
                return base.NormaPix;
            }
            // Setting the norm rectangle also rebuilds the line and bracket to fit it, see vytvor.
            set
            {
                base.NormaPix = value;
                this.vytvor(value);
            }
        }

        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            return navstevnik.Navstiv(this, param);
        }

        [Serializable]
        class mrizka : MrizkaBezPlochy
        {
            public mrizka(ISlozenaCara s) 
                : base(s) { }
        }

        /// <summary>
        /// A point counts as inside only when it lies on the outline of the line or of the bracket,
        /// tested with the shared outline pen; the space enclosed by the bracket does not count.
        /// </summary>
        public override bool JeBodUvnitr(Point point)
        {
            return this.slozenaCara.SlozenaCaraSMrizkou.SlozenaCaraPath.IsOutlineVisible(point, SpolecneObjekty.OutlinePen)
                || this.gpWrapper.Kresba.IsOutlineVisible(point, SpolecneObjekty.OutlinePen);
        }

        /// <summary>
        /// Moves one grid point of the line by dx, dy and brings the bracket along. The bracket
        /// turns 180 degrees about the end point each time the end crosses the start horizontally,
        /// and otoceno records which way it faces. Example: with start (0,50) and end (90,50),
        /// dragging the end by dx = -120 gives end (-30,50). The end is now left of the start and
        /// otoceno was false, so the bracket is rotated and otoceno becomes true. Dragging back
        /// past X = 0 rotates it again and clears the flag.
        /// </summary>
        protected override void zmenitVelikost(IBodMrizky bod, int dx, int dy)
        {

            this.slozenaCara.SlozenaCaraSMrizkou.ZmenitVelikost(bod, dx, dy);

            using (Matrix m = new Matrix())
            {
                m.Reset();

                PointF pb = this.slozenaCara.SlozenaCaraSMrizkou.PocatecniBod;
                PointF kb = this.slozenaCara.SlozenaCaraSMrizkou.KoncovyBod;

                if ((kb.X < pb.X) && !otoceno)
                {
                    m.RotateAt(180, kb, MatrixOrder.Append);
                    otoceno = true;
                }
                else
                if ((kb.X > pb.X) && otoceno)
                {
                    m.RotateAt(180, kb, MatrixOrder.Append);
                    otoceno = false;
                }

                // Only a moved end point carries the bracket. Translate uses the default prepend
                // order, so the shift by dx, dy is applied before the rotation about the new end
                // point. Moving the start point leaves the bracket in place unless it has to flip.
                if ((BodyMrizkyBezPlochy)bod.Urceni == BodyMrizkyBezPlochy.Koncovy)
                    m.Translate(dx, dy);

                this.gpWrapper.Kresba.Transform(m);
            }
            // The event carries empty sizes; the override of OnZmenaVelikosti re-places the text.
            this.OnZmenaVelikosti(new ZmenaVelikostiEventArgs(Size.Empty, Size.Empty));
        }

        [Serializable]
        private class KomentovanaOblast : PohyblivyRectangleClass
        {
            /// <summary>
            /// Returns the blocks' occupied space grown by padding on every side. Example: blocks
            /// occupying (100,100) with size 50x30 give (80,80) with size 90x70.
            /// </summary>
            public static Rectangle Vypocitat(IEnumerable<IBlok> bloky)
            {
                Rectangle r = ManazerProstoru.VypocitejObsazenyProstor(bloky);
                r.Inflate(new System.Drawing.Size(KomentovanaOblast.padding, KomentovanaOblast.padding));
                return r;
            }

            public KomentovanaOblast(AnotaceGUI anotace)
            {
                this.anotace = anotace;
                m = new mrizka(this);
            }

            AnotaceGUI anotace;
            private static int padding = 20;

            /// <summary>
            /// A grid with a single point, the right anchor. Every non-null point anchors and none
            /// resizes, so the area cannot be resized through this grid.
            /// </summary>
            [Serializable]
            class mrizka : Mrizka
            {
                KomentovanaOblast k;
                /// <summary>
                /// Moves the anchor to the current middle of the right edge, then updates anchored
                /// objects so the annotation line start follows.
                /// </summary>
                public void ReInicializovat()
                {
                    this.BodyMrizky[0].Pozice = this.k.PravaKotva();

                    ((IUkotvitelne)this).AktualizujUkotveni();
                }

                public mrizka(KomentovanaOblast k)
                {
                    this.k = k;
                    PointF p = this.k.PravaKotva();
                    this.BodyMrizky.Add( new BodMrizky(BodyMrizkyPlocha.PravaKotva,
                        p,
                        new UkotveniCallback(this.k.PravaKotva)));
                }
                public IBodMrizky Pravy { get { return this.vyberBodMrizky(BodyMrizkyPlocha.PravaKotva); } }
                /// <summary>
                /// Only PravaKotva maps to a point; any other value, LevaKotva included, gives
                /// null.
                /// </summary>
                protected override IBodMrizky vyberBodMrizky(object o)
                {
                    switch ((BodyMrizkyPlocha)o)
                    {
                        case BodyMrizkyPlocha.PravaKotva: return this.BodyMrizky[0];
                        case BodyMrizkyPlocha.LevaKotva: 
                        break;
                        
                    }
                    return null;
                }
                public override bool JeKotvici(IBodMrizky bod)
                {
                    return !(null == bod);
                }

                public override bool JeZvetsovaci(IBodMrizky bod)
                {
                    return false;
                }
            }
            /// <summary>
            /// Shared by all annotations: while not empty, this hinted rectangle is drawn instead
            /// of the real area. It is cleared on every mouse up.
            /// </summary>
            private static Rectangle naznaceny;
            public static Rectangle Naznaceny
            {
                get { return KomentovanaOblast.naznaceny; }
                set{ KomentovanaOblast.naznaceny=value;}
            }
            /// <summary>
            /// Pocatek is set before Aktualizovat, so the rectangle spans from the top-left to the
            /// bottom-right of the computed area. The anchor is reset last because it reads the
            /// updated rectangle.
            /// </summary>
            public void Prepocitat() {
                Rectangle r = Vypocitat(this.anotace.Komentovane);
                this.Pocatek = new Point(r.X, r.Y);
                this.Aktualizovat(new Point(r.Right, r.Bottom));
                m.ReInicializovat();
            }

            /// <summary>
            /// Returns the middle of the right edge. Example: rectangle (80,80) with size 90x70
            /// gives (170,115).
            /// </summary>
            public Point PravaKotva() {
                Rectangle r = this.PohyblivyRectangle;
                return new Point(r.Right, r.Top + (r.Bottom - r.Top) / 2);
            }

            public IBodMrizky Pravy { get { return m.Pravy; } }

            
            mrizka m;


            public IMrizka Mrizka { get { return m; } }
        }
        /// <summary>
        /// A connection adapter that limits every connection to the start point of the annotation
        /// line.
        /// </summary>
        [Serializable]
        private class AdapterAktivniPripojovaniAnotace : AdapterAktivniPripojovani
        {
            AnotaceGUI anotace;
            public AdapterAktivniPripojovaniAnotace(
                AnotaceGUI anotace,
                IUkotvujici ukotvujici,
                IPripojujici pripojujici) : base(ukotvujici, pripojujici) 
            {
                this.anotace = anotace;
            }

            public override bool PodminkyPredPripojenim(IBodMrizky bodMrizky, ISymbol komponenta)
            {

                if (!(bodMrizky == this.anotace.slozenaCara.SlozenaCaraSMrizkou.PocatecniBodMrizky)) return false;

                return base.PodminkyPredPripojenim(bodMrizky, komponenta);
            }
            /// <summary>
            /// Anchors the line start to the point pripojitKe of another grid instead of to a
            /// symbol. It throws for any other point or when the start is already connected. A grid
            /// that is not IUkotvitelne is passed on as null.
            /// </summary>
            public void Pripoj(IBodMrizky bodMrizky, IMrizka mrizka, IBodMrizky pripojitKe)
            {
                if (!(bodMrizky == this.anotace.slozenaCara.SlozenaCaraSMrizkou.PocatecniBodMrizky)) throw new Exception();
                if (this.JePripojen(bodMrizky))
                    throw new Exception();

                IUkotvitelne iuk = mrizka as IUkotvitelne;
                this.ukotvujici.Ukotvi(bodMrizky, pripojitKe, iuk);
            }
        }
        /// <summary>
        /// The grid of the annotation line, shared with slozenaCara.
        /// </summary>
        private mrizka m;
        private TextovePole textovePole;
        private SlozenaCaraUkotvujici slozenaCara;
        /// <summary>
        /// Set and cleared only in zmenitVelikost; it is true after the bracket was turned because
        /// the end moved left of the start.
        /// </summary>
        private bool otoceno;

        /// <summary>
        /// The blocks this annotation comments on; the recompute handlers are subscribed to each of
        /// them.
        /// </summary>
        private List<IBlok> komentovane=new List<IBlok>();

        private AdapterAktivniPripojovaniAnotace adapterAktivniPripojovani;
        
        private KomentovanaOblast komentovanaOblast;
        
        /// <summary>
        /// The path of the bracket drawn at the line end.
        /// </summary>
        private GraphicsPathWrapper gpWrapper = new GraphicsPathWrapper(new GraphicsPath());

        /// <summary>
        /// Either event of the line rebuilds its path; a position change is also passed on as this
        /// symbol's own.
        /// </summary>
        private void SlozenaCaraSMrizkou_ZmenaVelikosti(object sender, ZmenaVelikostiEventArgs e)
        {
            slozenaCara.SlozenaCaraSMrizkou.Vytvorit();
        }

        private void SlozenaCaraSMrizkou_ZmenaPozice(object sender, ZmenaPoziceEventArgs e)
        {
            slozenaCara.SlozenaCaraSMrizkou.Vytvorit();
            OnZmenaPozice(e);
        }

        /// <summary>
        /// Lays the line along the vertical middle of oblast, ending 10 px short of the right edge,
        /// and draws the bracket over that last 10 px from top to bottom. Example: oblast (0,0)
        /// with size 100x40 gives start (0,20), end (90,20) and bracket points (100,0), (90,0),
        /// (90,40), (100,40). The bracket path is reset first so no earlier geometry remains.
        /// </summary>
        private void vytvor(Rectangle oblast)
        {
            Point bod = oblast.Location; 
            slozenaCara.SlozenaCaraSMrizkou.PocatecniBod = new Point(bod.X, bod.Y + (oblast.Height/2));
            slozenaCara.SlozenaCaraSMrizkou.KoncovyBod = new Point(bod.X+oblast.Width-10, bod.Y+(oblast.Height/2));

            PointF kb = slozenaCara.SlozenaCaraSMrizkou.KoncovyBod;

            gpWrapper.Kresba.Reset();
            gpWrapper.Kresba.AddLines(new PointF[]{
                new PointF(oblast.Width+bod.X, bod.Y),
                new PointF(kb.X, bod.Y),
                new PointF(kb.X, bod.Y),
                new PointF(kb.X,bod.Y+oblast.Height),
                new PointF(kb.X,bod.Y+oblast.Height),
                new PointF(oblast.Width+bod.X, bod.Y+oblast.Height)
            });

            slozenaCara.SlozenaCaraSMrizkou.Vytvorit();
        }

        /// <summary>
        /// Keeps the commented area in step after the base update.
        /// </summary>
        protected override void Aktualizuj()
        {
            base.Aktualizuj();
            komentovanaOblast.Prepocitat();
        }
        /// <summary>
        /// The line is drawn dashed at width 2 in the pen's colour; the bracket uses the pen as
        /// given.
        /// </summary>
        private void kresli(Graphics grfx, Pen pero)
        {
            using(Pen p = new Pen(pero.Color, 2f))
            {
                p.DashStyle = DashStyle.Dash;
                grfx.DrawPath(p, slozenaCara.SlozenaCaraSMrizkou.SlozenaCaraPath);
            }
            grfx.DrawPath(pero, gpWrapper.Kresba);
        }

        public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            kresli(grfx, pero);
            textovePole.Kresli(grfx, pero, stetec);
           
            using (Pen p = new Pen(pero.Color, pero.Width))
            {
                p.DashStyle = DashStyle.Dash;
                // While a hint is set, it replaces the commented area on screen.
                if (!KomentovanaOblast.Naznaceny.IsEmpty)
                {
                    grfx.DrawRectangle(p, KomentovanaOblast.Naznaceny);
                }
                else
                    this.komentovanaOblast.Kresli(grfx, p, null);
            }
            
        }



        /// <summary>
        /// Moves each grid point that is not connected by reusing the resize logic. A connected
        /// start therefore stays where it is anchored, and only the free parts follow.
        /// </summary>
        protected override void zmenitPozici(int dx, int dy)
        {
            foreach (IBodMrizky bod in this.Mrizka.BodyMrizky)
            {
                if (!JePripojen(bod))
                {
                    this.zmenitVelikost(bod, dx, dy);
                }
            }

            this.OnZmenaPozice(new ZmenaPoziceEventArgs(Point.Empty, Point.Empty, PricinaZmenyPozice.Posun));
        }

        /// <summary>
        /// The position is the line start rounded to whole pixels. Setting it moves the symbol by
        /// the difference; e.g. going from (10,20) to (15,20) calls ZmenitPozici(5, 0).
        /// </summary>
        public override Point Pozice
        {
            get
            {
                return Point.Round(this.slozenaCara.SlozenaCaraSMrizkou.PocatecniBod);
            }
            set
            {
                Point p = this.Pozice;
                this.ZmenitPozici(value.X - p.X, value.Y - p.Y);
            }
        }
        /// <summary>
        /// Returns the bounds of the bracket and the line together.
        /// </summary>
        public override Rectangle Oblast
        {
            get {

                using (GraphicsPath gp = new GraphicsPath())
                {
                    gp.AddPath(this.gpWrapper.Kresba, false);
                    gp.AddPath(this.slozenaCara.SlozenaCaraSMrizkou.SlozenaCaraPath, false);

                    return Rectangle.Round(gp.GetBounds()); 
                }
            }
            // Rebuilds the geometry, recomputes the area and reports the new size with its change
            // against the old one; e.g. going from 100x40 to 120x40 gives a delta of 20x0.
            set {
                Size s = this.Oblast.Size;
                vytvor(value);
                komentovanaOblast.Prepocitat();
                OnZmenaVelikosti(new ZmenaVelikostiEventArgs(value.Size, Size.Subtract(value.Size, s)));
            }
        }

        public override IMrizka Mrizka
        {
            get
            {
                return this.m;
            }
        }


        public override bool JeBodNaObrysu(Point point)
        {
            return this.gpWrapper.Kresba.IsOutlineVisible(point, Pens.Black)
                || this.slozenaCara.SlozenaCaraSMrizkou.SlozenaCaraPath.IsOutlineVisible(point, Pens.Black);
        }


        public Point Pocatek
        {
            get { return this.slozenaCara.SlozenaCaraSMrizkou.Pocatek; }
        }

        public Point Konec
        {
            get { return this.slozenaCara.SlozenaCaraSMrizkou.Konec; }
        }

        public IBodMrizky PrvniKotevniBodMrizky { get { return this.slozenaCara.PrvniKotevniBodMrizky; } }

        public IBodMrizky DruhyKotevniBodMrizky { get { return this.slozenaCara.DruhyKotevniBodMrizky; } }

        public string Text  
        {
            get
            {
                return this.textovePole.Text;
            }
            set
            {
                this.textovePole.Text = value;
            }
        }
        private void aktualizujText() 
        {
            this.textovePole.UmisteniTextu = this.UmisteniTextu;
        }
        protected override void OnZmenaVelikosti(ZmenaVelikostiEventArgs e)
        {
            base.OnZmenaVelikosti(e);
            this.aktualizujText();
        }
        protected override void OnZmenaPozice(ZmenaPoziceEventArgs e)
        {
            base.OnZmenaPozice(e);
            this.aktualizujText();
        }
        /// <summary>
        /// A text box beside the bracket, six times the bracket's width and as high as the bracket.
        /// It sits right of the bracket normally and left of it when turned. Example: bracket
        /// bounds (90,0) with size 10x40 give (100,0) with size 60x40, or (30,0) when turned.
        /// </summary>
        public Rectangle UmisteniTextu
        {
            get {
                Rectangle r= Rectangle.Round(this.gpWrapper.Kresba.GetBounds());
                if (!this.otoceno)
                    return new Rectangle(new Point(r.Right, r.Top), new Size(r.Width * 6, r.Height));
                else
                    return new Rectangle(Point.Subtract(r.Location, new Size(r.Width*6,0)), new Size(r.Width*6,r.Height));
                }
        }

        /// <summary>
        /// Both parts take the matrix, and then the line's path is rebuilt.
        /// </summary>
        public override void Transform(Matrix m)
        {
            this.gpWrapper.Kresba.Transform(m);
            this.slozenaCara.SlozenaCaraSMrizkou.Transform(m);
            this.slozenaCara.SlozenaCaraSMrizkou.Vytvorit();
        }

        public override void NaplnMenu(ContextMenuStrip menu)
        {
        }



        /// <summary>
        /// Returns a new path holding copies of the line and the bracket; the caller is responsible
        /// for disposing it.
        /// </summary>
        public override GraphicsPath KopieKresby
        {
            get
            {
               GraphicsPath kresba = new GraphicsPath();

               kresba.AddPath(this.slozenaCara.SlozenaCaraSMrizkou.SlozenaCaraPath, false);
               kresba.AddPath(gpWrapper.Kresba, false);

               return kresba;
            }
        }

        /// <summary>
        /// Only the line start may be connected to a symbol; any other point throws.
        /// </summary>
        public virtual void Pripoj(IBodMrizky bodMrizky, ISymbol komponenta, Point bod)
        {
            if (!(bodMrizky == this.slozenaCara.SlozenaCaraSMrizkou.PocatecniBodMrizky)) throw new Exception();
         
            this.adapterAktivniPripojovani.Pripoj(bodMrizky, komponenta, bod);
        }

        /// <summary>
        /// Disconnects and forgets every commented block. The handlers are removed first; a new
        /// delegate for the same method and target removes the earlier subscription. Then the list
        /// and the area are cleared.
        /// </summary>
        public virtual void Odpoj(IBodMrizky bod)
        {
            this.adapterAktivniPripojovani.Odpoj(bod);
            foreach (IMeniciVelikost x in this.Komentovane)
                x.ZmenaVelikosti -= new ZmenaVelikostiEventHandler(prepocitatKomentovanouOblast_ZmenaVelikost);
            foreach (IPosuvny x in this.Komentovane)
                x.ZmenaPozice -= new ZmenaPoziceEventHandler(this.prepocitatKomentovanouOblast_ZmenaPozice);
            
            this.komentovane.Clear();
            this.komentovanaOblast.Vymazat();
        }

        public bool JePripojen(IBodMrizky bodMrizky)
        {
            return this.adapterAktivniPripojovani.JePripojen(bodMrizky);
        }

        /// <summary>
        /// Anchors the line start to the right anchor of the commented area; the adapter throws
        /// unless bodMrizky is the unconnected line start. It then records the blocks, subscribes
        /// to their moves and size changes, and recomputes the area so the anchor and the line
        /// start land on its right edge.
        /// </summary>
        public void Pripoj(IBodMrizky bodMrizky, IEnumerable<IBlok> bloky)
        {
            this.adapterAktivniPripojovani.Pripoj(bodMrizky, this.komentovanaOblast.Mrizka, this.komentovanaOblast.Pravy);
            
            this.komentovane.AddRange(bloky);

            foreach (IBlok x in bloky)
                x.ZmenaPozice += prepocitatKomentovanouOblast_ZmenaPozice;
            foreach (IBlok x in bloky)
                x.ZmenaVelikosti += prepocitatKomentovanouOblast_ZmenaVelikost;
            
            this.komentovanaOblast.Prepocitat();
        }

        void prepocitatKomentovanouOblast_ZmenaPozice(object sender, ZmenaPoziceEventArgs e)
        {
            this.komentovanaOblast.Prepocitat();
        }

        void prepocitatKomentovanouOblast_ZmenaVelikost(object sender, ZmenaVelikostiEventArgs e)
        {
            this.komentovanaOblast.Prepocitat();
        }



        public IBodMrizky PripojnyBodMrizky
        {
            get 
            {
                return this.slozenaCara.SlozenaCaraSMrizkou.PocatecniBodMrizky;
            }
        }

        public IEnumerable<IBlok> Komentovane
        {
            get
            {
                return this.komentovane;
            }
        }

        public bool LzePripojit(IBodMrizky bodMrizky)
        {
            
            return this.adapterAktivniPripojovani.LzePripojit(bodMrizky);
        }

        #region IManipulator Members

        public override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (VyvojovyDiagram.PocetAktivnich > 2)
            {
            }
        }

        /// <summary>
        /// Connects the grabbed point to the last symbol under the cursor, but only when at most
        /// two symbols are active and such a symbol exists.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            ISymbol symbol = ((IKontejnerKomponent<ISymbol>)this.VyvojovyDiagram).PosledniKdeJeBodUvnitr(e.Location, true, this);
            if (this.Mrizka.AktualniBod != null)
            {
                if (LzePripojit(this.Mrizka.AktualniBod))
                {
                    if (VyvojovyDiagram.PocetAktivnich > 2)
                    {
                        IEnumerable<ISymbol> prvky = this.VyvojovyDiagram.Aktivni.Where(x => x != this);

                        if (KomentovanaOblast.Naznaceny.Contains(e.Location))
                        {
                            IBodMrizky anotaceBodMrizky = this.Mrizka.AktualniBod;
                            ISymbol[] x = prvky.ToArray();
                        }
                    }
                    else if (symbol != null)
                    {
                        this.Pripoj(Mrizka.AktualniBod, symbol, e.Location);

                    }
                }
            }
            // The hint is cleared on every mouse up, whether anything was connected or not.
            KomentovanaOblast.Naznaceny = Rectangle.Empty;
        }

        /// <summary>
        /// Pressing on a connected point disconnects it first, so it can be dragged to a new
        /// target.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (this.Mrizka.AktualniBod != null)
                if (this.LzePripojit(this.Mrizka.AktualniBod))
                {
                    if (JePripojen(this.Mrizka.AktualniBod))
                        this.Odpoj(this.Mrizka.AktualniBod);

                }
        }

        #endregion


        public bool PromennaVelikostTextu
        {
            get { return this.textovePole.PromennaVelikostTextu; }
            set { this.textovePole.PromennaVelikostTextu = value; }
        }

        public float VelikostTextu
        {
            get { return this.textovePole.VelikostTextu; }
            set { this.textovePole.VelikostTextu = value; }
        }
        /// <summary>
        /// Subscribes the recompute handlers to each commented block again after deserialization,
        /// as Pripoj does.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            foreach (IBlok x in this.Komentovane)
                x.ZmenaPozice += prepocitatKomentovanouOblast_ZmenaPozice;
            foreach (IBlok x in this.Komentovane)
                x.ZmenaVelikosti += prepocitatKomentovanouOblast_ZmenaVelikost;
        }
    }
}
