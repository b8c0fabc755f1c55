/*
 * Defines the flowchart symbol kinds, their standard sizes in whole millimetres and their Czech
 * display texts, and looks up a symbol kind's size. Each Rozmer property builds a new NormaRozmer
 * (width, height) every time it is read. The NormaRozmer(Symboly) method picks one of these
 * properties through a switch. SymbolyDiagramuTovarna converts these millimetre sizes to pixels at
 * the diagram DPI. A size changed here therefore changes both a symbol's NormaPix rectangle and
 * the space Prostor reserves when placing it.
 */
using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Norma pro tvorbu vývojových diagramů programů.
    /// </summary>
    public static class Norma
    {
        /// <summary>
        /// Palec v milimetrech.
        /// </summary>
        public static readonly float PalecVMilimetrech = 25.4f;

        #region Enum
        /// <summary>
        /// Typy symbolů diagramu.
        /// </summary>
        [Serializable]
        public enum Symboly { Data, ParalelniRezim, PreddefinovaneZpracovani, Priprava, Rozhodovani, Zpracovani, MezniZnacka, Spojka, Spojnice, PrerusovanaCara, Anotace, Vypustka,
        /// <summary>
        /// MezCyklu has no size of its own. Only its two halves, MezCykluHorniCast and
        /// MezCykluDolniCast, have entries in Rozmer, and NormaRozmer throws for MezCyklu.
        /// </summary>
        MezCykluHorniCast, MezCykluDolniCast, MezCyklu }
        #endregion

        #region Rozměry v mm
        /// <summary>
        /// Rozměry v mm podle normy.
        /// </summary>
        public static class Rozmer
        {
            /// <summary>
            /// Rozměr symbolu zpracování.
            /// </summary>
            public static NormaRozmer Zpracovani
            {
                // Width 25 mm, height 16 mm. The same 25 by 16 box is repeated separately for
                // decision, predefined process, preparation, both loop-limit halves, connecting
                // line and dashed line, so editing one property leaves the others unchanged.
                get { return new NormaRozmer(25, 16); }
            }

            /// <summary>
            /// Rozměr symbolu mezní značky.
            /// </summary>
            public static NormaRozmer MezniZnacka
            {
                // The terminal is 20 by 8 mm, narrower and lower than the common 25 by 16 box.
                get { return new NormaRozmer(20, 8); }
            }

            /// <summary>
            /// Rozměr symbolu rozhodování.
            /// </summary>
            public static NormaRozmer Rozhodovani
            {
                get { return new NormaRozmer(25, 16); }
            }

            /// <summary>
            /// Rozměr symbolu spojka.
            /// </summary>
            public static NormaRozmer Spojka
            {
                // The connector is a square, 10 by 10 mm.
                get { return new NormaRozmer(10, 10); }
            }

            /// <summary>
            /// Rozměr symbolu data.
            /// </summary>
            public static NormaRozmer Data
            {
                // Data is wider than the common box (31 mm against 25 mm) at the same 16 mm
                // height.
                get { return new NormaRozmer(31, 16); }
            }

            /// <summary>
            /// Rozměr symbolu předdefinované zpracování.
            /// </summary>
            public static NormaRozmer PreddefinovaneZpracovani
            {
                get { return new NormaRozmer(25, 16); }
            }

            /// <summary>
            /// Rozměr symbolu příprava.
            /// </summary>
            public static NormaRozmer Priprava
            {
                get { return new NormaRozmer(25, 16); }
            }

            /// <summary>
            /// Rozmer symbolu mezi cyklu dolní část.
            /// </summary>
            public static NormaRozmer MezCykluDolniCast
            {
                get { return new NormaRozmer(25, 16); }
            }

            /// <summary>
            /// Rozmer symbolu mezi cyklu horní část.
            /// </summary>
            public static NormaRozmer MezCykluHorniCast
            {
                get { return new NormaRozmer(25, 16); }
            }

            /// <summary>
            /// Rozměr symbolu spojnice.
            /// </summary>
            public static NormaRozmer Spojnice
            {
                get { return new NormaRozmer(25, 16); }
            }

            /// <summary>
            /// Rozměr symbolu přerušované čáry.
            /// </summary>
            public static NormaRozmer PrerusovanaCara
            {
                get { return new NormaRozmer(25, 16); }
            }

            /// <summary>
            /// Rozměr symbolu anotace.
            /// </summary>
            public static NormaRozmer Anotace
            {
                // The annotation is only 10 mm wide but keeps the common 16 mm height.
                get { return new NormaRozmer(10, 16); }
            }

            /// <summary>
            /// Rozměr symbolu výpustka.
            /// </summary>
            public static NormaRozmer Vypustka
            {
                // The ellipsis is 1 mm wide and 6 mm high, the narrowest width of all the sizes.
                get { return new NormaRozmer(1, 6); }
            }

            /// <summary>
            /// Rozměr symbolu paralelní režim.
            /// </summary>
            public static NormaRozmer ParalelniRezim
            {
                // Parallel mode is a flat strip, 25 mm wide and only 3 mm high.
                get { return new NormaRozmer(25, 3); }
            }
        }

        /// <summary>
        /// Texty symbolů. 
        /// </summary>
        public static class SymbolyText
        {
            /// <summary>
            /// The display names keep Czech diacritics. MezCyklu has a text here even though Rozmer
            /// has no size for it.
            /// </summary>
            public static readonly string Data = "Data";
            public static readonly string PrerusovanaCara = "Přerušovaná čára";
            public static readonly string Spojnice = "Spojnice";
            public static readonly string MezCyklu = "Mez cyklu";
            public static readonly string ParalelniRezim = "Paralelní režim";
            public static readonly string PreddefinovaneZpracovani = "Předdefinované zpracování";
            public static readonly string Priprava = "Příprava";
            public static readonly string Rozhodovani = "Rozhodování";
            public static readonly string Zpracovani = "Zpracování";
            public static readonly string Anotace = "Anotace";
            public static readonly string MezniZnacka = "Mezní značka";
            public static readonly string Spojka = "Spojka";
            public static readonly string Vypustka = "Výpustka";
        }
        #endregion

        #region Získání normy

        /// <summary>
        /// Returns the millimetre size for a symbol kind by reading the matching Rozmer property.
        /// For example, Symboly.Data gives width 31 and height 16. Every enum member except
        /// MezCyklu has its own case.
        /// </summary>
        public static NormaRozmer NormaRozmer(Symboly id)
        {
            switch(id)
            {
                case Symboly.Data:
                    return Rozmer.Data;
                case Symboly.ParalelniRezim:
                    return Rozmer.ParalelniRezim;
                case Symboly.PreddefinovaneZpracovani:
                    return Rozmer.PreddefinovaneZpracovani;
                case Symboly.Priprava:
                    return Rozmer.Priprava;
                case Symboly.Rozhodovani:
                    return Rozmer.Rozhodovani;
                case Symboly.Zpracovani:
                    return Rozmer.Zpracovani;
                case Symboly.MezniZnacka:
                    return Rozmer.MezniZnacka;
                case Symboly.Spojka:
                    return Rozmer.Spojka;
                case Symboly.Spojnice:
                    return Rozmer.Spojnice;
                case Symboly.PrerusovanaCara:
                    return Rozmer.PrerusovanaCara;
                case Symboly.Anotace:
                    return Rozmer.Anotace;
                case Symboly.Vypustka:
                    return Rozmer.Vypustka;
                case Symboly.MezCykluHorniCast:
                    return Rozmer.MezCykluHorniCast;
                case Symboly.MezCykluDolniCast:
                    return Rozmer.MezCykluDolniCast;
                // MezCyklu falls into the default branch together with any integer cast to Symboly
                // outside the listed members. Both throw a plain Exception with no message, so
                // callers must pass one of the two concrete loop-limit halves.
                case Symboly.MezCyklu:
                default:
                    throw new Exception();
            }
        }
        #endregion
    }
}
