/*
 * Abstract base for flowchart symbols that gathers moving, resizing, hit testing, drawing,
 * transforming, context menus and mouse handling behind one type. The public ZmenitPozici and
 * ZmenitVelikost apply the change through the protected abstract hooks that derived symbols
 * implement, then refresh the anchoring of the symbol's grid (Mrizka). Handlers for position and
 * size changes sit in non-serialized fields, and the protected On methods let derived classes
 * raise them. The mouse handlers need VyvojovyDiagram to be assigned first.
 */
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace KnihovnaVyvojovehoDiagramuProgramu {
    [Serializable]
    internal abstract class SymbolGUI : ISymbol, IPosuvny, IMeniciVelikost, IKomponenta, IKresleny, IUrceniPolohy, ITransformacni, IManipulator, IAktualizacni {
        public abstract Norma.Symboly Id {
            get;
        }

        public abstract NormaRozmer NormaRozmer {
            get;
        }
        public abstract IPrvekVyvojovehoDiagramu Prvek {
            get;
        }

        public SymbolGUI() {
        }

        public virtual System.Drawing.Rectangle NormaPix {
            get => normaPix;
            set => normaPix = value;
        }

        protected abstract void zmenitVelikost(IBodMrizky bod, int dx, int dy);
        /// <summary>
        /// The base version returns Rectangle.Empty; derived symbols may override it to give the
        /// area a resize would produce.
        /// </summary>
        protected virtual System.Drawing.Rectangle OblastPoZvetseni(IBodMrizky bod, int dx, int dy) {
            return Rectangle.Empty;
        }
        /// <summary>
        /// The derived class applies the resize first, and only then is the grid anchoring
        /// refreshed, so anchoring sees the new size. Unlike ZmenitPozici, this refreshes Mrizka
        /// directly rather than through the virtual Aktualizuj, so an override of Aktualizuj does
        /// not run here.
        /// </summary>
        public void ZmenitVelikost(IBodMrizky bod, int dx, int dy) {
            if (!this.Hranice.IsEmpty) {
                Rectangle oblast = OblastPoZvetseni(bod, dx, dy);
                if (oblast.Left < Hranice.Left
                    || oblast.Right > Hranice.Right
                    || oblast.Top < Hranice.Top
                    || oblast.Bottom > Hranice.Bottom) {
                }
            }
            zmenitVelikost(bod, dx, dy);
            this.Mrizka.AktualizujUkotveni();
        }

        public abstract bool JeBodUvnitr(Point point);
        protected abstract void zmenitPozici(int dx, int dy);

        public abstract Point Pozice {
            get;
            set;
        }
        public abstract Rectangle Oblast {
            get;
            set;
        }
        /// <summary>
        /// The derived zmenitPozici moves the symbol, then the virtual Aktualizuj runs, which by
        /// default refreshes the grid anchoring.
        /// </summary>
        public void ZmenitPozici(int dx, int dy) {
            if (!this.Hranice.IsEmpty) {
                Rectangle oblast = this.Oblast;
                oblast.X += dx;
                oblast.Y += dy;
                if (oblast.Left < Hranice.Left
                   || oblast.Right > Hranice.Right
                   || oblast.Top < Hranice.Top
                   || oblast.Bottom > Hranice.Bottom) {
                }
            }
            zmenitPozici(dx, dy);
            this.Aktualizuj();
        }

        /// <summary>
        /// Handlers are left out of serialization, so after deserialization the field is null until
        /// something subscribes again. This is why the On methods check for null.
        /// </summary>
        [field: NonSerializedAttribute()]
        private ZmenaPoziceEventHandler zmenaPozice;
        public event ZmenaPoziceEventHandler ZmenaPozice {
            add {
                zmenaPozice += value;
            }
            remove {
                zmenaPozice -= value;
            }
        }
        [field: NonSerializedAttribute()]
        private ZmenaVelikostiEventHandler zmenaVelikosti;
        public event ZmenaVelikostiEventHandler ZmenaVelikosti {
            add {
                zmenaVelikosti += value;
            }
            remove {
                zmenaVelikosti -= value;
            }
        }

        /// <summary>
        /// Raises the event with this symbol as sender. With no subscribers, it does nothing.
        /// </summary>
        protected virtual void OnZmenaVelikosti(ZmenaVelikostiEventArgs e) {
            if (zmenaVelikosti != null) zmenaVelikosti(this, e);
        }
        protected virtual void OnZmenaPozice(ZmenaPoziceEventArgs e) {
            if (zmenaPozice != null) zmenaPozice(this, e);
        }

        public abstract object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param);
        public abstract IMrizka Mrizka {
            get;
        }
        public abstract bool JeBodNaObrysu(Point point);




        public abstract void Transform(Matrix m);


        /// <summary>
        /// Throws if no diagram is assigned; overrides that call the base get the same check.
        /// </summary>
        public virtual void OnMouseMove(MouseEventArgs e) {
            if (this.VyvojovyDiagram == null) throw new Exception();
        }

        public virtual void OnMouseUp(MouseEventArgs e) {
            if (this.VyvojovyDiagram == null) throw new Exception();
        }

        private IVyvojovyDiagram vyvojovyDiagram;
        public virtual IVyvojovyDiagram VyvojovyDiagram {
            get => vyvojovyDiagram;
            set => vyvojovyDiagram = value;
        }

        public virtual void OnMouseDown(MouseEventArgs e) {
            if (this.VyvojovyDiagram == null) throw new Exception();
        }

        protected virtual void Aktualizuj() {
            this.Mrizka.AktualizujUkotveni();
        }
        /// <summary>
        /// The explicit interface member forwards to the protected virtual method, so callers that
        /// only hold IAktualizacni still reach a derived override.
        /// </summary>
        void IAktualizacni.Aktualizuj() {
            Aktualizuj();
        }

        private System.Drawing.Rectangle normaPix;
        
        public abstract void NaplnMenu(ContextMenuStrip menu);
        public abstract GraphicsPath KopieKresby {
            get;
        }

        public abstract void Kresli(Graphics grfx, Pen pero, Brush stetec);


        /// <summary>
        /// When Hranice is Rectangle.Empty, the move and resize methods skip the comparison against
        /// these bounds.
        /// </summary>
        private Rectangle hranice;
        public Rectangle Hranice {
            get => hranice;
            set => hranice = value;
        }

        private IUmistovaciMrizka umistovaciMrizka;
        public IUmistovaciMrizka UmistovaciMrizka {
            get => umistovaciMrizka;
            set => umistovaciMrizka = value;
        }
    }
}
