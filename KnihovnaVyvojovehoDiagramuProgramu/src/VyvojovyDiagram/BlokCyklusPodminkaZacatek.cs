/*
 * Lays out and wires a loop whose condition is tested before the body, with a decision block on
 * top and the body sequence below it. The constructor builds both children through the factories,
 * turns the decision's output to the right and shifts the body under the decision. VytvorSpoje
 * then draws three connectors through the zb helper points, and those points are recomputed from
 * the children's current positions. Inserting a block on the entry or loop-back connector grows
 * the body at its start or end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    using Rozhrani;
    using Symboly;

    /// <summary>
    /// Blok cyklu s testem podmínky na začátku
    /// </summary>
    [Serializable()] 
    internal class BlokCyklusPodminkaZacatek : Blok, IBlokCyklusPodminkaZacatek
    {
        /// <summary>
        /// Loop body; Zpracuj converts it as the body of the loop, and VlozBlok inserts into it.
        /// </summary>
        private BlokPosloupnosti posloupnost;
        /// <summary>
        /// Holds the condition symbol, whose Symbol is cast to IRozhodovani wherever the text is
        /// read or written.
        /// </summary>
        private PrimitivniBlok blokRozhodovani;

        /// <summary>
        /// Connector from the decision's lower point into the body; VlozBlok treats a block dropped
        /// here as the new first block of the body.
        /// </summary>
        private ISpoj prvni;
        /// <summary>
        /// Loop-back connector from the body output to the decision input; VlozBlok treats a block
        /// dropped here as the new last block of the body.
        /// </summary>
        private ISpoj posledni;
        #region IBlokCyklusPodminkaZacatek Members

        /// <summary>
        /// Text rozhodovacího bloku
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
        /// Posloupnost bloků
        /// </summary>
        public IBlokPosloupnost Posloupnost
        {
            get
            {
                return posloupnost;
            }
        }

        #endregion
        /// <summary>
        /// Vytvoří instanci BlokCyklusPodminkaZacatek
        /// </summary>
        public BlokCyklusPodminkaZacatek()
            : base()
        {
            // Both children must exist and have this block as parent before konstrukce and the
            // boundary setup read their positions.
            blokRozhodovani = (PrimitivniBlok)VyvojovyDiagramGUI.TovarnaStruktury.VytvorPrimitivniBlok(VyvojovyDiagramGUI.TovarnaSymboly.Vytvor(Norma.Symboly.Rozhodovani));
            posloupnost = (BlokPosloupnosti)VyvojovyDiagramGUI.TovarnaStruktury.VytvorBlokPosloupnosti();
            posloupnost.RodicovskyBlok = this;
            blokRozhodovani.RodicovskyBlok = this;
            konstrukce();
            konstrukceHranic();
            // Shifts the body so its output lines up horizontally with the decision's lower point
            // and its top sits one gap below the decision. For example, decision bottom 100, body
            // top 20 and gap 10 give a shift of 90 down, so the body top ends at 110.
            posloupnost.ZmenitPozici(blokRozhodovani.Dolni.X - Posloupnost.Vystup.X , blokRozhodovani.Oblast.Bottom - Posloupnost.Oblast.Top + ManazerSpojovani.ImpMezera);
            AktualizujOblast();
        }
        /// <summary>
        /// Gives the body a boundary at the decision's bottom edge, with direction OsaYMinus.
        /// </summary>
        private void konstrukceHranic()
        {
            posloupnost.Hranice = hraniceP();
            posloupnost.SmerHranice = Smer.OsaYMinus;
        }
        /// <summary>
        /// Aktualizuje konstrukci hranic bloku na základě aktuálního rozmístění bloků uvnitř bloku
        /// </summary>
        public override void AktualizaceHranic()
        {
            // Only the boundary point is refreshed; the direction set in konstrukceHranic is left
            // unchanged.
            posloupnost.Hranice = hraniceP();
        }
        private Point hraniceR()
        {
            return new Point(0, posloupnost.Oblast.Top);
        }
        private Point hraniceP()
        {
            return new Point(0, blokRozhodovani.Oblast.Bottom);
        }
        private Point vystup()
        {
            // The exit lies at the entry's X, two gaps below the body output. That leaves one gap
            // for the loop-back run at zb0 and the exit run one gap below it.
            return new Point(Vstup.X, posloupnost.Vystup.Y + 2 * ManazerSpojovani.ImpMezera);
        }
       
        private Point zbD()
        {
            return blokRozhodovani.Dolni;
        }
        private Point zbP1()
        {
            return posloupnost.Vstup;
        }
        private Point zbP2()
        {
            return posloupnost.Vystup;
        }
        private Point zbR1()
        {
            return blokRozhodovani.Vstup;
        }
         
        private Point zbR2()
        {
            return blokRozhodovani.Vystup;
        }
        /// <summary>
        /// zb0 to zb4 trace the loop-back route: one gap down from the body output, then left to
        /// one gap beyond the leftmost edge of body and decision. From there it goes up to one gap
        /// above the decision input and across to that input.
        /// </summary>
        private Point zb0()
        {
            int d = ManazerSpojovani.ImpMezera;
            return new Point(posloupnost.Vystup.X, posloupnost.Vystup.Y + d);
        }
        private Point zb1()
        {
            int d = ManazerSpojovani.ImpMezera;
            return new Point(Math.Min(posloupnost.Oblast.Left, blokRozhodovani.Oblast.Left) - d, zb0().Y);
        }
        private Point zb2()
        {
            int d = ManazerSpojovani.ImpMezera;
            return new Point(zb1().X, blokRozhodovani.Vstup.Y - d);
        }
        private Point zb3()
        {
            return new Point(blokRozhodovani.Vstup.X, zb2().Y);
        }
        private Point zb4()
        {
            return blokRozhodovani.Vstup;
        }
        private Point zb00()
        {
            int d = ManazerSpojovani.ImpMezera;
            // The exit route starts one gap right of both children, at the height of the decision
            // output, which konstrukce turned to the right.
            return new Point(Math.Max(posloupnost.Oblast.Right, blokRozhodovani.Oblast.Right) + d, blokRozhodovani.Vystup.Y);
        }
        private Point zb01()
        {
            // Same height as zb02, so the exit run passes one gap below the loop-back run at zb0
            // and zb1.
            return new Point(zb00().X, zb1().Y + ManazerSpojovani.ImpMezera);
        }
        private Point zb02()
        {
            return new Point(Vstup.X, posloupnost.Vystup.Y + 2*ManazerSpojovani.ImpMezera);
        }
        private Point zbV()
        {
            return Vystup;
        }

        /// <summary>
        /// Zajišťuje tvorbu spojů patřících k bloku
        /// </summary>
        protected override void VytvorSpoje()
        {
            prvni = ManazerSpojovani.Spoj(new Point[] { zbD(), zbP1() });
            List<Point> body = new List<Point>();
            body.Add(zbP2());
            body.Add(zb0());
            body.Add(zb1());
            body.Add(zb2());
            body.Add(zb3());
            body.Add(zb4());
            body.Add(zbR1());
            posledni = ManazerSpojovani.Spoj(body);
            posledni.Smer = true;
            // Places the direction marker two points before the last point index of the loop-back
            // connector.
            posledni.IndexSmeru = posledni.IndexPoslednihoBodu - 2;
            body.Clear();
            body.Add(zbR2());
            body.Add(zb00());
            body.Add(zb01());
            body.Add(zb02());
            body.Add(zbV());
            // Exit connector from the decision's right output around the body to Vystup. It is
            // flagged UmelySpoj and is not stored in a field, so VlozBlok does nothing for it.
            ManazerSpojovani.Spoj(body).UmelySpoj = true;
        }
       
        
        /// <summary>
        /// Převod cyklu do textové podoby programu
        /// </summary>
        /// <param name="prevodnik">Instance překladače, který sám určuje styl převodu do textové podoby</param>
        /// <returns>Blok kodu tohoto cyklu</returns>
        public override Rozhrani.IBlokKodu Zpracuj(IPrevadeni prevodnik)
        {
            // Converts the body first, then passes its code together with the condition text to
            // the converter.
            return prevodnik.PrevedCyklusPodminkaNaZacatku(((IRozhodovani)blokRozhodovani.Symbol).Text, posloupnost.Zpracuj(prevodnik));
        }

        public override IBlok NajdiBlokObsahujici(ISymbol symbol)
        {
            // The decision's symbol belongs to this block itself, and any other symbol is searched
            // for inside the body.
            if (blokRozhodovani.Symbol == symbol) return this;
            else return posloupnost.NajdiBlokObsahujici(symbol);
        }

        public override IEnumerable<IBlok> MeBlokyVPoradiVlozeni
        {
            get { return new List<IBlok>() { posloupnost, blokRozhodovani }; }
        }
        public override void VlozBlok(ISpoj spoj, IBlok blok)
        {
            // Compares by reference, so any connector other than the two stored ones inserts
            // nothing.
            if (spoj == prvni)
                posloupnost.VlozBlokNaZacatek(blok);
            else if (spoj == posledni)
                posloupnost.VlozBlokNaKonec(blok);
        }
		
		private void konstrukce()
        {
            // Turns the decision's output to the right side, where the exit route at zb00 starts.
            blokRozhodovani.OtocVystupNa(Prizpusobeni.Pravy);
            AktualizujSpoje();
        }

		/// <summary>
        /// Souřadnice vstupního bodu bloku
        /// </summary>
        public override Point Vstup
        {
            get
            {
                // The entry sits one gap above the decision input, the same point where the
                // loop-back route turns into that input (zb3).
                return Point.Subtract(blokRozhodovani.Vstup , new Size(0 , ManazerSpojovani.ImpMezera));
            }
        }
        /// <summary>
        /// Souřadnice výstupního bodu bloku
        /// </summary>
        public override Point Vystup
        {
            get
            {
                return vystup();
            }
        }

        #region ISerializable Members

        protected BlokCyklusPodminkaZacatek(SerializationInfo info , StreamingContext context) : base(info , context)
        {
           // These keys must match the ones written in GetObjectData.
           posloupnost = (BlokPosloupnosti) info.GetValue("posloupnost" , typeof(BlokPosloupnosti));
            blokRozhodovani = (PrimitivniBlok) info.GetValue("rozhodovani" , typeof(PrimitivniBlok));
            prvni = (ISpoj)info.GetValue("prvni" , typeof(ISpoj));
            posledni = (ISpoj)info.GetValue("posledni" , typeof(ISpoj));
        }

        public override void GetObjectData(SerializationInfo info , StreamingContext context)
        {
            // Base data is written first, matching the base constructor call in the deserializing
            // constructor.
            base.GetObjectData(info , context);
            info.AddValue("posloupnost" , posloupnost);
            info.AddValue("rozhodovani" , blokRozhodovani);
            info.AddValue("prvni" , prvni);
            info.AddValue("posledni" , posledni);
            
        }

        #endregion
    }
}
