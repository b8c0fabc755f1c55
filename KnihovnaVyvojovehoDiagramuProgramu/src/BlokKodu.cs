/*
 * Builds indented source text from a tree of code blocks. Each block keeps an ordered list whose
 * entries are either single lines, stored with a trailing newline, or nested blocks. Kod walks
 * that list, prefixes each line with four spaces per indentation level and appends each nested
 * block's own Kod. A nested block's level is its parent's plus one: it is set when the block is
 * inserted and pushed down again whenever the parent's level changes.
 */
using System;
using System.Collections;
using System.Text;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Linq;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    class BlokKodu : IBlokKodu
    {
        /// <summary>
        /// Mixed list of string lines and IBlokKodu children, in output order.
        /// </summary>
        ArrayList list = new ArrayList();
        string oddelovac = new string(' ', 4);

        int odsazeni;

        #region IBlokKodu Members

        public int Odsazeni
        {
            get
            {
                return odsazeni;
            }
            set
            {
                odsazeni = value;

                // This recurses through the children's setters, so a whole subtree is re-indented;
                // for example, setting 1 gives children 2 and grandchildren 3.
                foreach (var item in list.OfType<IBlokKodu>())
                {
                    item.Odsazeni = value + 1;
                }
            }
        }

        public int PocetRadku
        {
            get 
            {
                // A nested block counts as one entry, however many lines it holds.
                return list.Count;
            }
        }

        public string this[int index]
        {
            get
            {
                // A nested block gives its whole code.
                return list[index] is IBlokKodu ? ((IBlokKodu)list[index]).Kod : (string)list[index];
            }
        }

        /// <summary>
        /// Přidá řádek.
        /// </summary>
        /// <param name="radek">Přidaný řádek.</param>
        public void PridatRadek(string radek)
        {
            list.Add((radek + Environment.NewLine));
        }           

        /// <summary>
        /// Vloží blok kódu <paramref name="blok"/>.
        /// </summary>
        /// <param name="blok">Vkládaný blok.</param>
        public void VlozitBlokKodu(IBlokKodu blok)
        {
            blok.Odsazeni = Odsazeni + 1;
            list.Add(blok);
        }

        /// <summary>
        /// Odebere středník na konci posledního řádku, i když leží ve vnořeném bloku.
        /// </summary>
        public void OdebratStrednikNaKonci()
        {
            // The list must not be empty, and its last entry must be a BlokKodu or a line
            // containing ';'; otherwise list indexing, the cast or Remove throws.
            object posledni = list[list.Count - 1];
            if (posledni is BlokKodu) ((BlokKodu)posledni).OdebratStrednikNaKonci();
            else list[list.Count - 1] = ((string)posledni).Remove(((string)posledni).LastIndexOf(';'), 1);
        }

        private string vytvoritKod()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] is String)
                {
                    string s = (string)list[i];
                    for (int j = 0; j < Odsazeni; j++)
                    {
                        sb.Append(oddelovac);
                    }
                    sb.Append(s);
                }
                else if (list[i] is IBlokKodu)
                    sb.Append(((IBlokKodu)list[i]).Kod);
            }

            return sb.ToString();
        }

        public string Kod
        {
            get
            {
                return vytvoritKod();
            }
        }

        #endregion
    }
}
