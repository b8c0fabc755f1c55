/*
 * Handle grid for a symbol that has an area, holding eight points taken from the symbol's Oblast:
 * four corner points for resizing and four edge anchor points. Inicializuj rebuilds the list in a
 * fixed order, and vyberBodMrizky maps each BodyMrizkyPlocha value to its index in that order.
 * ReInicializuj moves the existing points to a changed Oblast and then refreshes the anchoring, so
 * Inicializuj must run before it.
 */
using System;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable]
    class MrizkaPlocha : Mrizka
    {
        private SymbolGUIPlocha sp;

        public MrizkaPlocha(SymbolGUIPlocha sp)
        {
            this.sp = sp;
        }

        public override void Inicializuj()
        {
            // Clearing keeps exactly eight points when Inicializuj is called again. The order of
            // insertion below must match the indexes used in vyberBodMrizky.
            BodyMrizky.Clear();
            Rectangle r = sp.Oblast;

            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.LevyHorni, new Point(r.Left, r.Top)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.PravyHorni, new Point(r.Right, r.Top)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.PravyDolni, new Point(r.Right, r.Bottom)));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.LevyDolni, new Point(r.Left, r.Bottom)));

            // Each anchor point is created with the symbol's matching anchoring value, while the
            // corner points get none.
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.HorniKotva, Mrizka.HorniBod(r), sp.HorniUkotveni));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.PravaKotva, Mrizka.PravyBod(r), sp.PraveUkotveni));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.DolniKotva, Mrizka.DolniBod(r), sp.DolniUkotveni));
            BodyMrizky.Add(new BodMrizky(BodyMrizkyPlocha.LevaKotva, Mrizka.LevyBod(r), sp.LeveUkotveni));

        }

        /// <summary>
        /// Positions are updated in place rather than by creating new points, so the point objects
        /// stay the same; anchoring is then refreshed through IUkotvitelne.
        /// </summary>
        public void ReInicializuj()
        {
            Rectangle r = sp.Oblast;

            this[BodyMrizkyPlocha.LevyHorni].Pozice = new Point(r.Left, r.Top);
            this[BodyMrizkyPlocha.PravyHorni].Pozice = new Point(r.Right, r.Top);
            this[BodyMrizkyPlocha.PravyDolni].Pozice = new Point(r.Right, r.Bottom);
            this[BodyMrizkyPlocha.LevyDolni].Pozice = new Point(r.Left, r.Bottom);

            // Integer division puts the anchors at the edge midpoints, truncated. For example,
            // Oblast (10, 20, 100, 40) places HorniKotva at (60, 20), PravaKotva at (110, 40),
            // DolniKotva at (60, 60) and LevaKotva at (10, 40).
            this[BodyMrizkyPlocha.HorniKotva].Pozice = new Point(r.Left + r.Width / 2, r.Top);
            this[BodyMrizkyPlocha.PravaKotva].Pozice = new Point(r.Right, r.Top + r.Height / 2);
            this[BodyMrizkyPlocha.DolniKotva].Pozice = new Point(r.Left + r.Width / 2, r.Bottom);
            this[BodyMrizkyPlocha.LevaKotva].Pozice = new Point(r.Left, r.Top + r.Height / 2);

            ((IUkotvitelne)this).AktualizujUkotveni();
        }

        protected override IBodMrizky vyberBodMrizky(object o)
        {
            // Any value not defined in BodyMrizkyPlocha is rejected before the switch runs.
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
            // The cast assumes the point's Urceni is a BodyMrizkyPlocha, as it is for every point
            // this grid creates.
            BodyMrizkyPlocha u = (BodyMrizkyPlocha)bod.Urceni;
            return u == BodyMrizkyPlocha.DolniKotva || u == BodyMrizkyPlocha.HorniKotva || u == BodyMrizkyPlocha.LevaKotva || u == BodyMrizkyPlocha.PravaKotva;
        }

        /// <summary>
        /// Only the four corners resize the symbol; the edge midpoints are the anchors that
        /// JeKotvici checks for.
        /// </summary>
        public override bool JeZvetsovaci(IBodMrizky bod)
        {
            if (bod == null)
                return false;
            BodyMrizkyPlocha u = (BodyMrizkyPlocha)bod.Urceni;
            return u == BodyMrizkyPlocha.LevyDolni || u == BodyMrizkyPlocha.LevyHorni || u == BodyMrizkyPlocha.PravyDolni || u == BodyMrizkyPlocha.PravyHorni;
        }
    }
}
