/*
 * Keeps a set of handle points on the corners of a block's rectangle in step with that rectangle.
 * The constructor subscribes to the block's area-change event. The first event builds four corner
 * points in the fixed order top-left, top-right, bottom-right, bottom-left, and each later event
 * only moves them to the new corners. Lookups by position name map that order to list indexes. The
 * four corners count as resize handles, and no point counts as an anchor.
 */
using System;
using System.Runtime.Serialization; 
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable] 
    class MrizkaBloku : Mrizka
    {
        /// <summary>
        /// Used both as the size given to each corner point and as the offset of the move position
        /// from the bottom-right corner.
        /// </summary>
        private const int sirka = 10;
        /// <summary>
        /// Stays false until the first area change. It is serialized, so a restored grid goes on
        /// moving its existing points.
        /// </summary>
        private bool inicializovano = false;
        private IBlok blok;

        public MrizkaBloku(IBlok blok)
        {
            this.blok = blok;
            blok.OblastZmenena += new OblastZmenenaEventHandler(blok_OblastZmenena);

        }

        /// <summary>
        /// Building only once and then moving points in place keeps the same point objects alive,
        /// including one held as AktualniBod. ReInicializuj depends on the indexes that Inicializuj
        /// creates.
        /// </summary>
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
        /// The point lies outside the rectangle by sirka on both axes. For example, a rectangle at
        /// (0,0) of size 100x50 has Right 100 and Bottom 50, which gives (110,60).
        /// </summary>
        public Point Presouvaci()
        {
            Rectangle r = blok.Oblast;
            return new Point(r.Right + sirka, r.Bottom + sirka);
        }
        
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
            // A value of the right type that names no member makes this throw a plain Exception.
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
            // Returns true for any of the four corners and false for the move position.
            BodyMrizkyPlocha u = (BodyMrizkyPlocha)bod.Urceni;
            return u == BodyMrizkyPlocha.LevyDolni || u == BodyMrizkyPlocha.LevyHorni || u == BodyMrizkyPlocha.PravyDolni || u == BodyMrizkyPlocha.PravyHorni;
        }

        public override bool JeKotvici(IBodMrizky bod)
        {
            return false;
        }

        /// <summary>
        /// Returns false when no point is current, instead of dereferencing null.
        /// </summary>
        public bool AktualniJePresouvaci()
        {
            if (AktualniBod == null)
                return false;
            return (BodyMrizkyPlocha)AktualniBod.Urceni == BodyMrizkyPlocha.Presouvaci;
        }

        /// <summary>
        /// Subscribes to the block's area changes again after deserialization, so the restored grid
        /// keeps following the restored block.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            blok.OblastZmenena += new OblastZmenenaEventHandler(blok_OblastZmenena);
        }
    }
}
