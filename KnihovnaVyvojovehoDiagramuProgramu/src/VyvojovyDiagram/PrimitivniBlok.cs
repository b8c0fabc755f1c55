/*
 * Wraps a single symbol as a flowchart block. The block's area is mirrored into the symbol, and
 * its entry and exit points are the midpoints of chosen sides of that area. Code generation turns
 * the symbol's text into one command. The constructor sets padding and the default top entry and
 * bottom exit before updating the area, and serialization stores the symbol and both side choices.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    /// <summary>
    /// Samostatně nepájitelný blok
    /// </summary>
    [Serializable]
    class PrimitivniBlok : Blok, IPrimitivniBlok
    {
        ISymbol symbol;

        /// <summary>
        /// Side used as the entry point; Vstup resolves it through bod on every read. It starts as
        /// Horni, and OtocVstupNa changes it.
        /// </summary>
        Prizpusobeni vstupniPrizpusobeni;

        Prizpusobeni vystupniPrizpusobeni;

        public PrimitivniBlok(ISymbol symbol)
        {
            this.symbol = symbol;
            Padding = 15;
            vstupniPrizpusobeni = Prizpusobeni.Horni;
            vystupniPrizpusobeni = Prizpusobeni.Dolni;
            AktualizujOblast();
        }

        /// <summary>
        /// Maps a side to the midpoint of that edge of Oblast; any value outside the four handled
        /// cases throws a plain Exception.
        /// </summary>
        Point bod(Prizpusobeni p)
        {
            switch (p)
            {
                case Prizpusobeni.Horni:
                    return Horni;
                case Prizpusobeni.Pravy:
                    return Pravy;
                case Prizpusobeni.Dolni:
                    return Dolni;
                case Prizpusobeni.Levy:
                    return Levy;
                default:
                    throw new Exception();
            }
        }
        public ISymbol Symbol { get { return symbol; } }

        public Point Levy
        {
            // Vertical midpoint by integer division: with Top 10 and Bottom 51, y = 10 + 41/2 =
            // 30, so odd heights round toward the top.
            get { return new Point(Oblast.Left, Oblast.Top + (Oblast.Bottom - Oblast.Top) / 2); }
        }

        public Point Pravy
        {
            get { return new Point(Oblast.Right, Oblast.Top + (Oblast.Bottom - Oblast.Top) / 2); }
        }

        public Point Horni
        {
            get { return new Point(Oblast.Left + (Oblast.Right - Oblast.Left) / 2, Oblast.Top); }
        }

        public Point Dolni
        {
            get { return new Point(Oblast.Left + (Oblast.Right - Oblast.Left) / 2, Oblast.Bottom); }
        }

        public override Rectangle Oblast
        {
            get
            {
                return base.Oblast;
            }
            set
            {
                // Pushes the same rectangle into the symbol so the symbol is drawn where the block
                // now sits.
                base.Oblast = value;
                symbol.Oblast = value;
            }
        }

        public void OtocVstupNa(Prizpusobeni p)
        {
            vstupniPrizpusobeni = p;
        }

        public void OtocVystupNa(Prizpusobeni p)
        {
            vystupniPrizpusobeni = p;
        }

        public override IEnumerable<ISymbol> SymbolyVBloku
        {
            get
            {
                // Always a one-element array holding this block's only symbol.
                return new ISymbol[] { symbol };
            }
        }

        public override IBlok NajdiBlokObsahujici(ISymbol symbol)
        {
            // Reference comparison; returning null lets the sequence search in BlokPosloupnosti
            // move on to the next block.
            if (this.symbol == symbol) return this;
            else return null;
        }

        public override IBlokKodu Zpracuj(IPrevadeni prevodnik)
        {
            // The cast requires the symbol to implement ITextove; any other symbol makes this
            // throw InvalidCastException.
            return prevodnik.PrevedPrikaz(( (ITextove)Symbol ).Text);
        }

        protected override Rectangle VypocitejOblast()
        {
            return symbol.Oblast;
        }

        private void aktualizaceHraniceSymbolu(Rectangle hranice)
        {
            symbol.Hranice = hranice;
        }

        public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            base.Kresli(grfx, pero, stetec);
            // Drawn after the base so it lies on top, always with a black pen and white fill
            // whatever pen and brush were passed.
            symbol.Kresli(grfx, Pens.Black, Brushes.White);
        }

        public override void Transform(Matrix m)
        {
            base.Transform(m);
            // Applies the same matrix to the symbol so the block and its symbol stay aligned.
            symbol.Transform(m);
        }

        public override Point Vystup
        {
            get
            {
                // Recomputed from the current area on each read, so moving or resizing the block
                // moves the exit point with it.
                return bod(vystupniPrizpusobeni);
            }
        }

        public override Point Vstup
        {
            get
            {
                return bod(vstupniPrizpusobeni);
            }
        }

        protected PrimitivniBlok(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            symbol = (ISymbol)info.GetValue("symbol", typeof(ISymbol));
            // The key names must match those written in GetObjectData, or deserialization fails to
            // find the values.
            vstupniPrizpusobeni = (Prizpusobeni)info.GetValue("prizpusobeniVstup", typeof(Prizpusobeni));
            vystupniPrizpusobeni = (Prizpusobeni)info.GetValue("prizpusobeniVystup", typeof(Prizpusobeni));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("symbol", symbol);
            info.AddValue("prizpusobeniVstup", vstupniPrizpusobeni);
            info.AddValue("prizpusobeniVystup", vystupniPrizpusobeni);
        }
    }
}
