/*
 * Defines the byte- and int-backed enumerations the library shares: grid point kinds, side
 * adjustment, layout orientation, a direction flag set, interaction states, diagram structure
 * kinds and alignments.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Body mřížky symbolu bez plochy.
    /// </summary>
    [Serializable]
    public enum BodyMrizkyBezPlochy : byte
    {
        /// <summary>
        /// Zadny is zero, the default of this byte-backed type, so an unset field means no grid
        /// point.
        /// </summary>
        Zadny = 0,
        Pocatecni = 1,
        Koncovy = 2,
        Kotevni = 3,
        Presouvaci = 4
    }

    /// <summary>
    /// Body mřížky symbolu s plochou.
    /// </summary>
    [Serializable]
    public enum BodyMrizkyPlocha : byte
    {
        Zadny = 0,
        /// <summary>
        /// The corners run clockwise from top-left as 1 to 4, and the side anchors 5 to 8 follow
        /// the same top, right, bottom, left order.
        /// </summary>
        LevyHorni = 1,
        PravyHorni = 2,
        PravyDolni = 3,
        LevyDolni = 4,
        HorniKotva = 5,
        PravaKotva = 6,
        DolniKotva = 7,
        LevaKotva = 8,
        Presouvaci = 9
    }

    [Serializable]
    internal enum Prizpusobeni : byte
    {
        Zadny = 0,
        /// <summary>
        /// Horni to Levy use 1 to 4, each four below the matching anchor in BodyMrizkyPlocha, for
        /// example Horni 1 and HorniKotva 5.
        /// </summary>
        Horni = 1,
        Pravy = 2,
        Dolni = 3,
        Levy = 4
    }

    internal enum Rozlozeni
    {
        Svisle = 0,
        Vodorovne = 1
    }

    /// <summary>
    /// Vyčtený typ (výčet) vyjadřující možné možné uhly.
    /// </summary>
    [Serializable]
    [Flags]
    public enum Smer
    {
        /// <summary>
        /// None is zero, so HasFlag(Smer.None) is true for every value; test the axis bits instead.
        /// </summary>
        None = 0,
        OsaXPlus = 1,

        OsaXMinus = 2,

        OsaYPlus = 4,

        OsaYMinus = 8,

        /// <summary>
        /// Each diagonal ORs one X bit with one Y bit, for example DoluDoprava is 1 | 4 = 5, so
        /// HasFlag(OsaXPlus) is true for it.
        /// </summary>
        DoluDoprava = OsaXPlus | OsaYPlus,

        DoluDoleva = OsaXMinus | OsaYPlus,

        NahoruDoprava = OsaXPlus | OsaYMinus,

        NahoruDoleva = OsaXMinus | OsaYMinus
    }

    /// <summary>
    /// Stavy interakce uživatele s diagramem.
    /// </summary>
    [Serializable]
    public enum StavInterakce
    {
        StavNormalni = 0,
        StavZmenaVelikosti = 1,
        StavPridavaniSpojnice = 2,
        StavPridavaniDynamickeSpojnice = 3,
        StavZmenaPozice = 4,
        StavPridavaniTextu = 5,
        StavPridavaniKomentare = 6,
        StavVyber = 7,
        StavVymenaBloku = 8,
        StavPresunBloku = 9,
        StavManipulaceBloku = 10
    }

    /// <summary>
    /// Struktury bloků vývojového diagramu.
    /// </summary>
    public enum StrukturyDiagramu
    {
        StrukturovanyBlokVetveniNeuplne = 0,
        StrukturovanyBlokVetveniUplne = 1,
        StrukturovanyBlokCyklusPodminkaNaZacatku = 2,
        StrukturovanyBlokCyklusPodminkaNaKonci = 3,
        StrukturovanyBlokCyklusZnamyPocetOpakovani = 4,
        StrukturovanyBlokPosloupnost = 5,
        StrukturovanyBlokVicenasobneVetveni = 6,
        PrimitivniBlok = 7,
        StrukturaProgramu = 8
    }

    internal enum ZarovnaniSvisle
    {
        Nahore = 0,
        Stred = 1,
        Dole = 2
    }

    internal enum ZarovnaniVodorovne
    {
        Vlevo = 0,
        Stred = 1,
        Vpravo = 2
    }
}
