using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Mřížka bez plochy
    /// </summary>
    [Serializable]
    class MrizkaBezPlochy : Mrizka
    {
        /// <summary>
        /// Tvar, který reprezentuje tato mřížka bez plochy
        /// </summary>
        private ISlozenaCara slozenaCara;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="s">Složená čára</param>
        public MrizkaBezPlochy(ISlozenaCara s)
        {
            slozenaCara = s;
        }

        /// <summary>
        /// Inicializuje SLOŽENOU čáru.
        /// </summary>
        public override void Inicializuj()
        {
            // The grid is rebuilt from scratch, so it always holds exactly two points: start at
            // index 0 and end at index 1.
            BodyMrizky.Clear();

            BodyMrizky.Add(new BodMrizky(BodyMrizkyBezPlochy.Pocatecni,
                slozenaCara.PocatecniBod,
                null));

            BodyMrizky.Add(new BodMrizky(BodyMrizkyBezPlochy.Koncovy,
                slozenaCara.KoncovyBod,
                null));
        }

        /// <summary>
        /// Vyhledává bod mřížky podle daného určení.
        /// </summary>
        /// <param name="o">Určení</param>
        /// <returns>Hledaný bod naší mřížky; při neplatném určení je vyvolána výjimka.</returns>
        protected override IBodMrizky vyberBodMrizky(object o)
        {
            // Any value outside the enum throws before the switch is reached.
            if (!Enum.IsDefined(typeof(BodyMrizkyBezPlochy), o))
                throw new Exception();

            switch ((BodyMrizkyBezPlochy)o)
            {
                // Počáteční bod
                case BodyMrizkyBezPlochy.Pocatecni:
                    // This index relies on the insertion order used in Inicializuj.
                    return BodyMrizky[0];
                // Koncový bod
                case BodyMrizkyBezPlochy.Koncovy:
                    return BodyMrizky[1];
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Ověřuje zda daný bod mřížky je kotvící.
        /// </summary>
        /// <param name="bod">Dotazovaný bod</param>
        /// <returns>Vždy false, mřížka bez plochy nemá kotvící body.</returns>
        public override bool JeKotvici(Rozhrani.IBodMrizky bod)
        {
            // A line has no anchor points, so nothing can anchor onto this grid.
            return false;
        }

        /// <summary>
        /// Ověřuje zda daný bod mřížky je zvětšovací.
        /// </summary>
        /// <param name="bod">Dotazovaný bod</param>
        /// <returns>Pokud je bod null, pak false, v opačném případě v závislosti na určení dotazovaného bodu.</returns>
        public override bool JeZvetsovaci(IBodMrizky bod)
        {
            if (bod == null)
                return false;

            // The cast assumes Urceni holds a BodyMrizkyBezPlochy value; a different type throws
            // InvalidCastException.
            return (BodyMrizkyBezPlochy)bod.Urceni == BodyMrizkyBezPlochy.Koncovy ||
                (BodyMrizkyBezPlochy)bod.Urceni == BodyMrizkyBezPlochy.Pocatecni;
        }
    }
}
