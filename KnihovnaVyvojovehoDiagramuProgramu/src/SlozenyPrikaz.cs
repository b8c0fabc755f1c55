using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Metody potřebné pro vrácení a opětovné provedení skupiny změn v diagramu
    /// </summary>
    [Serializable()]
    internal class SlozenyPrikaz : IPrikazHistorie
    {
        List<IPrikazHistorie> prikazy = new List<IPrikazHistorie>();

        public void Pridat(IPrikazHistorie prikaz)
        {
            prikazy.Add(prikaz);
            // Each description gets a trailing comma that Popis trims, so an empty group has an
            // empty description.
            sb.Append(prikaz.Popis + ",");
        }

        private StringBuilder sb = new StringBuilder();
        public string Popis
        {
            get { return sb.ToString().TrimEnd(','); }
        }

        /// <summary>
        /// Provede zpětně posloupnost <see cref="IPrikazHistorie"/>.
        /// </summary>
        public void Vratit()
        {
            // Undo runs in reverse order so each step is undone against the state it produced.
            foreach (IPrikazHistorie ph in prikazy.Reverse<IPrikazHistorie>())
            {
                ph.Vratit();
            }
        }

        /// <summary>
        /// Provede posloupnost <see cref="IPrikazHistorie"/>
        /// </summary>
        public void Opakovat()
        {
            // Redo replays in the original order added.
            foreach (IPrikazHistorie ph in prikazy)
            {
                ph.Opakovat();
            }
        }

        /// <summary>
        /// Vrací počet <see cref="IPrikazHistorie"/> obsažených ve složeném příkazu
        /// </summary>
        public int PocetPrikazu
        {
            get { return prikazy.Count; }
        }
    }
}
