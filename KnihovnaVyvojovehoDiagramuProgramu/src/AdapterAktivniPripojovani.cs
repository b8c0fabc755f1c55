using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Adaptér aktivního připojování
    /// </summary>
    [Serializable]
    abstract class AdapterAktivniPripojovani : Rozhrani.IAktivniPripojovani<Rozhrani.ISymbol>
    {
        /// <summary>
        /// Adaptované ukotvení
        /// </summary>
        protected Rozhrani.IUkotvujici ukotvujici;

        /// <summary>
        /// Adaptované připojení
        /// </summary>
        protected Rozhrani.IPripojujici pripojujici;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="ukotvujici">Adaptované ukotvení</param>
        /// <param name="pripojujici">Adaptéované přípojení</param>
        public AdapterAktivniPripojovani(Rozhrani.IUkotvujici ukotvujici, Rozhrani.IPripojujici pripojujici)
        {
            this.ukotvujici = ukotvujici;
            this.pripojujici = pripojujici;
        }

        /// <summary>
        /// Podmínky které je nutné ověřit před připojením
        /// </summary>
        /// <param name="bodMrizky">Bod do kterého se bude připojovat</param>
        /// <param name="komponenta">Komponenta, která bude připojena</param>
        /// <returns>Podmínky úspěšně dodrženy?</returns>
        public virtual bool PodminkyPredPripojenim(Rozhrani.IBodMrizky bodMrizky, Rozhrani.ISymbol komponenta)
        {
            // Order matters: the null check short-circuits before the grid point is queried, and
            // LzePripojit runs last.
            return (
                komponenta != null &&   // je prvek připojitelný?
                !JePripojen(bodMrizky) &&   // je zadaný bod připojen?
                LzePripojit(bodMrizky)      // je možno daný bod připojit
            );
        }

        /// <summary>
        /// Zjišťuje zda je možné odpojit
        /// </summary>
        /// <param name="bodMrizky">Bod, ve kterém se nachází odpojovaný koncový bod.</param>
        /// <returns>Bylo možné odpojit?</returns>
        public virtual bool PodminkyPredOdpojenim(Rozhrani.IBodMrizky bodMrizky)
        {
            return JePripojen(bodMrizky);
        }

        /// <summary>
        /// Připojuje hodnotu 
        /// </summary>
        /// <param name="bodMrizky">Bod kam se připojujem</param>
        /// <param name="komponenta">komponenta která se nachází na pozici, kde je třeba bod umistnit(je tedy prvkem, který by mohl se připojit)</param>
        /// <param name="bod">pozice daného bodu</param>
        public virtual void Pripoj(Rozhrani.IBodMrizky bodMrizky, Rozhrani.ISymbol komponenta, System.Drawing.Point bod)
        {
            // je povoleno připojení?
            if (!this.PodminkyPredPripojenim(bodMrizky, komponenta))
                throw new Exception();

            // byl spoj připojen?
            bool pripojeno = false;
            // nejbližší bod
            Rozhrani.IBodMrizky nejblizsiBodMrizky = null;

            // This is null when the component's grid is not anchorable; the loop below then finds
            // no anchor point and the outline attachment below is tried instead.
            Rozhrani.IUkotvitelne ukotvitelne = komponenta.Mrizka as Rozhrani.IUkotvitelne;

            // najdi nejbližší kotevní bod
            foreach (Rozhrani.IBodMrizky bm in komponenta.Mrizka.BodyMrizky)
            {
                // Only the first anchor point whose area contains the point is used, not the
                // geometrically nearest one.
                if (ukotvitelne != null && ukotvitelne.JeKotvici(bm))                  // hledáme pouze kotvící body
                    if (bm.JeBodUvnitr(bod))        // je bod uvnitř?
                    {
                        nejblizsiBodMrizky = bm;
                        break;
                    }
            }

            // máme něco pro ukotvení a ukotvujeme
            if (ukotvitelne != null && nejblizsiBodMrizky != null && ukotvujici != null) {
                // Anchoring takes priority over attaching to the outline when both adapted
                // strategies exist.
                ukotvujici.Ukotvi(bodMrizky, nejblizsiBodMrizky, ukotvitelne);
                pripojeno = true;
            // připojování
            } else if (pripojujici != null) {

                // je bod na ObrysuPrvku?
                if (komponenta.JeBodNaObrysu(bod)) {

                    // nemá být prvek připojitelný
                    Rozhrani.IPripojitelne pripojitelne = komponenta as Rozhrani.IPripojitelne;

                    if (pripojitelne != null) {
                        pripojujici.Pripoj(bodMrizky, bod, pripojitelne);
                        pripojeno = true;
                    }
                }

                // nejsme-li pripojeni, necháme nejbližší ukotvení 
                if (!pripojeno)
                    if (ukotvujici != null && ukotvitelne != null) {
                        // Fallback: a point on neither an anchor nor the outline still snaps to
                        // the nearest anchor point accepted by the predicate.
                        Rozhrani.IBodMrizky bm = komponenta.Mrizka.Nejblizsi(bod, delegate(Rozhrani.IBodMrizky x) { return ukotvitelne.JeKotvici(x); });

                        if (bm != null) {
                            ukotvujici.Ukotvi(bodMrizky, bm, ukotvitelne);
                            pripojeno = true;
                        }
                    }
            }

            // nebylo nic připojeno -> chyba
            if (!pripojeno)
                throw new Exception();
        }

		/// <summary>
		/// Odpojuje pokud to je dovoleno.
		/// </summary>
		/// <param name="bod">Odpojovaný bod.</param>
		public virtual void Odpoj(Rozhrani.IBodMrizky bod)
		{
			// Throws when the point is not connected, so callers must test PodminkyPredOdpojenim
			// first if failure is expected.
			if (!this.PodminkyPredOdpojenim(bod))
				throw new Exception();

			// An anchored point is released from its anchor, any other point from its attachment,
			// also when there is no anchoring strategy.
			if (ukotvujici != null && ukotvujici.JeUkotven(bod))
				ukotvujici.ZrusUkotveni(bod);
			else
				if (pripojujici != null)
					if (pripojujici.JePripojen(bod))
						pripojujici.ZrusPripojeni(bod);
		}

        /// <summary>
        /// Zjišťuje zda je čára, respektive střední část připojena
        /// </summary>
        /// <returns>Zda je připojen</returns>
        public bool JePripojen(Rozhrani.IBodMrizky bodMrizky)
        {
            // Anchoring and attachment are checked each on its own, so either strategy alone is
            // enough.
            if (ukotvujici != null) {
                if (ukotvujici.JeUkotven(bodMrizky))
                    return true;
            }

            if (pripojujici != null)
                if (pripojujici.JePripojen(bodMrizky))
                    return true;

            return false;
        }

        /// <summary>
        /// Zjišťuje zda-li je možné připojit daný pod, t.j. pak je také provedeno.
        /// </summary>
        /// <param name="bodMrizky">Bod, u kterého se to má zjistit</param>
        /// <returns>Podařilo se-li připojit?</returns>
        public bool LzePripojit(Rozhrani.IBodMrizky bodMrizky)
        {
            // Either strategy accepting the point is enough; both are asked in turn.
            bool pripojeno = false;

            if (ukotvujici != null)
                pripojeno = ukotvujici.LzeUkotvit(bodMrizky);

            if (pripojujici != null)
                pripojeno = pripojeno || pripojujici.LzePripojit(bodMrizky);

            return pripojeno;
        }
    }
}
