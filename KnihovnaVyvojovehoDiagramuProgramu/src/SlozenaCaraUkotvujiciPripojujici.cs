using System;
using System.Collections.Generic;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Umožňuje uskutečnit akce ukotvujícího a připojujícího prvku.
    /// </summary>
    class SlozenaCaraUkotvujiciPripojujici : IPripojujici, IUkotvujici
    {
        /// <summary>
        /// All calls are delegated to these two helpers built over the same polyline. This class
        /// only enforces that one grid point is never both anchored and connected.
        /// </summary>
        private SlozenaCaraPripojujici sp;
        private SlozenaCaraUkotvujici su;

        /// <summary>
        /// Složená čára s mřížkou, na kterou se vztahuje.
        /// </summary>
        private SlozenaCaraSMrizkou slozenaCaraSMrizkou;

        /// <summary>
        /// Vložené body dané složeným úsečkám.
        /// </summary>
        public List<PointF> vlozeneBody = new List<PointF>();

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public SlozenaCaraUkotvujiciPripojujici(SlozenaCaraSMrizkou s)
        {
            sp = new SlozenaCaraPripojujici(s);
            su = new SlozenaCaraUkotvujici(s);
            SlozenaCaraSMrizkou = s;
        }

        /// <summary>
        /// Složená čára s mřížkou, na kterou se vztahuje.
        /// </summary>
        public SlozenaCaraSMrizkou SlozenaCaraSMrizkou
        {
            get { return slozenaCaraSMrizkou; }
            private set { slozenaCaraSMrizkou = value; }
        }
        
        /// <summary>
        /// První ukotvený bod složené úsečky.
        /// </summary>
        public IBodMrizky PrvniKotevniBodMrizky
        {
            get
            {
                return su.PrvniKotevniBodMrizky;
            }
        }
        
        /// <summary>
        /// Druhý ukotvený bod složené úsečky.
        /// </summary>
        public IBodMrizky DruhyKotevniBodMrizky
        {
            get
            {
                return su.DruhyKotevniBodMrizky;
            }
        }

        public void Ukotvi(IBodMrizky bod, IBodMrizky pripojitKe, IUkotvitelne ukotvitelne)
        {
            // A point that is already connected may not be anchored, and Pripoj applies the
            // reverse rule. A plain Exception signals a breach.
            if (JePripojen(bod)) throw new Exception();
            su.Ukotvi(bod, pripojitKe, ukotvitelne);
        }

        public void ZrusUkotveni(IBodMrizky bod)
        {
            if (JePripojen(bod)) throw new Exception();
            su.ZrusUkotveni(bod);
        }

        /// <summary>
        /// Whole-line variants skip the mutual check and act on every point of that kind.
        /// </summary>
        public void ZrusUkotveni()
        {
            su.ZrusUkotveni();
        }

        public bool JeUkotven(IBodMrizky bod)
        {
            return su.JeUkotven(bod);
        }

        public void Aktualizuj()
        {
            su.Aktualizuj();
        }

        public bool JeUkotven()
        {
            return su.JeUkotven();
        }

        public bool LzeUkotvit(IBodMrizky bod)
        {
            return su.LzeUkotvit(bod);
        }

        public void Pripoj(IBodMrizky bodMrizky, Point bod, IPripojitelne pripojitelne)
        {
            if (JeUkotven(bodMrizky)) throw new Exception();
            sp.Pripoj(bodMrizky, bod, pripojitelne);
        }

        public void ZrusPripojeni(IBodMrizky bod)
        {
            if (JeUkotven(bod)) throw new Exception();
            sp.ZrusPripojeni(bod);
        }

        public void ZrusPripojeni()
        {
            sp.ZrusPripojeni();
        }

        public bool JePripojen(IBodMrizky bod)
        {
            return sp.JePripojen(bod);
        }

        public bool JePripojen()
        {
            return sp.JePripojen();
        }

        public void Aktualizuj(IBodMrizky bodMrizky, Point bod)
        {
            sp.Aktualizuj(bodMrizky, bod);
        }

        public bool LzePripojit(IBodMrizky bod)
        {
            return sp.LzePripojit(bod);
        }

        public void Prizpusobit()
        {
            /* Kontroluje se to kvůli stavu, kdy se vlastnost u jednoho bodu uživatelem vypne a ostatní body 
             * se snaží složenou čáru ukotvit, ale nepovede se to, protože tento bod je ignorován. */
            if (PrvniKotevniBodMrizky != null && DruhyKotevniBodMrizky != null)
            {
                // Adjusting after anchoring runs only when both anchor points exist and both are
                // determined by BodyMrizkyPlocha. The exact type comparison excludes subclasses.
                if (PrvniKotevniBodMrizky.Urceni.GetType() == typeof(BodyMrizkyPlocha) && DruhyKotevniBodMrizky.Urceni.GetType() == typeof(BodyMrizkyPlocha))
                    su.PrizpusobitPoUkotveni();
            }
        }
    }
}
