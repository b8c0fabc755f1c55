/*
 * Lays out a one-armed branch: the decision block's output is turned to its right, the body
 * sequence hangs below and to the right of it, and both paths meet at a shared exit point below
 * the body. The constructor creates and parents both children, turns the output, builds connectors
 * and the boundary, then moves the sequence into place. The stored connectors route inserted
 * blocks to the start or end of the body. The converter receives the condition text and the
 * converted body as an incomplete branch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using static KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagramGUI;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Runtime.Serialization;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    [Serializable]
    /// <summary>
    /// Reprezentuje konstrukci neúplného větvení.
    /// </summary>
    class BlokNeuplneVetveni : Blok, IBlokNeuplneVetveni
    {
        BlokPosloupnosti posloupnost;//Posloupnost prikazu.
        PrimitivniBlok blokRozhodovani;
        ISpoj prvni;
        ISpoj posledni;

        /// <summary>
        /// Text obsažený v bloku rozhodování.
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
        /// Konstruuje novou instanci neúplného větvení.
        /// </summary>
        public BlokNeuplneVetveni()
        {
            blokRozhodovani = (PrimitivniBlok)(TovarnaStruktury.VytvorPrimitivniBlok(TovarnaSymboly.Vytvor(Norma.Symboly.Rozhodovani)));
            blokRozhodovani.RodicovskyBlok = this;

            posloupnost = (BlokPosloupnosti)(TovarnaStruktury.VytvorBlokPosloupnosti());
            posloupnost.RodicovskyBlok = this;

            konstrukce();
            konstrukceHranic();

            // Moves the sequence so its top-left corner sits one gap right of and below the
            // decision's bottom-right corner. For example, Right=120, Bottom=80, a sequence at
            // (0,0) and gap=10 give a shift of (130, 90).
            Posloupnost.ZmenitPozici(blokRozhodovani.Oblast.Right - Posloupnost.Oblast.Left + ManazerSpojovani.ImpMezera,
                blokRozhodovani.Oblast.Bottom - Posloupnost.Oblast.Top + ManazerSpojovani.ImpMezera);

        }
        /// <summary>
        /// Určí hranice bloku větvení.
        /// </summary>
        void konstrukceHranic()
        {
            posloupnost.Hranice = hraniceP();
            // The boundary is the decision's bottom-right corner, with direction up-and-left;
            // AktualizaceHranic recomputes it after changes.
            posloupnost.SmerHranice = Smer.NahoruDoleva;
        }

        /// <summary>
        /// Zajistí aktualizaci hranic podbloků.
        /// </summary>
        public override void AktualizaceHranic()
        {
            posloupnost.Hranice = hraniceP();
        }

        /// <summary>
        /// Určí hranice vnitřní struktury.
        /// </summary>
        /// <returns></returns>
        Point hraniceR()
        {
            return Hranice;
        }

        /// <summary>
        /// Vrací hranice posloupnosti.
        /// </summary>
        /// <returns></returns>
        Point hraniceP()
        {
            return new Point(blokRozhodovani.Oblast.Right, blokRozhodovani.Oblast.Bottom);
        }

        /// <summary>
        /// Vrací výchozí bod první spojnice.
        /// </summary>
        /// <returns></returns>
        Point zb1()
        {
            // Corner of the taken path: the X of the sequence's input at the height of the
            // decision's right-side output.
            return new Point(posloupnost.Vstup.X, blokRozhodovani.Vystup.Y);
        }
        /// <summary>
        /// Vrací počáteční bod druhé spojnice.
        /// </summary>
        /// <returns></returns>
        Point zb2()
        {
            // Corner of the return path: below the sequence's output, at the exit point's height.
            return new Point(posloupnost.Vystup.X, Vystup.Y);
        }

        Point zb3()//Koncovy bod spojky.
        {
            return posloupnost.Vystup;
           }

        Point zb6()
        {
            return blokRozhodovani.Vystup;
        }
        Point zb7()
        {
            return posloupnost.Vstup;
        }

        /// <summary>
        /// The first connector goes from the decision's output, across, and down into the body. The
        /// second comes from the body's output, down, and across to the shared exit, and it is
        /// marked with a direction.
        /// </summary>
        protected override void VytvorSpoje()
        {
            prvni = ManazerSpojovani.Spoj(new Point[] { zb6(), zb1(), zb7() });
            posledni = ManazerSpojovani.Spoj(new Point[] { zb3(), zb2(), Vystup });
            posledni.Smer = true;
            IRozhodovani r = (IRozhodovani)blokRozhodovani.Symbol;
            // This third connector, the skip path from the decision's bottom anchor straight down
            // to the exit, is flagged as artificial and is not stored, so no insertion targets it.
            ManazerSpojovani.Spoj(new Point[] { r.DolniUkotveni(), Vystup }).UmelySpoj=true;
        }

        Point vystup()
        {
            // The exit sits on the decision's input X, one gap below the body. For example, an
            // input X of 100, a body output Y of 300 and gap=10 give (100, 310).
            return new Point(Vstup.X, posloupnost.Vystup.Y + ManazerSpojovani.ImpMezera);
        }

        public override IBlokKodu Zpracuj(IPrevadeni prevodnik) 
        { 
            return prevodnik.PrevedNeuplneVetveni(((IRozhodovani)blokRozhodovani.Symbol).Text,posloupnost.Zpracuj(prevodnik)); 
        }

        public override IBlok NajdiBlokObsahujici(ISymbol symbol)
        {
            if (blokRozhodovani.Symbol == symbol) return this;
            else return posloupnost.NajdiBlokObsahujici(symbol);
        }

        public override IEnumerable<IBlok> MeBlokyVPoradiVlozeni
        {
            get { return new List<IBlok>() { blokRozhodovani, posloupnost }; }
        }
        /// <summary>
        /// Boundary moves handle the sequence first, the reverse of the insertion order above.
        /// </summary>
        public override IEnumerable<IBlok> MeBlokyVPoradiPresunuZaHranice
        {
            get { return new List<IBlok>() { posloupnost, blokRozhodovani }; }
        }

        /// <summary>
        /// Only the two stored connectors accept blocks: the first prepends to the body, the second
        /// appends, and any other connector does nothing.
        /// </summary>
        public override void VlozBlok(ISpoj spoj, IBlok blok)
        {
            if (spoj == prvni) posloupnost.VlozBlokNaZacatek(blok);
            else if (spoj == posledni) posloupnost.VlozBlokNaKonec(blok);
        }

        public override Point Vstup { get { return blokRozhodovani.Vstup; } }
        public override Point Vystup { get { return vystup(); } }
        void konstrukce()
        {
            // The output must face right before AktualizujSpoje runs, because zb1 and zb6 read the
            // decision's output point.
            blokRozhodovani.OtocVystupNa(Prizpusobeni.Pravy);
            AktualizujSpoje();
        }

        /// <summary>
        /// The keys must match those written in GetObjectData, and prvni and posledni are restored
        /// as stored, not rebuilt.
        /// </summary>
        protected BlokNeuplneVetveni(SerializationInfo info, StreamingContext context)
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
