/*
 * Implements a connector symbol that links two diagram symbols through grid points and can itself
 * take other connectors. Pripoj and Odpoj pass to the base class and then compare the state of
 * both ends, raising static events that all instances share. Other connectors attaching to this
 * one go through the explicit IPripojitelne members to the nested pripojitelne helper. That helper
 * forwards to the grid line that vytvorSlozenouCaru builds. Until that method has run, slozenaCara
 * is null and those calls fail.
 */
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
    [Serializable]
    class SpojniceGUI : SymbolGUIBezPlochy, IPripojitelne, IAktualizacni
    {
        /// <summary>
        /// Static, so one subscriber list serves every connector; the sender passed to handlers
        /// tells which instance raised it.
        /// </summary>
        private static SpojeniVytvorenoEventHandler spojeniVytvoreno;
        public static event SpojeniVytvorenoEventHandler SpojeniVytvoreno
        {
            add { spojeniVytvoreno += value; }
            remove { spojeniVytvoreno -= value; }
        }
        private static SpojeniZrusenoEventHandler spojeniZruseno;
        public static event SpojeniZrusenoEventHandler SpojeniZruseno
        {
            add { spojeniZruseno += value; }
            remove { spojeniZruseno -= value; }
        }
        private SlozenaCaraUkotvujiciPripojujici slozenaCara;

        public override Norma.Symboly Id
        {
            get
            {
                return Norma.Symboly.Spojnice;
            }
        }

        public SpojniceGUI()
        {
            this.pripojitelnyObjekt = new pripojitelne(this);
            this.Prizpusobovat = true;
            Smer = true;
        }

        public override IPrvekVyvojovehoDiagramu Prvek
        {
            get
            {
                // A connector has no underlying diagram element, so callers must handle null here.
                return null;
            }
        }

        public override NormaRozmer NormaRozmer
        {
            get { return Norma.Rozmer.Spojnice; }
        }
        public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
        {
            return navstevnik.Navstiv(this, param);
        }
        public override void Pripoj(IBodMrizky bodMrizky, ISymbol komponenta, Point bod)
        {
            // Attaching is only allowed once the connector belongs to a diagram.
            if (VyvojovyDiagram == null)
                throw new NullReferenceException("Vývojový diagram.");
            // When the target is another connector, this one attaches to that connector's second
            // symbol instead.
            SpojniceGUI spojnice = komponenta as SpojniceGUI;//pokud se prichazejici komponenta v parametru metody Pripojujici.Pripoj je spojnice
            if (spojnice != null)//tak se nepripojuje na ni, ale na prvek se kterym je propojena
            {
                if (spojnice.Prvni == null || spojnice.Druhy == null)//nemelo by nastat, protoze Pripojujici.Pripoj se zavola jen pokud spojnice.Prvni==,==spojnice.Druhy != null
                    throw new NullReferenceException("spojnice.Prvni nebo spojnice.Druhy");
                komponenta = spojnice.Druhy;
                OffSetSmeru = 1;
            }
            base.Pripoj(bodMrizky, komponenta, bod);
            // The event fires whenever both ends are set after the call, not only when the second
            // end first appears, so re-attaching a complete connector raises it again.
            if (spojeniExistuje())
                OnSpojeniVytvoreno(new SpojeniVytvorenoEventArgs(Prvni, Druhy));
        }

        public override void Odpoj(IBodMrizky bod)
        {
            // Ends and state are read before base.Odpoj changes them, so the event can report the
            // symbols that were linked. It fires only when the connection goes from complete to
            // incomplete.
            bool existovalo = spojeniExistuje();
            ISymbol prvni = Prvni, druhy = Druhy;
            OffSetSmeru = 0;
            base.Odpoj(bod);
            if (!spojeniExistuje() && existovalo)
                OnSpojeniZruseno(new SpojeniZrusenoEventArgs(prvni, druhy));
        }

        protected override void Aktualizuj()
        {
            // The line is updated first so that connectors attached to this one are then refreshed
            // against its new geometry.
            base.Aktualizuj();
            ((IPripojitelne)this).AktualizujPripojeni();
        }

        protected virtual void OnSpojeniVytvoreno(SpojeniVytvorenoEventArgs e)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot cause a null invocation.
            SpojeniVytvorenoEventHandler handler = spojeniVytvoreno;
            if (handler != null) handler(this, e);
        }

        protected virtual void OnSpojeniZruseno(SpojeniZrusenoEventArgs e)
        {
            SpojeniZrusenoEventHandler handler = spojeniZruseno;
            if (handler != null) handler(this, e);
        }

        private bool spojeniExistuje()
        {
            return Prvni != null && Druhy != null;
        }

        internal override SlozenaCaraUkotvujiciPripojujici vytvorSlozenouCaru()
        {
            // The plain line, the grid over it and their combination are built in this order, and
            // the grid is initialized only after the combined line wraps it. The result is also
            // kept in slozenaCara for the helper.
            SlozenaCara caraBezMrizky = new SlozenaCara();
            MrizkaBezPlochy mrizka = new MrizkaBezPlochy(caraBezMrizky);
            SlozenaCaraSMrizkou caraSMrizkou = new SlozenaCaraSMrizkou(caraBezMrizky, mrizka);
            mrizka.Inicializuj();
            slozenaCara = new SlozenaCaraUkotvujiciPripojujici (caraSMrizkou);
            return slozenaCara;
        }

        #region jen na připojení

        IEnumerable<IPripojujici> IPripojitelne.Pripojene
        {
            get { return pripojitelnyObjekt.Pripojene; }
        }

        void IPripojitelne.AktualizujPripojeni()
        {
            pripojitelnyObjekt.AktualizujPripojeni();
        }

        void IPripojitelne.Odpoj(IPripojujici p)
        {
            pripojitelnyObjekt.Odpoj(p);
        }

        void IPripojitelne.Pripoj(IPripojujici p, IBodMrizky pripojovanyBod, Point bod)
        {
            pripojitelnyObjekt.Pripoj(p, pripojovanyBod,  bod);
        }
        #endregion

        private SpojniceGUI.pripojitelne pripojitelnyObjekt;
        /// <summary>
        /// Forwards each connection call to the grid line of the owning connector. Saving and
        /// restoring context throw NotSupportedException.
        /// </summary>
        class pripojitelne : IPripojitelne
        {
            private SpojniceGUI s;
            public pripojitelne(SpojniceGUI s)
            {
                this.s = s;
            }
            public IEnumerable<IPripojujici> Pripojene
            {
                get { return s.slozenaCara.SlozenaCaraSMrizkou.Pripojene; }
            }

            public void AktualizujPripojeni()
            {
                s.slozenaCara.SlozenaCaraSMrizkou.AktualizujPripojeni();
            }

            public void Odpoj(IPripojujici p)
            {
                s.slozenaCara.SlozenaCaraSMrizkou.Odpoj(p);
            }

            public void Pripoj(IPripojujici p, IBodMrizky bodMrizky, Point bod)
            {
                s.slozenaCara.SlozenaCaraSMrizkou.Pripoj(p, bodMrizky, bod);
            }
            public IKontext SaveKontext()
            {
                throw new NotSupportedException();
            }

            public void SetKontext(IKontext kontext)
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// The empty body means the base mouse-up handling does not run for connectors.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
        }
    }
}
