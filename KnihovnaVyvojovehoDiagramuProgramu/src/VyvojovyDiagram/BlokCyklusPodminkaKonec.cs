/*
 * Lays out a loop whose condition is tested at the end: a body sequence sits above a decision
 * block, and a connector leads from the decision's left side back up into the sequence's input.
 * The constructor creates both child blocks, builds the connectors and boundary, then moves the
 * sequence above the decision. Each connector that is kept decides where an inserted block goes,
 * at the start or end of the sequence. The decision text and the converted body are handed to the
 * converter as an end-tested loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using static KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagramGUI;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Runtime.Serialization;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    [Serializable]
    /// <summary>
    /// Reprezentuje cyklus s podmínkou na konci.
    /// </summary>
    class BlokCyklusPodminkaKonec : Blok, IBlokCyklusPodminkaKonec
    {
        BlokPosloupnosti posloupnost;
        PrimitivniBlok blokRozhodovani;
        ISpoj prvni;
        ISpoj posledni;

        /// <summary>
        /// Text bloku větvení
        /// </summary>
        public string Text
        {
            get
            {
                return ((IRozhodovani)blokRozhodovani.Symbol).Text;
            }
            set
            {
                ((IRozhodovani)blokRozhodovani.Symbol).Text = value;
            }
        }

        /// <summary>
        /// Posloupnost bloků.
        /// </summary>
        public IBlokPosloupnost Posloupnost
        {
            get { return posloupnost; }
        }

        /// <summary>
        /// Konstruuje nový blok cyklu s podmínkou na konci.
        /// </summary>
        public BlokCyklusPodminkaKonec()
        {
            blokRozhodovani = (PrimitivniBlok)(TovarnaStruktury.VytvorPrimitivniBlok(TovarnaSymboly.Vytvor(Norma.Symboly.Rozhodovani)));
            posloupnost = (BlokPosloupnosti)(TovarnaStruktury.VytvorBlokPosloupnosti());
            
            Posloupnost.RodicovskyBlok = this;
            blokRozhodovani.RodicovskyBlok = this;

            AktualizujSpoje();
            konstrukceHranic();

            // The arguments are offsets that place the sequence's output on the decision's top X,
            // with its bottom one gap above the decision. For example, Horni.X=100, Top=200,
            // Vystup.X=40, Bottom=60 and gap=10 give a shift of (60, 130), which moves the bottom
            // to 190.
            Posloupnost.ZmenitPozici(blokRozhodovani.Horni.X-Posloupnost.Vystup.X,
                blokRozhodovani.Oblast.Top-Posloupnost.Oblast.Bottom-ManazerSpojovani.ImpMezera);
            AktualizujOblast();
        }

        /// <summary>
        /// Vytvoří hranice.
        /// </summary>
        void konstrukceHranic()
        {
            posloupnost.Hranice = hraniceP();
            // The boundary is the decision's top edge, with direction along positive Y, and
            // AktualizaceHranic recomputes it from the same point.
            posloupnost.SmerHranice = Smer.OsaYPlus;
        }

        /// <summary>
        /// Zajišťuje aktualizaci hranic.
        /// </summary>
        public override void AktualizaceHranic()
        {
            posloupnost.Hranice = hraniceP();
        }

        /// <summary>
        /// Vrací hranice vnitřní struktury.
        /// </summary>
        /// <returns></returns>
        Point hraniceR()
        {
            return new Point(0, posloupnost.Oblast.Bottom);
        }

        /// <summary>
        /// Vrací hranice posloupnosti.
        /// </summary>
        /// <returns></returns>
        Point hraniceP()
        {
            return new Point(0, blokRozhodovani.Oblast.Top);
        }

        /// <summary>
        /// Left margin of the loop-back path: one gap left of whichever child reaches further left,
        /// at the height of the decision's left anchor. For example, Left values of 50 and 80 with
        /// gap=10 give X=40.
        /// </summary>
        Point zb0()
        {
            int mezera = ManazerSpojovani.ImpMezera;
            return new Point(Math.Min(posloupnost.Oblast.Left, blokRozhodovani.Oblast.Left) - mezera, blokRozhodovani.Levy.Y);
        }
        Point zb1()
        {
            int mezera = ManazerSpojovani.ImpMezera;
            // Same X as zb0, one gap above the sequence's input, which is the corner where the
            // path turns toward the input.
            return new Point(zb0().X, posloupnost.Vstup.Y - mezera);
        }
        Point zb2()
        {
            return new Point(posloupnost.Vstup.X, zb1().Y);
        }
        Point zbR()
        {
            return blokRozhodovani.Levy;
        }
        Point zbP1()
        {
            return posloupnost.Vstup;
        }
        Point zbP2()
        {
            return posloupnost.Vystup;
        }
        Point zbR1()
        {
            return blokRozhodovani.Vstup;
        }

        /// <summary>
        /// The first connector runs decision left anchor, left margin, up, across to the input X,
        /// then down into the sequence. Its direction marker is placed on the segment ending at the
        /// last point, that is, the downward entry into the body.
        /// </summary>
        protected override void VytvorSpoje()
        {
            List<Point> body=new List<Point>();
            body.Add(zbR()); body.Add(zb0());body.Add(zb1());body.Add(zb2());body.Add(zbP1());
            prvni = ManazerSpojovani.Spoj(body);
            prvni.Smer = true;
            prvni.IndexSmeru = prvni.IndexPoslednihoBodu - 1;

            // The second connector is the straight path from the body's output into the decision's
            // input.
            posledni = ManazerSpojovani.Spoj(new Point[] { zbP2(), zbR1() });
        }

        Point vystup()
        {
            return blokRozhodovani.Vystup;
        }

        public override IBlokKodu Zpracuj(IPrevadeni prevodnik) 
        { 
            return prevodnik.PrevedCyklusPodminkaNaKonci(((IRozhodovani)blokRozhodovani.Symbol).Text, 
                posloupnost.Zpracuj(prevodnik)); 
        }

        public override IBlok NajdiBlokObsahujici(ISymbol symbol)
        {
            if (blokRozhodovani.Symbol == symbol) return this;
            else return posloupnost.NajdiBlokObsahujici(symbol);
        }

        public override IEnumerable<IBlok> MeBlokyVPoradiVlozeni
        {
            // The sequence is listed before the decision block.
            get { return new List<IBlok>() {posloupnost,blokRozhodovani}; }
        }
       /// <summary>
       /// Inserting on the loop-back connector prepends to the body, inserting on the
       /// body-to-decision connector appends to it, and any other connector is ignored.
       /// </summary>
       public override void VlozBlok(ISpoj spoj, IBlok blok)
        {
            if (spoj==prvni) posloupnost.VlozBlokNaZacatek(blok);
            else if(spoj==posledni) posloupnost.VlozBlokNaKonec(blok);
        }
       public override Point Vstup
       {
           get
           {
               // Lies one gap above the sequence's input, the same height as zb1, where the
               // loop-back path joins.
               return Point.Subtract(posloupnost.Vstup, new Size(0, ManazerSpojovani.ImpMezera));
           }
       }
       public override Point Vystup
       {
           get
           {
               return vystup();
           }
       }
        /// <summary>
        /// The keys must match those written in GetObjectData, so renaming one on either side
        /// breaks reading stored diagrams.
        /// </summary>
        protected BlokCyklusPodminkaKonec(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            posloupnost = (BlokPosloupnosti)info.GetValue("posloupnost", typeof(BlokPosloupnosti));
            blokRozhodovani = (PrimitivniBlok)info.GetValue("rozhodovani", typeof(PrimitivniBlok));
            prvni = (ISpoj)info.GetValue("prvni",typeof(ISpoj));
	        posledni = (ISpoj)info.GetValue("posledni",typeof(ISpoj));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("posloupnost", this.posloupnost);
	        info.AddValue("rozhodovani",this.blokRozhodovani);
	        info.AddValue("prvni",this.prvni);
	        info.AddValue("posledni",this.posledni);
        }
    }
}
