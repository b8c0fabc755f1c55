/*
 * Models a loop with a known repeat count as a preparation symbol followed by a sequence block
 * that forms the loop body. The constructor builds both children through the diagram's factories,
 * makes itself their parent, turns the preparation's output to the right and moves the body below
 * it. VytvorSpoje then draws three edges: the entry edge into the body, a back edge from the body
 * to the preparation's left side, and an artificial exit edge from the preparation's right output
 * down to the loop's exit. Blocks inserted on the entry or back edge go to the start or end of the
 * body.
 */
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    [Serializable]
    class BlokCyklusZnamyPocetOpakovani : Blok, IBlokCykluZnamyPocetOpakovani
    {
		BlokPosloupnosti posloupnost;
		PrimitivniBlok blokPripravy;
        /// <summary>
        /// prvni is the entry edge into the body and posledni is the back edge; VlozBlok compares
        /// against them by reference, so they are also serialized.
        /// </summary>
        ISpoj prvni, posledni;

        public string Text
        {
            get
            {
                return ((IPriprava)blokPripravy.Symbol).Text;
            }
            set
            {
                ((IPriprava)blokPripravy.Symbol).Text = value;
            }
        }

        public IBlokPosloupnost Posloupnost => posloupnost;

        public BlokCyklusZnamyPocetOpakovani() : base()
        {
            this.blokPripravy = (PrimitivniBlok)VyvojovyDiagramGUI.TovarnaStruktury.VytvorPrimitivniBlok(VyvojovyDiagramGUI.TovarnaSymboly.Vytvor(Norma.Symboly.Priprava));
			this.posloupnost = (BlokPosloupnosti)VyvojovyDiagramGUI.TovarnaStruktury.VytvorBlokPosloupnosti();

			this.Posloupnost.RodicovskyBlok = this;
			this.blokPripravy.RodicovskyBlok = this;

			this.konstrukce();
			this.konstrukceHranic();
			
			// Shifts the body so its input lies directly under the preparation's lower point and
			// its top sits ImpMezera below the preparation's bottom.
			this.Posloupnost.ZmenitPozici(this.blokPripravy.Dolni.X - this.Posloupnost.Vstup.X,
				this.blokPripravy.Oblast.Bottom - this.Posloupnost.Oblast.Top + ManazerSpojovani.ImpMezera);

			this.AktualizujOblast();
        }
		private void konstrukceHranic()
        {
			// The body's boundary is the line at the preparation's bottom, with X fixed at 0.
			this.posloupnost.Hranice = this.hraniceP();
			this.posloupnost.SmerHranice = Smer.OsaYMinus;
        }

		public override void AktualizaceHranic()
        {
			// Recomputed so the body's boundary follows the preparation block after it moves.
			this.posloupnost.Hranice = this.hraniceP();
		}

		private Point hranicePriprava()
        {
            return new Point(0, this.posloupnost.Oblast.Top);
        }

		private Point hraniceP()
        {
			return new Point(0, this.blokPripravy.Oblast.Bottom);
		}

		private Point vystup()
        {
            // The exit is on the entry's X, two ImpMezera below the body's output, while the back
            // edge turns only one ImpMezera below it, so the two horizontal runs lie on different
            // rows.
            return new Point(this.Vstup.X,
                this.posloupnost.Vystup.Y + 2 * ManazerSpojovani.ImpMezera);
        }

		private Point zbD()
        {
			return this.blokPripravy.Dolni;
		}

		private Point zbP1()
        {
			return this.posloupnost.Vstup;
		}

		private Point zbP2()
        {
			return this.posloupnost.Vystup;
		}

		private Point zbPr1()
        {
			return this.blokPripravy.Vstup;
		}
		private Point zbPr2()
        {
			return this.blokPripravy.Vystup;
		}

		private Point zb0()
        {
			int d = ManazerSpojovani.ImpMezera;
			return new Point(this.posloupnost.Vystup.X, this.posloupnost.Vystup.Y + d);
        }

		private Point zb1()
        {
			int d = ManazerSpojovani.ImpMezera;
			// One gap left of whichever child reaches further left, so the back edge passes
			// outside both.
			return new Point(Math.Min(this.posloupnost.Oblast.Left, this.blokPripravy.Oblast.Left) - d, this.zb0().Y);
        }

		private Point zb2()
        {
			return new Point(this.zb1().X, this.blokPripravy.Levy.Y);
        }

		private Point zb3()
        {
			return new Point(this.blokPripravy.Levy.X, this.zb2().Y);
        }

		private Point zb4()
        {
			return this.blokPripravy.Vstup;
        }

		private Point zb00()
        {
			int d = ManazerSpojovani.ImpMezera;
			// Mirrors zb1 on the right, at the height of the preparation's output, which was
			// turned to the right.
			return new Point(Math.Max(this.posloupnost.Oblast.Right, this.blokPripravy.Oblast.Right) + d, this.blokPripravy.Vystup.Y);
        }
		private Point zb01()
        {
			return new Point(this.zb00().X, this.Vystup.Y);
        }

		protected override void VytvorSpoje()
        {
			this.prvni = this.ManazerSpojovani.Spoj(new Point[] { this.zbD(), this.zbP1() });

			List<Point> body = new List<Point>();
			body.Add(this.zbP2());
			body.Add(this.zb0());
			body.Add(this.zb1());
			body.Add(this.zb2());
			body.Add(this.zb3());
            
			// The back edge runs down from the body, left past both children, up to the
			// preparation's left point and into it.
			this.posledni = this.ManazerSpojovani.Spoj(body);
            this.posledni.Smer = true;
            // The direction is placed at the last point, where the back edge enters the
            // preparation.
            this.posledni.IndexSmeru = this.posledni.IndexPoslednihoBodu;

            body.Clear();
            body.Add(this.zbPr2());
            body.Add(this.zb00());
            body.Add(this.zb01());
            body.Add(this.vystup());

            this.ManazerSpojovani.Spoj(body).UmelySpoj = true;
        }

		public override IBlokKodu Zpracuj(IPrevadeni prevodnik)
        {
			// The preparation text is the range of the loop, e.g. "1..10"; its two bounds are
			// passed with the converted body of the sequence.
			string[] meze = Text.Split(new[] { ".." }, StringSplitOptions.None);
			// A text without ".." splits into one element, so both bounds are that whole text; "5"
			// gives "5" and "5".
			return prevodnik.PrevedCyklusZnamyPocetOpakovani(meze.First(), meze.Last(), posloupnost.Zpracuj(prevodnik));
        }

        public override IBlok NajdiBlokObsahujici(ISymbol symbol)
        {
            // Only the preparation symbol belongs to this block itself; anything else is looked up
            // in the body.
            if (blokPripravy.Symbol == symbol) return this;
            else return posloupnost.NajdiBlokObsahujici(symbol);
        }

        public override IEnumerable<IBlok> MeBlokyVPoradiVlozeni
        {
            get
            {
                return new List<IBlok>() { posloupnost, blokPripravy };
            }
        }
		public override void VlozBlok(ISpoj spoj, IBlok blok)
        {
            // Any other edge, including the artificial exit edge, inserts nothing.
            if (spoj == this.prvni) this.posloupnost.VlozBlokNaZacatek(blok);
            else if (spoj == this.posledni) this.posloupnost.VlozBlokNaKonec(blok);
        }

		private void konstrukce()
        {
			this.blokPripravy.OtocVystupNa(Prizpusobeni.Pravy);
            this.AktualizujSpoje();
        }

		public override Point Vstup => this.blokPripravy.Vstup;
		public override Point Vystup => this.vystup();

		protected BlokCyklusZnamyPocetOpakovani(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// These keys must match the ones written in GetObjectData.
			this.posloupnost = (BlokPosloupnosti)info.GetValue("posloupnost", typeof(BlokPosloupnosti));
			this.blokPripravy = (PrimitivniBlok)info.GetValue("priprava", typeof(PrimitivniBlok));

			this.prvni = (ISpoj)info.GetValue("prvni", typeof(ISpoj));
			this.posledni = (ISpoj)info.GetValue("posledni", typeof(ISpoj));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("posloupnost", this.posloupnost);
			info.AddValue("priprava", this.blokPripravy);

			// The exit edge is not kept in a field, so only the entry and back edges are written.
			info.AddValue("prvni", this.prvni);
			info.AddValue("posledni", this.posledni);
		}
	}
}
