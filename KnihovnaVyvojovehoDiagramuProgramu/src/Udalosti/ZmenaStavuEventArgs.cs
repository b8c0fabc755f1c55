/*
 * Carries event data for a change of interaction state: the new state, the previous state and a
 * message. All are fixed by the constructor and read-only to handlers.
 */
using System;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
    public class ZmenaStavuEventArgs : System.EventArgs
    {
        // fields
        private String zprava;
        private StavInterakce novyStav;
        private StavInterakce staryStav;

        // properties
        public String Zprava
        {
            get { return this.zprava; }
            private set { this.zprava = value; }
        }

        public StavInterakce NovyStav
        {
            get { return this.novyStav; }
            private set { this.novyStav = value; }
        }

        public StavInterakce StaryStav
        {
            get { return this.staryStav; }
            private set { this.staryStav = value; }
        }

        // constructors
        public ZmenaStavuEventArgs(StavInterakce novyStav, StavInterakce staryStav, string zprava)
        {
            // The constructor takes the new state before the old one, so swapping those two
            // arguments would invert the reported transition.
            this.Zprava = zprava;
            this.NovyStav = novyStav;
            this.StaryStav = staryStav;
        }
    }
}
