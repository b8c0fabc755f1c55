using System;
using System.Runtime.Serialization; 
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Handle points for the canvas: four resize corners at indices 0..3, then four side anchors at
    /// 4..7, matching the index table in vyberBodMrizky.
    /// </summary>
    [Serializable]
    class MrizkaPlocha : Mrizka
    {
        private SymbolGUIPlocha sp;

        public MrizkaPlocha(SymbolGUIPlocha sp)
        {
            this.sp = sp;
        }

        /// <summary>
        /// Rebuilds the list from scratch; the add order fixes the indices vyberBodMrizky relies
        /// on, so reordering these lines breaks lookup by enum value.
        /// </summary>
        public override void Inicializuj()
        {
            BodyMrizky.Clear();
            Rectangle r = sp.Oblast;

            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.LevyHorni, new Point(r.Left, r.Top)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.PravyHorni, new Point(r.Right, r.Top)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.PravyDolni, new Point(r.Right, r.Bottom)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.LevyDolni, new Point(r.Left, r.Bottom)));

            // Only the side anchors carry the canvas's anchoring objects, which is what makes them
            // anchor points for connecting lines.
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.HorniKotva, Mrizka.HorniBod(r), sp.HorniUkotveni));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.PravaKotva, Mrizka.PravyBod(r), sp.PraveUkotveni));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.DolniKotva, Mrizka.DolniBod(r), sp.DolniUkotveni));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.LevaKotva, Mrizka.LevyBod(r), sp.LeveUkotveni));

        }

        /// <summary>
        /// Moves the existing points instead of recreating them, so the anchoring objects held by
        /// the anchors stay attached; Inicializuj must have run first or the indexer finds no
        /// points.
        /// </summary>
        public void ReInicializuj()
        {
            Rectangle r = sp.Oblast;

            this[BodyMrizkyPlocha.LevyHorni].Pozice = new Point(r.Left, r.Top);
            this[BodyMrizkyPlocha.PravyHorni].Pozice = new Point(r.Right, r.Top);
            this[BodyMrizkyPlocha.PravyDolni].Pozice = new Point(r.Right, r.Bottom);
            this[BodyMrizkyPlocha.LevyDolni].Pozice = new Point(r.Left, r.Bottom);

            // Midpoints use integer division, e.g. Left 10 and Width 25 give X = 10 + 12 = 22.
            this[BodyMrizkyPlocha.HorniKotva].Pozice = new Point(r.Left + r.Width / 2, r.Top);
            this[BodyMrizkyPlocha.PravaKotva].Pozice = new Point(r.Right, r.Top + r.Height / 2);
            this[BodyMrizkyPlocha.DolniKotva].Pozice = new Point(r.Left + r.Width / 2, r.Bottom);
            this[BodyMrizkyPlocha.LevaKotva].Pozice = new Point(r.Left, r.Top + r.Height / 2);

            ((IUkotvitelne)this).AktualizujUkotveni();
        }

        protected override IBodMrizky vyberBodMrizky(object o)
        {
            // Rejects anything that is not a named BodyMrizkyPlocha value before the cast below.
            if (!Enum.IsDefined(typeof(BodyMrizkyPlocha), o))
                throw new Exception();

            switch ((BodyMrizkyPlocha)o)
            {
                case BodyMrizkyPlocha.LevyHorni:
                    return BodyMrizky[0];
                case BodyMrizkyPlocha.PravyHorni:
                    return BodyMrizky[1];
                case BodyMrizkyPlocha.PravyDolni:
                    return BodyMrizky[2];
                case BodyMrizkyPlocha.LevyDolni:
                    return BodyMrizky[3];
                case BodyMrizkyPlocha.HorniKotva:
                    return BodyMrizky[4];
                case BodyMrizkyPlocha.PravaKotva:
                    return BodyMrizky[5];
                case BodyMrizkyPlocha.DolniKotva:
                    return BodyMrizky[6];
                case BodyMrizkyPlocha.LevaKotva:
                    return BodyMrizky[7];
                default:
                    throw new Exception();
            }
        }

        public override bool JeKotvici(IBodMrizky bod)
        {
            if (bod == null)
                return false;
            // Assumes every point's Urceni is a BodyMrizkyPlocha; any other type makes the cast
            // throw.
            BodyMrizkyPlocha u = (BodyMrizkyPlocha)bod.Urceni;
            return u == BodyMrizkyPlocha.DolniKotva || u == BodyMrizkyPlocha.HorniKotva || u == BodyMrizkyPlocha.LevaKotva || u == BodyMrizkyPlocha.PravaKotva;
        }

        public override bool JeZvetsovaci(IBodMrizky bod)
        {
            if (bod == null)
                return false;
            BodyMrizkyPlocha u = (BodyMrizkyPlocha)bod.Urceni;
            return u == BodyMrizkyPlocha.LevyDolni || u == BodyMrizkyPlocha.LevyHorni || u == BodyMrizkyPlocha.PravyDolni || u == BodyMrizkyPlocha.PravyHorni;
        }
    }

    /// <summary>
    /// Handle points for a block: four resize corners only, each with width sirka; it never has
    /// anchors.
    /// </summary>
    [Serializable] 
    class MrizkaBloku : Mrizka
    {
        private const int sirka = 10;
        private bool inicializovano = false;
        private IBlok blok;

        public MrizkaBloku(IBlok blok)
        {
            this.blok = blok;
            // Points are created on the first area change and only moved on later ones, so the
            // grid stays empty until the block first reports its area.
            blok.OblastZmenena += new OblastZmenenaEventHandler(blok_OblastZmenena);

        }

        void blok_OblastZmenena(object sender, OblastZmenenaEventArgs e)
        {
            if (!inicializovano)
            {
                Inicializuj();
                inicializovano = true;
            }
            else
                ReInicializuj();
        }


        public override void Inicializuj()
        {
            BodyMrizky.Clear();
            Rectangle r = blok.Oblast;

            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.LevyHorni, new Point(r.Left, r.Top)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.PravyHorni, new Point(r.Right, r.Top)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.PravyDolni, new Point(r.Right, r.Bottom)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.LevyDolni, new Point(r.Left, r.Bottom)));
            foreach (BodMrizky bm in BodyMrizky)
            {
                bm.Sirka = sirka;
            }
            
        }

        /// <summary>
        /// Position of the move handle, sirka pixels right and below the bottom-right corner, e.g.
        /// Right 100 and Bottom 50 give (110, 60).
        /// </summary>
        public Point Presouvaci()
        {
            Rectangle r = blok.Oblast;
            return new Point(r.Right + sirka, r.Bottom + sirka);
        }
        
        /// <summary>
        /// Requires Inicializuj to have run; blok_OblastZmenena ensures this through the
        /// inicializovano flag.
        /// </summary>
        public virtual void ReInicializuj()
        {
            Rectangle r = blok.Oblast;
            
            this[BodyMrizkyPlocha.LevyHorni].Pozice = new Point(r.Left, r.Top);
            this[BodyMrizkyPlocha.PravyHorni].Pozice = new Point(r.Right, r.Top);
            this[BodyMrizkyPlocha.PravyDolni].Pozice = new Point(r.Right, r.Bottom);
            this[BodyMrizkyPlocha.LevyDolni].Pozice = new Point(r.Left, r.Bottom);
        }

        protected override IBodMrizky vyberBodMrizky(object o)
        {
            if (! Enum.IsDefined(typeof(BodyMrizkyPlocha), o))
                throw new Exception();

            switch ((BodyMrizkyPlocha)o)
            {
                case BodyMrizkyPlocha.LevyHorni:
                    return BodyMrizky[0];
                case BodyMrizkyPlocha.PravyHorni:
                    return BodyMrizky[1];
                case BodyMrizkyPlocha.PravyDolni:
                    return BodyMrizky[2];
                case BodyMrizkyPlocha.LevyDolni:
                    return BodyMrizky[3];
                // Inicializuj adds only four points, so this index exists only if a fifth point is
                // added to the list elsewhere; otherwise the list indexer throws.
                case BodyMrizkyPlocha.Presouvaci:
                    return BodyMrizky[4];
                default:
                    throw new Exception();
            }
        }

        public override bool JeZvetsovaci(IBodMrizky bod)
        {
            if (bod == null)
                return false;
            BodyMrizkyPlocha u = (BodyMrizkyPlocha)bod.Urceni;
            return u == BodyMrizkyPlocha.LevyDolni || u == BodyMrizkyPlocha.LevyHorni || u == BodyMrizkyPlocha.PravyDolni || u == BodyMrizkyPlocha.PravyHorni;
        }

        /// <summary>
        /// Blocks have no anchor points, so no point ever counts as an anchor.
        /// </summary>
        public override bool JeKotvici(IBodMrizky bod)
        {
            return false;
        }

        /// <summary>
        /// False when no point is current.
        /// </summary>
        public bool AktualniJePresouvaci()
        {
            if (AktualniBod == null)
                return false;
            return (BodyMrizkyPlocha)AktualniBod.Urceni == BodyMrizkyPlocha.Presouvaci;
        }

        /// <summary>
        /// The event subscription is not restored by deserialization, so it is attached again here;
        /// without it the handles would stop following the block after loading.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            blok.OblastZmenena += new OblastZmenenaEventHandler(blok_OblastZmenena);
        }
    }
}
