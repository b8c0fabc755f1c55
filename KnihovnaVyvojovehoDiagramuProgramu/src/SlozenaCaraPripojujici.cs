using System;
using System.Collections.Generic;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Způsob připojování pro složnou čáru
    /// </summary>
    class SlozenaCaraPripojujici:
        IPripojujici,
        ISpojujici<IPripojitelne>,
        IBodoveUrceniSpojeni
    {
        /// <summary>
        /// První prvek spojení
        /// </summary>
        private IPripojitelne prvni;

        /// <summary>
        /// Druhý prvek spojení
        /// </summary>
        private IPripojitelne druhy;

        /// <summary>
        /// Složená čára s mřížkou
        /// </summary>
        private SlozenaCaraSMrizkou slozenaCaraSMrizkou;

        /// <summary>
        /// Extra points inserted when a connection is re-routed; passed to
        /// SlozenaCaraUkotvujici.Prizpusobit.
        /// </summary>
        private List<PointF> vlozeneBody = new List<PointF>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="s">Složená čára s mřížkou</param>
        public SlozenaCaraPripojujici(SlozenaCaraSMrizkou s)
        {
            SlozenaCaraSMrizkou = s;
        }

        public SlozenaCaraSMrizkou SlozenaCaraSMrizkou
        {
            get { return slozenaCaraSMrizkou; }
            private set { slozenaCaraSMrizkou = value; }
        }

        
		/// <summary>
		/// Pokud po přidání koncového bodu nebude bod souměrný, 
        /// tak se dodatečně přidá bod.
		/// </summary>
		/// <param name="prvni">Připojený symbol na počátečním bodu</param>
		/// <param name="druhy">Připojený symbol na druhém bodě</param>
		/// <param name="sm">Složená čára na které se připojuje</param>
		/// <param name="vlozeneBody">Seznam vložených bodů</param>
        public static void PrizpusobitPoPripojeni(ISymbol prvni, ISymbol druhy, SlozenaCaraSMrizkou sm,
            List<PointF> vlozeneBody)
        {
            // Both symbols must be non-null; the instance overload checks this before calling.
            Rectangle prvniOblast = prvni.Oblast;
            Rectangle druhaOblast = druhy.Oblast;

            Point pocatek = Point.Round(sm.PocatecniBod);
            Point konec = Point.Round(sm.KoncovyBod);

            // Zadny means no side could be determined, and then no re-routing happens.
            BodyMrizkyPlocha pomocnyPocatek = BodyMrizkyPlocha.Zadny;
            BodyMrizkyPlocha pomocnyKonec = BodyMrizkyPlocha.Zadny;

            // Levé horní rohy Rectanglů jsou od sebe horizontálně i vertikálně
            if (prvniOblast.X < pocatek.X && prvniOblast.Y >= pocatek.Y)
                pomocnyPocatek = BodyMrizkyPlocha.HorniKotva;

            // Prník 1. a 2. obdélníku v horizontální ose a je uprostřed
            if (prvniOblast.X < pocatek.X && prvniOblast.Y < pocatek.Y && pocatek.Y < prvniOblast.Bottom)
                pomocnyPocatek = BodyMrizkyPlocha.PravaKotva;

            // Levé horní rohy Rectanglů jsou od sebe horizontálně i vertikálně
            if (prvniOblast.X < pocatek.X && prvniOblast.Y < pocatek.Y && pocatek.Y >= prvniOblast.Bottom)
                pomocnyPocatek = BodyMrizkyPlocha.DolniKotva;


            // Levý horní roh prvního rectanglu je horizontálně i vertikálně uprostřed od 2.rectanglu
            if (prvniOblast.X >= pocatek.X && prvniOblast.Y <= pocatek.Y && pocatek.Y < prvniOblast.Bottom)
                pomocnyPocatek = BodyMrizkyPlocha.LevaKotva;

            // Levé horní rohy Rectanglů jsou od sebe horizontálně i vertikálně
            if (druhaOblast.X < konec.X && druhaOblast.Y >= konec.Y)
                pomocnyKonec = BodyMrizkyPlocha.HorniKotva;

            // Prník 1. a 2. obdélníku v horizontální ose a je uprostřed
            if (druhaOblast.X < konec.X && druhaOblast.Y < konec.Y && konec.Y < druhaOblast.Bottom)
                pomocnyKonec = BodyMrizkyPlocha.PravaKotva;

            // Levé horní rohy Rectanglů jsou od sebe horizontálně i vertikálně
            if (druhaOblast.X < konec.X && druhaOblast.Y < konec.Y && konec.Y >= druhaOblast.Bottom)
                pomocnyKonec = BodyMrizkyPlocha.DolniKotva;

            // Levý horní roh prvního rectanglu je horizontálně i vertikálně uprostřed od 2.rectanglu
            if (druhaOblast.X >= konec.X && druhaOblast.Y <= konec.Y && konec.Y < druhaOblast.Bottom)
                pomocnyKonec = BodyMrizkyPlocha.LevaKotva;

            // bylo něco zjištěno
            if (pomocnyPocatek != BodyMrizkyPlocha.Zadny && pomocnyKonec != BodyMrizkyPlocha.Zadny)
                SlozenaCaraUkotvujici.Prizpusobit(BodyConverter.Convert(pomocnyPocatek),
                                                  BodyConverter.Convert(pomocnyKonec),
                                                  sm, vlozeneBody);
        }

        /// <summary>
        /// Při připojení komponenty k indikátoru některé ze složek dodatečně připojí bod, pokud čára není souměrná
        /// </summary>
        public void PrizpusobitPoPripojeni()
        {
            // Re-routing only runs when both ends are attached to something that is also an
            // ISymbol.
            if (prvni as ISymbol != null && druhy as ISymbol != null)
                PrizpusobitPoPripojeni(prvni as ISymbol, druhy as ISymbol,
                    this.SlozenaCaraSMrizkou, vlozeneBody);
        }

       
		/// <summary>
		/// Aktualizuje probíhající pozici při spojování šipky a nějakého prvku.
		/// </summary>
		/// <param name="bodMrizky">Mřížka kam se přidává</param>
		/// <param name="bod">Bod na který se připojuje</param>
		public void Aktualizuj(IBodMrizky bodMrizky, Point bod)
		{
			// The cast assumes the point's Urceni is a BodyMrizkyBezPlochy; only the start and end
			// points move the line.
			switch ((BodyMrizkyBezPlochy)bodMrizky.Urceni)
			{
				case BodyMrizkyBezPlochy.Zadny:
					break;
				case BodyMrizkyBezPlochy.Pocatecni:
					this.SlozenaCaraSMrizkou.PocatecniBod = bod;
					break;
				case BodyMrizkyBezPlochy.Koncovy:
					this.SlozenaCaraSMrizkou.KoncovyBod = bod;
					break;
				case BodyMrizkyBezPlochy.Kotevni:
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// Connects one end of the line to a component: it moves that end to the point first, then
        /// notifies the component, then records it as the first or second element.
        /// </summary>
        public void Pripoj(IBodMrizky bodMrizky, Point bod, IPripojitelne pripojitelne)
        {
            // Reconnecting an already attached end throws; it must be released first.
            if (JePripojen(bodMrizky))
                throw new Exception();
            
			// Připojujeme na počáteční koncový bod
            switch ((BodyMrizkyBezPlochy)bodMrizky.Urceni)
            {
                case BodyMrizkyBezPlochy.Pocatecni:
					// Nastavíme bod na odpovídající pozici
                    this.SlozenaCaraSMrizkou.PocatecniBod = bod;
					// Provedeme připojení
					pripojitelne.Pripoj(this, bodMrizky, bod);
					// Uloží se kam byl prvek připojen
					prvni = pripojitelne;
                    break;
                // Připojujeme na koncový koncový bod
                case BodyMrizkyBezPlochy.Koncovy:
					// Nastavíme bod na odpovídající pozici
                    this.SlozenaCaraSMrizkou.KoncovyBod = bod;
                    // Provedeme připojení
                    pripojitelne.Pripoj(this, bodMrizky, bod);
					// Uloží se kam byl prvek připojen
					druhy = pripojitelne;
                    break;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The component is notified before its reference is cleared, so it can still see this
        /// connection while detaching.
        /// </summary>
        public void ZrusPripojeni(IBodMrizky bod)
        {
            if (!JePripojen(bod))
                throw new Exception();

            // Podle koncového bodu odpojujeme
            switch ((BodyMrizkyBezPlochy)bod.Urceni)
            {
                // Počáteční koncový bod
                case BodyMrizkyBezPlochy.Pocatecni:
					prvni.Odpoj(this);
					prvni = null;
                    break;
                // Koncový koncový bod
                case BodyMrizkyBezPlochy.Koncovy:
					druhy.Odpoj(this);
					druhy = null;
                    break;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Leaves both ends connected; to release them, use the overload that takes a grid point.
        /// </summary>
        public void ZrusPripojeni()
        {
        }

		/// <summary>
		/// Zjišťuje zda je čára v závislosti na daném bodu připojena.
		/// </summary>
		/// <param name="bod">Bod, u kterého se ma zjišťovat zda je připojen</param>
		/// <returns>Je v daném bodu připojena?</returns>
        public bool JePripojen(IBodMrizky bod)
        {
            // Points other than the start and end report not connected instead of throwing.
            switch ((BodyMrizkyBezPlochy)bod.Urceni)
            {
                case BodyMrizkyBezPlochy.Pocatecni:
                    return prvni != null;
                case BodyMrizkyBezPlochy.Koncovy:
                    return druhy != null;
                default:
                    return false;
            }
        }

		/// <summary>
		/// Zjišťuje zda je složená čára připojena.
		/// </summary>
		/// <returns>Je připojena alespoň jedním koncem?</returns>
		public bool JePripojen()
		{
			return (prvni != null) || (druhy != null);
		}

        /// <summary>
        /// Passes through the geometry of the composite line.
        /// </summary>
        public Point Pocatek 
        {
            get
            {
                return this.SlozenaCaraSMrizkou.Pocatek;
            }
        }

        public Point Konec 
        {
            get
            {
                return this.SlozenaCaraSMrizkou.Konec;
            }
        }

		/// <summary>
		/// Vrací první prvek spojení.
		/// </summary>
        IPripojitelne ISpojujici<IPripojitelne>.Prvni
        {
            // Returns null while the start end is unattached.
            get {
				return prvni;
			}
        }

		/// <summary>
		/// Vrací druhý prvek spojení.
		/// </summary>
        IPripojitelne ISpojujici<IPripojitelne>.Druhy
        {
            get { 
				return druhy;
			}
        }

		/// <summary>
		/// Zjišťuje možnost připojení (zda je naše) + přetypuje se na BodyMrizky
		/// </summary>
		/// <param name="bod">Bod, u kterého se má zjišťovat možnost připojení</param>
		/// <returns>Lze v daném bodu připojit?</returns>
        public bool LzePripojit(IBodMrizky bod)
        {
            // Throws InvalidCastException if Urceni is not of this enum type.
            BodyMrizkyBezPlochy obal = (BodyMrizkyBezPlochy)bod.Urceni;

            return (obal == BodyMrizkyBezPlochy.Pocatecni || obal == BodyMrizkyBezPlochy.Koncovy);
        }

		/// <summary>
		/// Ukládá kontext.
		/// </summary>
		/// <returns>Uložený kontext</returns>
        public IKontext SaveKontext()
        {
            // Copies only the two attached references; the line geometry and inserted points are
            // not saved.
            return new kontext(this);
        }

		/// <summary>
		/// Nastavuje kontext.
		/// </summary>
		/// <param name="kontext">Dříve uložený kontext</param>
        public void SetKontext(IKontext kontext)
        {
            // Only contexts made by SaveKontext of this class are accepted; anything else throws.
            kontext kont = kontext as kontext;

            if (kont == null)
                throw new Exception();

            this.prvni = kont.prvni;
            // Restores the references directly, without calling Pripoj or Odpoj on the components.
            this.druhy = kont.druhy;
		}

		/// <summary>
		/// Třída pro ukládání kontextu.
		/// </summary>
		private class kontext : IKontext
		{
			/// <summary>
			/// Ukládá na jaké se připohuje straně.
			/// </summary>
			public IPripojitelne prvni;
			/// <summary>
			/// Ukládá na jaké se připohuje straně.
			/// </summary>
			public IPripojitelne druhy;

			/// <summary>
			/// Konstruktor.
			/// </summary>
			/// <param name="p">p</param>
			public kontext(SlozenaCaraPripojujici p)
			{
				// Captures the references at the moment of saving; later reconnections do not
				// change the snapshot.
				prvni = p.prvni;
				druhy = p.druhy;
			}
		}
    }
}
