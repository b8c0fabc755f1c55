/*
 * Builds Pascal source text bottom-up. Each method creates a fresh BlokKodu, adds its own header
 * and footer lines with PridatRadek, and splices in body blocks the caller has already translated
 * with VlozitBlokKodu. Plain statements get their semicolon from PrevedPrikaz, and multi-statement
 * bodies get begin/end from PrevedBlokPosloupnosti.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable()]
    public class JazykovyModulDelphi : Rozhrani.IPrevadeni
    {
        /// <summary>
        /// The then-part must be a BlokKodu, since it is cast. The semicolon removal acts on the
        /// caller's own block object, not on a copy.
        /// </summary>
        public Rozhrani.IBlokKodu PrevedUplneVetveni(string podminka, Rozhrani.IBlokKodu teloLevaCast, Rozhrani.IBlokKodu teloPravaCast)
        {
            BlokKodu blok = new BlokKodu();
            blok.PridatRadek(string.Format("if {0} then", podminka));
            // Pascal forbids a semicolon before else, so the then-part's last one is dropped.
            ((BlokKodu)teloLevaCast).OdebratStrednikNaKonci();
            blok.VlozitBlokKodu(teloLevaCast);
            blok.PridatRadek("else");
            blok.VlozitBlokKodu(teloPravaCast);

            return blok;
        }

        /// <summary>
        /// No else line is emitted. A body with several statements must already be wrapped in
        /// begin/end, or only its first statement is conditional.
        /// </summary>
        public Rozhrani.IBlokKodu PrevedNeuplneVetveni(string podminka, Rozhrani.IBlokKodu telo)
        {
            BlokKodu blok = new BlokKodu();
            blok.PridatRadek(string.Format("if {0} then", podminka));
            blok.VlozitBlokKodu(telo);

            return blok;
        }

        public Rozhrani.IBlokKodu PrevedCyklusZnamyPocetOpakovani(string pocatecniPodminka, string koncovaPodminka, Rozhrani.IBlokKodu telo)
        {
            BlokKodu blok = new BlokKodu();
            // The counter is always named i and counts upward, so "1" and "10" give "for i:=1 to
            // 10 do". Nested loops reuse the same name.
            blok.PridatRadek(String.Format("for i:={0} to {1} do", pocatecniPodminka, koncovaPodminka));
            blok.VlozitBlokKodu(telo);

            return blok;
        }

        public Rozhrani.IBlokKodu PrevedCyklusPodminkaNaKonci(string podminka, Rozhrani.IBlokKodu telo)
        {
            BlokKodu blok = new BlokKodu();
            blok.PridatRadek("repeat");
            blok.VlozitBlokKodu(telo);
            // repeat...until brackets several statements itself, so the body needs no begin/end
            // here.
            blok.PridatRadek(String.Format("until {0};", podminka));

            return blok;
        }

        public Rozhrani.IBlokKodu PrevedCyklusPodminkaNaZacatku(string podminka, Rozhrani.IBlokKodu telo)
        {
            BlokKodu blok = new BlokKodu();
            blok.PridatRadek(String.Format("while {0} do", podminka));
            blok.VlozitBlokKodu(telo);

            return blok;
        }

        public Rozhrani.IBlokKodu PrevedBlokPosloupnosti(IEnumerable<Rozhrani.IBlokKodu> posloupnost)
        {
            BlokKodu blok = new BlokKodu();
            Rozhrani.IBlokKodu[] posloupnostPole = posloupnost.ToArray();

            // More than one element becomes "begin", the blocks, "end;". Exactly one is inserted
            // bare, and none yields a lone ";" as an empty statement.
            if (posloupnostPole.Length > 1)
            {
                blok.PridatRadek("begin");

                foreach (Rozhrani.IBlokKodu prvek in posloupnostPole)
                {
                    blok.VlozitBlokKodu(prvek);
                }

                blok.PridatRadek("end;");
            }
            else if (posloupnostPole.Length != 0)
                blok.VlozitBlokKodu(posloupnostPole[0]);
            else
                blok.PridatRadek(";");

            return blok;
        }

        public Rozhrani.IBlokKodu PrevedPrikaz(string prikaz)
        {
            BlokKodu blok = new BlokKodu();

            blok.PridatRadek(String.Format("{0};", prikaz));

            return blok;
        }

        public Rozhrani.IBlokKodu PrevedVicenasobneVetveni(string podminka, IEnumerable<string> hodnoty, IEnumerable<Rozhrani.IBlokKodu> bloky)
        {
            // Values pair with blocks by index, so a count mismatch throws before any text is
            // built.
            if (hodnoty.Count() != bloky.Count())
            {
                throw new ArgumentException("Počet hodnot neodpovídá počtu bloků příkazu vícenásobného větvení.");
            }

            BlokKodu blok = new BlokKodu();
            Rozhrani.IBlokKodu[] blokyPole = bloky.ToArray();
            string[] hodnotyPole = hodnoty.ToArray();

            blok.PridatRadek("case " + podminka + " of");

            if (blokyPole.Length >= 1)
            {

                for (int i = 0; i < blokyPole.Length; i++)
                {
                    // Each value label, such as "1:", precedes its block. No else branch is
                    // emitted, and zero pairs leave only "case x of" and "end;".
                    blok.PridatRadek(hodnotyPole[i] + ":");
                    blok.VlozitBlokKodu(blokyPole[i]);
                }
            }

            blok.PridatRadek("end;");

            return blok;
        }
    }
}
