using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// An undo and redo pair of actions with a description; serializing it also needs the
    /// delegates' targets to be serializable.
    /// </summary>
    [Serializable]
    class PrikazHistorie : IPrikazHistorie
    {
        private Action vratit;
        private Action opakovat;

        public PrikazHistorie(Action vratit, Action opakovat, string popis)
        {
            this.vratit = vratit;
            this.opakovat = opakovat;
            Popis = popis;
        }

        /// <summary>
        /// Each call runs the stored action directly; a null action throws NullReferenceException.
        /// </summary>
        public void Vratit() { vratit(); }

        public void Opakovat() { opakovat(); }

        public string Popis { get; private set; }

        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string Pozice = nameof(Pozice);
        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string Velikost = nameof(Velikost);
        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string Vyber = "Výběr";
        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string Text = nameof(Text);
        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string Pripojeni = "Připojení";
        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string ZruseniPripojeni = "Zrušení připojení";
        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string Pridani = "Přidání";
        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string Odebrani = "Odebrání";
        /// <summary>
        /// Určeno pro vývoj, není třeba lokalizovat
        /// </summary>
        public static readonly string Komentar = "Komentář";
    }
}
