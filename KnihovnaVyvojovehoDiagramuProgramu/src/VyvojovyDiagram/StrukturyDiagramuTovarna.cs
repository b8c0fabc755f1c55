using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Symboly;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    [System.Serializable]
    class StrukturyDiagramuTovarna : Tovarna<StrukturyDiagramu,IBlok>, ITovarnaBloky
    {
        private SymbolyDiagramuTovarna tovarnaSymboly;

        /// <summary>
        /// Maps each structure kind to its creator so that Vytvor can build it by key.
        /// StrukturaProgramu is not registered here, so only the seven block kinds below can be
        /// created through Vytvor.
        /// </summary>
        public StrukturyDiagramuTovarna(SymbolyDiagramuTovarna tovarnaSymboly) : base()
        {
            this.tovarnaSymboly = tovarnaSymboly;
            Zaregistruj(StrukturyDiagramu.StrukturovanyBlokPosloupnost, pridatPosloupnost);
            Zaregistruj(StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne, pridatStrukturovanyBlokVetveniNeuplne);
            Zaregistruj(StrukturyDiagramu.StrukturovanyBlokVetveniUplne, pridatStrukturovanyBlokVetveniUplne);
            Zaregistruj(StrukturyDiagramu.StrukturovanyBlokVicenasobneVetveni, pridatVicenasobneVetveni);
            Zaregistruj(StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaKonci, pridatStrukturovanyBlokCyklusPodminkaNaKonci);
            Zaregistruj(StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaZacatku, pridatStrukturovanyBlokCyklusPodminkaNaZacatku);
            Zaregistruj(StrukturyDiagramu.StrukturovanyBlokCyklusZnamyPocetOpakovani, pridatStrukturovanyBlokCyklusZnamyPocetOpakovani);
        }      

        /// <summary>
        /// Vrací aktuální velikost mezery v bloku.
        /// </summary>
        /// <returns>Aktuální velikost mezery v bloku</returns>
        public static int Mezera()
        {
            // The padding is always zero, so every "+ Mezera()" in the size methods currently adds
            // nothing to the result.
            return 0;
        }

        /// <summary>
        /// Vrací velikost prostoru prázdného bloku programu.
        /// </summary>
        /// <returns>prázdný prostor programu</returns>
        private static Size impSizeProgram()
        {
            // An empty program is two terminal marks stacked vertically.
            Size psb = impSizePBlok(Norma.Rozmer.MezniZnacka);

            return ManazerProstoru.VypocitejObsazenyProstor(new Size[] { psb, psb }, Rozlozeni.Svisle);
        }

        /// <summary>
        /// Vrací velikost prostoru prázdného posloupnostního bloku.
        /// </summary>
        private static Size impSizeP()
        {
            // An empty sequence occupies the space of one processing symbol.
            Size d = impSizePBlok(Norma.Rozmer.Zpracovani);
            Size.Add(d, new Size(Mezera(), Mezera()));
            return d;
        }

        /// <summary>
        /// Vrací velikost prostoru prázdného neúplného větvení.
        /// </summary>
        private static Size impSizeNU()
        {
            Size r = impSizePBlok(Norma.Rozmer.Rozhodovani);
            Size p = impSizeP();
            Size[] radek = new Size[] { r, p };
            // The same row is used twice: the decision and sequence sizes are stacked against
            // themselves.
            Size[][] poleZ = new Size[][] { radek, radek };
            return ManazerProstoru.VypocitejObsazenyProstor(poleZ, Rozlozeni.Svisle);
        }

        /// <summary>
        /// Vrací velikost prostoru prázdného úplného větvení.
        /// </summary>
        private static Size impSizeU()
        {
            Size r = impSizePBlok(Norma.Rozmer.Rozhodovani);
            Size p = impSizeP();
            // A complete branch places a sequence on each side of the decision.
            Size[] radek = new Size[] { p, r, p };
            Size[][] poleZ = new Size[][] { radek, radek };
            return ManazerProstoru.VypocitejObsazenyProstor(poleZ, Rozlozeni.Svisle);
        }

        /// <summary>
        /// Vrací velikost prostoru prázdného cyklu s podmínkou na začátku.
        /// </summary>
        private static Size impSizeCPNZ()
        {
            Size r = impSizePBlok(Norma.Rozmer.Rozhodovani);
            Size p = impSizeP();
            // A loop is a decision stacked above one sequence.
            Size[] poleZ = new Size[]{r, p};
            return ManazerProstoru.VypocitejObsazenyProstor(poleZ, Rozlozeni.Svisle);
        }

        /// <summary>
        /// A loop with the condition at the end reuses the size of a loop with the condition at the
        /// start.
        /// </summary>
        private static Size impSizeCPNK()
        {
            return impSizeCPNZ();
        }

        /// <summary>
        /// A loop with a known repeat count also reuses that size.
        /// </summary>
        private static Size impSizeCZPO()
        {
            return impSizeCPNZ();
        }

        /// <summary>
        /// Metoda vrací velikost prostoru prázdného bloku.
        /// </summary>
        /// <param name="rozmer">rozměr</param>
        /// <returns>Velikost prostoru</returns>
        private static Size impSizePBlok(NormaRozmer rozmer)
        {
            // Converts the norm size in millimetres to pixels at the current Dpi. Sizes are
            // recomputed on every call, so a change in Dpi affects later results.
            return new Size(PomocneMetody.MmToPix(rozmer.Sirka, VyvojovyDiagramGUI.Dpi) + Mezera(), PomocneMetody.MmToPix(rozmer.Vyska, VyvojovyDiagramGUI.Dpi) + Mezera());
        }

        /// <summary>
        /// Metoda vrací celkový prostor zabráněný konkrétním blokem dle jeho struktury a umístění v prostoru.
        /// </summary>
        /// <param name="struktura">struktura bloku</param>
        /// <param name="pozice">pozice levého horního rohu bloku</param>
        /// <returns>Zabrání prostoru bloku</returns>
        public static Rectangle Prostor(StrukturyDiagramu struktura, Point pozice)
        {
            switch (struktura)
            {
                case StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne:
                { return new Rectangle(pozice, impSizeNU()); }
                case StrukturyDiagramu.StrukturovanyBlokVetveniUplne:
                { return new Rectangle(pozice, impSizeU()); }
                case StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaZacatku:
                { return new Rectangle(pozice, impSizeCPNZ()); }
                case StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaKonci:
                { return new Rectangle(pozice, impSizeCPNK()); }
                case StrukturyDiagramu.StrukturovanyBlokCyklusZnamyPocetOpakovani:
                { return new Rectangle(pozice, impSizeCZPO()); }
                case StrukturyDiagramu.StrukturovanyBlokPosloupnost:
                { return new Rectangle(pozice, impSizeP()); }
                case StrukturyDiagramu.StrukturaProgramu:
                { return new Rectangle(pozice, impSizeProgram()); }
                // Multiple branching reports the same space as an incomplete branch.
                case StrukturyDiagramu.StrukturovanyBlokVicenasobneVetveni:
                { return Prostor(StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne, pozice); }
                // Unknown structure kinds get an empty rectangle rather than an exception.
                default: { return Rectangle.Empty; }
            }
        }

        /// <summary>
        /// Pomocná metoda pro vytvoření primitiního bloku se zadaným symbolem.
        /// </summary>
        /// <param name="s">Symbol na základě kterého se má blok vytvořit.</param>
        /// <returns>Primitivní blok</returns>
        private IBlok primitivni(ISymbol s)
        {
            return new PrimitivniBlok(s);
        }

        /// <summary>
        /// Pomocná metoda pro tvorbu posloupnostního bloku.
        /// </summary>
        private IBlok pridatPosloupnost()
        {
            // Only the sequence block gets its area set at creation, placed at the origin. The
            // other blocks are returned with their default area.
            return new BlokPosloupnosti() { Oblast = Prostor(StrukturyDiagramu.StrukturovanyBlokPosloupnost, Point.Empty) };
        }

        /// <summary>
        /// Pomocná metoda pro tvorbu vícenásobného větvení.
        /// </summary>
        private IBlok pridatVicenasobneVetveni()
        {
            return new BlokVicenasobneVetveni();
        }

        /// <summary>
        /// Pomocná metoda pro tvorbu úplného větvení.
        /// </summary>
        private IBlok pridatStrukturovanyBlokVetveniUplne()
        {
            return new BlokUplneVetveni();
        }

        /// <summary>
        /// Pomocná metoda pro tvorbu neúplného větvení.
        /// </summary>
        private IBlok pridatStrukturovanyBlokVetveniNeuplne()
        {
            return new BlokNeuplneVetveni();
        }

        /// <summary>
        /// Pomocná metoda pro tvorbu cyklu s podmínkou na začátku.
        /// </summary>
        private IBlok pridatStrukturovanyBlokCyklusPodminkaNaZacatku()
        {
            return new BlokCyklusPodminkaZacatek();
        }

        /// <summary>
        /// Pomocná metoda pro tvorbu cyklu s podmínkou na konci.
        /// </summary>
        private IBlok pridatStrukturovanyBlokCyklusPodminkaNaKonci()
        {
            return new BlokCyklusPodminkaKonec();
        }

        /// <summary>
        /// Pomocná metoda pro tvorbu cyklu se známým počtem opakování.
        /// </summary>
        private IBlok pridatStrukturovanyBlokCyklusZnamyPocetOpakovani()
        {
            return new BlokCyklusZnamyPocetOpakovani();
        }

        /// <summary>
        /// Metoda pro vytvoření posloupnostního bloku.
        /// </summary>
        /// <returns>Posloupnostní blok[bez mezer]</returns>
        public IBlokPosloupnost VytvorBlokPosloupnosti()
        {
            // Each of these casts relies on the creator registered for that key returning a
            // matching type. Otherwise an InvalidCastException is thrown.
            return (IBlokPosloupnost)Vytvor(StrukturyDiagramu.StrukturovanyBlokPosloupnost);
        }

        /// <summary>
        /// Metoda pro vytvoření cyklu s podmínkou na konci.
        /// </summary>
        /// <returns>Prázdný cyklus s podmínkou na konci</returns>
        public IBlokCyklusPodminkaKonec VytvorBlokCykluSPodminkouNaKonci()
        {
            return (IBlokCyklusPodminkaKonec)Vytvor(StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaKonci);
        }

        /// <summary>
        /// Metoda pro vytvoření cyklu s podmínkou na začátku.
        /// </summary>
        /// <returns>Prázdný cyklus s podmínkou na začátku</returns>
        public IBlokCyklusPodminkaZacatek VytvorBlokCyklusSPodminkouNaZacatku()
        {
            return (IBlokCyklusPodminkaZacatek)Vytvor(StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaZacatku);
        }

        /// <summary>
        /// Metoda pro vytvoření cyklu se známým počtem opakování.
        /// </summary>
        /// <returns>Prázdný cyklus se známým počtem opakování</returns>
        public IBlokCykluZnamyPocetOpakovani VytvorBlokCykluSeZnamymPoctemOpakovani()
        {
            return (IBlokCykluZnamyPocetOpakovani)Vytvor(StrukturyDiagramu.StrukturovanyBlokCyklusZnamyPocetOpakovani);
        }

        /// <summary>
        /// Metoda pro vytvoření neúplného větvení.
        /// </summary>
        /// <returns>Prázdné neúplné větvení</returns>
        public IBlokNeuplneVetveni VytvorBlokNeuplnehoVetveni()
        {
            return (IBlokNeuplneVetveni)Vytvor(StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne);
        }

        /// <summary>
        /// Metoda pro vytvoření úplného větvení.
        /// </summary>
        /// <returns>Prázdné úplné větvení</returns>
        public IBlokUplneVetveni VytvorBlokUplnehoVetveni()
        {
            return (IBlokUplneVetveni)Vytvor(StrukturyDiagramu.StrukturovanyBlokVetveniUplne);
        }

        /// <summary>
        /// Metoda pro vytvoření vícenásobného větvení.
        /// </summary>
        /// <returns>Vícenásobné větvení</returns>
        public IBlokVicenasobneVetveni VytvorBlokViceNasobnehoVetveni()
        {
            return (IBlokVicenasobneVetveni)Vytvor(StrukturyDiagramu.StrukturovanyBlokVicenasobneVetveni);
        }

        /// <summary>
        /// Metoda pro vytvoření primitivního bloku
        /// </summary>
        /// <param name="symbol">Symbol definující chování a vlastnosti vytvořeného bloku</param>
        /// <returns>Primitivní blok [bez mezer]</returns>
        public IPrimitivniBlok VytvorPrimitivniBlok(ISymbol symbol)
        {
            // Bypasses the registration table and wraps the given symbol directly.
            return (IPrimitivniBlok)primitivni(symbol);
        }
    }
}
