/*
 * Builds a full branching block: a decision block on top with a left and a right sequence below
 * it. Four connectors run from the decision's side points down into the sequences and from the
 * sequence exits to a shared exit. The constructor creates the children through the factories,
 * makes itself their parent, sets their boundaries and offsets the sequences below and beside the
 * decision. VytvorSpoje stores the connectors so VlozBlok can tell which branch end a new block is
 * dropped on. Zpracuj hands the condition text and both processed sequences to the converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization;

using static KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagramGUI;

using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    [Serializable]
    class BlokUplneVetveni : Blok,IBlokUplneVetveni
    {
        /// <summary>
        /// Its Symbol is cast to IRozhodovani to read and write the branch condition text.
        /// </summary>
        private PrimitivniBlok blokRozhodovani;
        private BlokPosloupnosti leva, prava;
        /// <summary>
        /// These are the connectors made by the latest VytvorSpoje. VlozBlok compares against them
        /// by reference, so only the current set matches.
        /// </summary>
        private ISpoj levyPrvni, pravyPrvni, levyPosledni, pravyPosledni;
        
        public string Text
        {
            get { return ((IRozhodovani)blokRozhodovani.Symbol).Text;}
            set { ((IRozhodovani)blokRozhodovani.Symbol).Text = value; }
        }

        public IBlokPosloupnost LevaPosloupnost
        {
            get { return leva; }
        }

        public IBlokPosloupnost PravaPosloupnost
        {
            get { return prava; }
        }

        /// <summary>
        /// The block is entered through the decision symbol's entry point.
        /// </summary>
        public override Point Vstup
        {
            get { return blokRozhodovani.Vstup; }
        }
        public override Point Vystup
        {
            get { return vystup(); }
        }

        //Konstruktory
        public BlokUplneVetveni()
        {
            blokRozhodovani = (PrimitivniBlok)TovarnaStruktury.VytvorPrimitivniBlok(TovarnaSymboly.Vytvor(Norma.Symboly.Rozhodovani));
            leva =(BlokPosloupnosti) TovarnaStruktury.VytvorBlokPosloupnosti();
            prava = (BlokPosloupnosti)TovarnaStruktury.VytvorBlokPosloupnosti();
            blokRozhodovani.RodicovskyBlok = this;
            LevaPosloupnost.RodicovskyBlok = this;
            PravaPosloupnost.RodicovskyBlok = this;
            konstrukce();

            konstrukceHranic();
            // Both arguments are edge differences. For example, with Levy.X 100, left Oblast.Right
            // 40 and ImpMezera 10, the horizontal argument is 50, which as a shift puts the right
            // edge at 90, one gap left of the decision.
            LevaPosloupnost.ZmenitPozici(blokRozhodovani.Levy.X - LevaPosloupnost.Oblast.Right - ManazerSpojovani.ImpMezera ,blokRozhodovani.Oblast.Bottom - LevaPosloupnost.Oblast.Top  + ManazerSpojovani.ImpMezera);
            PravaPosloupnost.ZmenitPozici(blokRozhodovani.Pravy.X - PravaPosloupnost.Oblast.Left  + ManazerSpojovani.ImpMezera, blokRozhodovani.Oblast.Bottom - PravaPosloupnost.Oblast.Top + ManazerSpojovani.ImpMezera);
            AktualizujOblast();
        }

        //Transformace
        //Hranice
        private void konstrukceHranic()
        {
            // The left sequence's boundary is the decision's bottom-left corner and the right
            // sequence's is its bottom-right. The directions set below are not touched again by
            // AktualizaceHranic.
            leva.Hranice = hraniceLeva();
            prava.Hranice = hranicePrava();
            leva.SmerHranice = Smer.NahoruDoprava;
            prava.SmerHranice = Smer.NahoruDoleva;
        }
        /// <summary>
        /// Recomputes only the boundary points from the decision's current area. The directions
        /// keep the values set in konstrukceHranic.
        /// </summary>
        public override void AktualizaceHranic()
        {
            //hranice
            prava.Hranice = hranicePrava();
            leva.Hranice = hraniceLeva();
        }

        
            private Point hraniceR()
            {
                return new Point(0, Math.Min(LevaPosloupnost.Oblast.Top, PravaPosloupnost.Oblast.Top));
            }
            private Point hraniceLeva()
            {
                return new Point(blokRozhodovani.Oblast.Left, blokRozhodovani.Oblast.Bottom);
            }
            private Point hranicePrava()
            {
                return new Point(blokRozhodovani.Oblast.Right, blokRozhodovani.Oblast.Bottom);
            }
            //Zaloha bodu pro spoje

            private Point zbRL()
            {
                return blokRozhodovani.Levy;
            }
            private Point zbPL1()
            {
                return LevaPosloupnost.Vstup;
            }
            private Point zbPR1()
            {
                return PravaPosloupnost.Vstup;
            }
            private Point zbPL2()
            {
                return LevaPosloupnost.Vystup;
            }
            private Point zbPR2()
            {
                return PravaPosloupnost.Vystup;
            }
            private Point zbRR()
            {
                return blokRozhodovani.Pravy;
            }
            /// <summary>
            /// The corner point above the left entry at the height of the decision's left point. It
            /// makes the left input connector an L: out sideways, then down into the sequence.
            /// </summary>
            private Point zb0()
            {
                return new Point(LevaPosloupnost.Vstup.X, zbRL().Y);
            }
            private Point zb1()
            {
                return new Point(PravaPosloupnost.Vstup.X, blokRozhodovani.Pravy.Y);
            }
            private Point zb2()
            {
                return new Point(PravaPosloupnost.Vystup.X, Vystup.Y);
            }
            /// <summary>
            /// The corner point below the left exit at the output height. The exit connector goes
            /// down, then across to the shared output.
            /// </summary>
            private Point zb3()
            {
                return new Point(LevaPosloupnost.Vystup.X, Vystup.Y);
            }


            protected override void VytvorSpoje()
            {
                // Each connector is built from a start point, a corner point and an end point. The
                // left and right exit connectors both end at the same output point.
                levyPrvni = ManazerSpojovani.Spoj(new Point[] { zbRL(), zb0(), zbPL1() });                
                pravyPrvni = ManazerSpojovani.Spoj(new Point[] { zbRR(), zb1(), zbPR1() });
                levyPosledni = ManazerSpojovani.Spoj(new Point[] { zbPL2(), zb3(), vystup() });
                pravyPosledni = ManazerSpojovani.Spoj(new Point[] { zbPR2(), zb2(), vystup() });
            }

                private Point vystup()
            {
                
                // Y grows downward, so Max picks the lower of the two exits. For example, exits at
                // 200 and 260 with ImpMezera 10 give an output at (Vstup.X, 270).
                return new Point((Vstup).X,Math.Max(LevaPosloupnost.Vystup.Y,PravaPosloupnost.Vystup.Y)+ManazerSpojovani.ImpMezera);
            }
            #region PrevodDoZdrojovehoKodu
            public override IBlokKodu Zpracuj(IPrevadeni prevodnik)
            {

                // C# evaluates the arguments left to right, so the left sequence is processed
                // before the right.
                return prevodnik.PrevedUplneVetveni(((IRozhodovani)blokRozhodovani.Symbol).Text, LevaPosloupnost.Zpracuj(prevodnik), PravaPosloupnost.Zpracuj(prevodnik));
            }
            #endregion


            #region admin
    public override IBlok NajdiBlokObsahujici(ISymbol symbol)
    {
        throw new NotImplementedException();
    }

    public override IEnumerable<IBlok> MeBlokyVPoradiVlozeni
    {
        // A new list is returned on each read, with the decision first, then the left and right
        // sequences.
        get { return new List<IBlok>() { blokRozhodovani, LevaPosloupnost, PravaPosloupnost };}
    }

    public override IEnumerable<IBlok> MeBlokyVPoradiPresunuZaHranice
    {
        get { return new List<IBlok>() { blokRozhodovani, LevaPosloupnost, PravaPosloupnost }; }
    }

    /// <summary>
    /// Connectors into a sequence insert at its start, and connectors out of a sequence insert at
    /// its end. Any other connector is ignored without error.
    /// </summary>
    public override void VlozBlok(ISpoj spoj, IBlok blok)
    {
        if (spoj == levyPrvni)
        {
            LevaPosloupnost.VlozBlokNaZacatek(blok);
        }
        else if (spoj == levyPosledni)
        {
            LevaPosloupnost.VlozBlokNaKonec(blok);
        }
        else if (spoj == pravyPrvni)
        {
            PravaPosloupnost.VlozBlokNaZacatek(blok);
        }
        else if (spoj == pravyPosledni)
        {
            PravaPosloupnost.VlozBlokNaKonec(blok);
        }        
    }    
    #endregion

        private void konstrukce()
        {
            AktualizujSpoje();
        }

        //Serializace
        protected BlokUplneVetveni(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {            
            // The keys must match those written in GetObjectData.
            leva = (BlokPosloupnosti)info.GetValue("levaP", typeof(BlokPosloupnosti));
            prava = (BlokPosloupnosti)info.GetValue("pravaP", typeof(BlokPosloupnosti));
            blokRozhodovani = (PrimitivniBlok)info.GetValue("rozhodovani", typeof(PrimitivniBlok));
            levyPrvni = (ISpoj)info.GetValue("l1", typeof(ISpoj));
            levyPosledni = (ISpoj)info.GetValue("l2", typeof(ISpoj)); ;
            pravyPrvni = (ISpoj)info.GetValue("p1", typeof(ISpoj));
            pravyPosledni = (ISpoj)info.GetValue("p2", typeof(ISpoj)); ;
        }
        override public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);            
            info.AddValue("levaP", leva);
            info.AddValue("pravaP", prava);
            info.AddValue("rozhodovani", blokRozhodovani);
            info.AddValue("l1", levyPrvni);
            info.AddValue("l2", levyPosledni);
            info.AddValue("p1", pravyPrvni);
            info.AddValue("p2", pravyPosledni);
        }
    }
}
