/*
 * Creates diagram symbol objects by kind through the dictionary in Tovarna, and computes the pixel
 * area a symbol needs at a given position. The constructor registers one creator for every Symboly
 * member except MezCyklu. Vytvor(MezCyklu) therefore hits the missing-key path in Tovarna.Vytvor,
 * which reports an error through Hlaseni.Chyba and returns null. The boxed symbols are created
 * through Vytvor… methods that also fill NormaPix. The lambdas for parallel mode, dashed line,
 * connecting line, ellipsis and both loop-limit halves return the new object without that step.
 */
using System;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Symboly;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    /// <summary>
    /// Továrna na symboly diagramu.
    /// </summary>
    [Serializable]
    class SymbolyDiagramuTovarna : Tovarna<Norma.Symboly, ISymbol>, ITovarnaSymboly
    {
        public SymbolyDiagramuTovarna()
        {
            // Tovarna.Zaregistruj swallows the duplicate-key exception from Dictionary.Add. If a
            // kind is registered twice, the first creator is kept and the later one is silently
            // dropped.
            Zaregistruj(Norma.Symboly.Anotace, VytvorAnotaci);
            Zaregistruj(Norma.Symboly.Data, VytvorData);
            Zaregistruj(Norma.Symboly.MezniZnacka, VytvorMezniZnacku);
            // This lambda, and the other lambdas below, bypass NastavSymbol, so NormaPix is not
            // set here for these symbols.
            Zaregistruj(Norma.Symboly.ParalelniRezim, () => { return new ParalelniRezimGUI(); });
            Zaregistruj(Norma.Symboly.PreddefinovaneZpracovani, VytvorPreddefinovaneZpracovani);
            Zaregistruj(Norma.Symboly.PrerusovanaCara, () => { return new PrerusovanaCaraGUI(); });
            Zaregistruj(Norma.Symboly.Priprava, VytvorPripravu);
            Zaregistruj(Norma.Symboly.Rozhodovani, VytvorRozhodovani);
            Zaregistruj(Norma.Symboly.Spojka, VytvorSpojku);
            Zaregistruj(Norma.Symboly.Spojnice, () => { return new SpojniceGUI(); });
            Zaregistruj(Norma.Symboly.Vypustka, () => { return new VypustkaGUI(); });
            Zaregistruj(Norma.Symboly.Zpracovani, VytvorZpracovani);
            Zaregistruj(Norma.Symboly.MezCykluDolniCast, () => { return new MezCykluDolniGUI(); });
            Zaregistruj(Norma.Symboly.MezCykluHorniCast, () => { return new MezCykluHorniGUI(); });
        }

        /// <summary>
        /// Spočítá prostor symbolu při umístění na dané místo.
        /// </summary>
        /// <param name="prvek">symbol</param>
        /// <param name="pozice">pozice</param>
        /// <returns>prostor symbolu</returns>
        public static Rectangle Prostor(Norma.Symboly prvek, Point pozice)
        {
            // Throws for MezCyklu, because Norma.NormaRozmer has no size for it.
            var rozmerPrvku = Norma.NormaRozmer(prvek);
            // Starts at pozice. Width and height are the millimetre size converted to pixels at
            // VyvojovyDiagramGUI.Dpi, each increased by StrukturyDiagramuTovarna.Mezera(), so the
            // extra extends to the right and below the symbol.
            return new Rectangle(pozice, 
                new Size(PomocneMetody.MmToPix(rozmerPrvku.Sirka, VyvojovyDiagramGUI.Dpi) + StrukturyDiagramuTovarna.Mezera(),
                PomocneMetody.MmToPix(rozmerPrvku.Vyska, VyvojovyDiagramGUI.Dpi) + StrukturyDiagramuTovarna.Mezera()));
        }

        /// <summary>
        /// Nastaví symbolu základní parametry po vytvoření.
        /// </summary>
        /// <param name="s">symbol</param>
        private void NastavSymbol(ISymbol s)
        {
            // Anchored at 0,0 and sized from the symbol's own NormaRozmer at the current Dpi,
            // without the Mezera() extra that Prostor adds. This method sets it only at creation.
            s.NormaPix = new Rectangle(0, 0, 
                PomocneMetody.MmToPix(s.NormaRozmer.Sirka, VyvojovyDiagramGUI.Dpi), 
                PomocneMetody.MmToPix(s.NormaRozmer.Vyska, VyvojovyDiagramGUI.Dpi));
        }

        /// <summary>
        /// Every Vytvor… method follows the same order: construct the GUI object, fill its NormaPix
        /// through NastavSymbol, then return it typed as its interface.
        /// </summary>
        public IAnotace VytvorAnotaci()
        {
            IAnotace a = new AnotaceGUI();
            NastavSymbol(a);
            return a;
        }

        public IMezniZnacka VytvorMezniZnacku()
        {
            IMezniZnacka mz = new MezniZnackaGUI();
            NastavSymbol(mz);
            return mz;
        }

        public IPreddefinovaneZpracovani VytvorPreddefinovaneZpracovani()
        {
            IPreddefinovaneZpracovani pz = new PreddefinovaneZpracovaniGUI();
            NastavSymbol(pz);
            return pz;
        }

        public IPriprava VytvorPripravu()
        {
            IPriprava p = new PripravaGUI();
            NastavSymbol(p);
            return p;
        }

        public IRozhodovani VytvorRozhodovani()
        {
            IRozhodovani r = new RozhodovaniGUI();
            NastavSymbol(r);
            return r;
        }

        public ISpojka VytvorSpojku()
        {
            ISpojka s = new SpojkaGUI();
            NastavSymbol(s);
            return s;
        }

        public IZpracovani VytvorZpracovani()
        {
            IZpracovani z = new ZpracovaniGUI();
            NastavSymbol(z);
            return z;
        }

        /// <summary>
        /// Registered for Symboly.Data as a method group, so Tovarna.Vytvor(Symboly.Data) goes
        /// through this method and gets NormaPix set.
        /// </summary>
        public IData VytvorData()
        {
            IData d = new DataGUI();
            NastavSymbol(d);
            return d;
        }
    }
}
