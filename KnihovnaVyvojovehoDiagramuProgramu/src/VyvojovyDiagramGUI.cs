/*
 * Holds an editable flowchart made of two parts: a program block tree, created with Start and
 * Konec terminal blocks, and a separate list of comment blocks. On top of these it offers drawing,
 * hit-testing, rubber-band selection and structural edits such as adding, removing, copying,
 * moving and swapping blocks. Enumeration yields program-block symbols first and comment symbols
 * last, so every "last matching" search prefers comments. Edits go either through a block's parent
 * sequence or through the block that owns a connection, found by vlastnikSpoje, and most of them
 * raise EditaceDiagramu with the kind of edit. The selected symbols are reported through
 * ZmenaPoctuVybranych. The program block's area changes feed RozmerDiagramu and ZmenaVelikosti,
 * and that subscription is renewed after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.Serialization;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable]
    public partial class VyvojovyDiagramGUI : Prototype<IVyvojovyDiagram>, IVyvojovyDiagram, IKontejnerKomponent<ISymbol>, IEnumerable<ISymbol>, IBuilder, IKresleny, IPrototype<IVyvojovyDiagram>, ITransformacni
    {
        /// <summary>
        /// Marking the event backing fields NonSerialized keeps subscribers out of serialization.
        /// After deserialization every event therefore starts with no handlers.
        /// </summary>
        [field: NonSerialized]
        public event ZmenaPoctuVybranychEventHandler ZmenaPoctuVybranych;
        [field: NonSerialized]
        public event PridaniSymboluEventHandler PridaniSymbolu;
        [field: NonSerialized]
        public event VymazaniSymboluEventHandler VymazaniSymbolu;
        [field: NonSerialized]
        public event KomponentVybranEventHandler SymbolVybran;
        [field: NonSerialized]
        public event ZmenaVelikostiEventHandler ZmenaVelikosti;
        [field: NonSerialized]
        public event NahrazeniSymboluEventHandler NahrazeniSymbolu;
        [field: NonSerialized]
        public event EventHandler<EditaceDiagramuEventArgs> EditaceDiagramu;

        /// <summary>
        /// Scratch list reused by AktualizovatVyber to collect the symbols hit by the selection
        /// rectangle. It is cleared at the start of each update, so its contents mean something
        /// only during that call.
        /// </summary>
        private List<IKomponenta> pomList = new List<IKomponenta>();

        private string nazev;
        private Size rozmery;

        /// <summary>
        /// Selected symbols in the order they were added. This class changes the list only in
        /// PridejAktivni, OdeberAktivni and VymazAktivni, and each of them raises
        /// ZmenaPoctuVybranych. The list itself does not reject duplicates.
        /// </summary>
        private List<ISymbol> aktivniSymboly = new List<ISymbol>();
        /// <summary>
        /// Root of the block tree. It holds the non-comment symbols that enumeration, drawing and
        /// Kod work on.
        /// </summary>
        private VyvojovyDiagram.BlokProgramu blokProgramu;

        /// <summary>
        /// Comment blocks kept outside the program block tree. They are drawn after it, enumerated
        /// after its symbols, and hit-tested before it in VyberBlokNaPozici.
        /// </summary>
        private List<IPrimitivniBlok> komentare = new List<IPrimitivniBlok>();

        private ISymbol vybranySymbol;

        /// <summary>
        /// Factories shared by all instances and built once in the static constructor; the
        /// structure factory is given the symbol factory when it is created.
        /// </summary>
        private static VyvojovyDiagram.SymbolyDiagramuTovarna tovarnaSymboly;
        private static VyvojovyDiagram.StrukturyDiagramuTovarna tovarnaStruktury;

        public static float Dpi = 96.0f;

        /**
         * Vytvoří vývojový diagram programu s daným modulem převádění,
         * vytvoří rectangle pro výběr symbolů v diagramu a inicializuje
         * blok programu.
         * */
        public VyvojovyDiagramGUI(IPrevadeni prevadeciModul)
        {
            // ModulPrevadeni may be null here. Only the Kod getter checks it, and it throws at
            // that point.
            ModulPrevadeni = prevadeciModul;
            Vyber = new PohyblivyRectangleClass();
            AktivovanyVyber = true;
            // Builds the Start–Konec program block and subscribes to its area changes, so every
            // later resize of that block updates RozmerDiagramu.
            inicializaceBlokuProgramu();
        }

        public string Nazev { get => nazev; set => nazev = value; }

        public void Kresli(Graphics grfx, Pen pero, System.Drawing.Brush stetec)
        {
            // Symbols are drawn first and connections last, so lines lie on top of the symbols.
            // Connections always use Pens.Black and no brush, whatever pero and stetec are. They
            // are drawn for the program block and for each block in its BlokyVBloku.
            blokProgramu.Kresli(grfx, pero, stetec);
            foreach (var x in komentare)
                x.Kresli(grfx, pero, stetec);

            blokProgramu.ManazerSpojovani.Kresli(grfx, Pens.Black, null);
            foreach (var x in blokProgramu.BlokyVBloku)
                x.ManazerSpojovani.Kresli(grfx, Pens.Black, null);
        }

        /// <summary>
        /// Vlastnost 'RozmerDiagramu' vrací velikost diagramu.
        /// </summary>
        public Size RozmerDiagramu
        {
            get { return rozmery; }
            set
            {
                // The event carries the new size and its difference from the old one; for example,
                // going from 800×600 to 900×600 reports 100×0. It fires on every assignment,
                // including an unchanged size, which reports 0×0.
                var puvodni = RozmerDiagramu;
                rozmery = value;
                OnZmenaVelikosti(new ZmenaVelikostiEventArgs(RozmerDiagramu,
                    Size.Subtract(value, puvodni)));
            }
        }

        private void aktualizujVelikost(IBlok sender)
        {
            // The diagram size follows only the size of the block's area; the area's location is
            // ignored.
            RozmerDiagramu = sender.Oblast.Size;
        }

        private void zmenaBlokuProgramu(object sender, EventArgs e)
        {
            // The cast relies on the sender being a block. In this class the handler is subscribed
            // only to blokProgramu.
            aktualizujVelikost((IBlok)sender);
        }

        /// <summary>
        /// Vlastnost 'Pozice' vrací pozici diagramu.
        /// </summary>
        public Point Pozice
        {
            // The diagram's position is the program block's position, so setting it moves the
            // whole tree. It starts at (50,50).
            get { return blokProgramu.Pozice; }
            set { blokProgramu.Pozice = value; }
        }

        /// <summary>
        /// Symbol types whose primitive blocks VytvorKopii and both KopirujBlok overloads refuse to
        /// copy. The match uses the exact runtime type, so subclasses of these types are not
        /// rejected.
        /// </summary>
        private static Type[] nekopirovat;

        static VyvojovyDiagramGUI()
        {
            tovarnaSymboly = new VyvojovyDiagram.SymbolyDiagramuTovarna();
            tovarnaStruktury = new VyvojovyDiagram.StrukturyDiagramuTovarna(tovarnaSymboly);

            nekopirovat = new Type[] {
                typeof(Symboly.MezniZnackaGUI),
                typeof(Symboly.PripravaGUI),
                typeof(Symboly.SpojkaGUI),
                typeof(Symboly.AnotaceGUI) };
        }

        // ===================================================================== //

        /// <summary>
        /// Inicializuje bloky programu.
        /// </summary>
        private void inicializaceBlokuProgramu()
        {
            blokProgramu = vytvoritStrukturuProgramu();
            blokProgramu.VyvojovyDiagram = this;

            // Each area change of the program block becomes an assignment of RozmerDiagramu and so
            // raises a ZmenaVelikosti event.
            blokProgramu.OblastZmenena += new OblastZmenenaEventHandler(zmenaBlokuProgramu);

            // Position and boundary are set after the subscription, so any area change they cause
            // is already reported.
            blokProgramu.Pozice = new Point(50, 50);
            blokProgramu.Hranice = new Point(0, 0);
            blokProgramu.SmerHranice = Smer.NahoruDoleva;
        }

        private VyvojovyDiagram.BlokProgramu vytvoritStrukturuProgramu()
        {
            // Both terminals come from the factory as boundary-marker symbols. Each is wrapped in
            // its own primitive block, because the program block is built from blocks, not bare
            // symbols.
            var start = TovarnaSymboly.VytvorMezniZnacku();
            start.Text = "Start";
            var konec = TovarnaSymboly.VytvorMezniZnacku();
            konec.Text = "Konec";

            IPrimitivniBlok startBlok = TovarnaStruktury.VytvorPrimitivniBlok(start);
            IPrimitivniBlok konecBlok = TovarnaStruktury.VytvorPrimitivniBlok(konec);
            return new VyvojovyDiagram.BlokProgramu(startBlok, konecBlok);
        }

        private bool aktivovanyVyber;
        private PohyblivyRectangleClass vyber;
        private IPrevadeni prevadeciModul;

        public bool AktivovanyVyber { get => aktivovanyVyber; set => aktivovanyVyber= value; }

        /// <summary>
        /// Called while the selection rectangle is dragged. Once the rectangle is bigger than 5×5,
        /// every symbol intersecting it becomes active, and every active symbol that no longer
        /// intersects it is removed. Comment symbols take part too, because the enumeration
        /// includes them.
        /// </summary>
        public void AktualizovatVyber(Point location)
        {
            Vyber.Aktualizovat(location);

            // The update is skipped only when both width and height are at most 5. A 3×40 drag
            // therefore already updates the selection.
            if (Vyber.PohyblivyRectangle.Size.Width <= 5 && Vyber.PohyblivyRectangle.Height <= 5) return;

            // Removals happen during the scan and additions after it. Each single add or remove
            // raises its own ZmenaPoctuVybranych.
            pomList.Clear();
            foreach (var pom in this.OfType<ISymbol>())
            {
                if (pom.Oblast.IntersectsWith(Vyber.PohyblivyRectangle))
                    pomList.Add(pom);
                else if (JeAktivni(pom)) OdeberAktivni(pom);
            }

            foreach (var pom in pomList)
            {
                var symbol = (ISymbol)pom;
                // This check prevents duplicates, because PridejAktivni itself does not test for
                // them.
                if (!JeAktivni(symbol)) PridejAktivni(symbol);
            }
        }

        /// <summary>
        /// Always hides the selection rectangle. With vymazat false the active symbols are also
        /// cleared; with true the selection made by dragging is kept.
        /// </summary>
        public void UkoncitVyber(bool vymazat)
        {
            
            Vyber.Vymazat();
            if (!vymazat) VymazAktivni();
        }

        public IEnumerable<ISymbol> Aktivni { get { return aktivniSymboly; } }

        public void VymazAktivni()
        {
            // ZmenaPoctuVybranych is raised with 0 even when nothing was selected.
            aktivniSymboly.Clear();
            OnZmenaPoctuVybranych(new ZmenaPoctuVybranychEventArgs(0));
        }
        public bool JeAktivni(ISymbol komponenta) { return aktivniSymboly.Contains(komponenta); }

        public int PocetAktivnich { get { return aktivniSymboly.Count; } }

        /// <summary>
        /// Vlastnost 'Vyber' vrací rectangle, který se vykresluje při výběru symbolů.
        /// </summary>
        public PohyblivyRectangleClass Vyber { get => vyber; private set => vyber= value; }

        /// <summary>
        /// Assigning null clears the selected symbol without an event. Any non-null value raises
        /// SymbolVybran, even when it equals the current one.
        /// </summary>
        public ISymbol Vybrany {
            get { return vybranySymbol; }
            set { vybranySymbol = value;
                if (value != null)
                    OnSymbolVybran(new KomponentVybranEventArgs(value));
            }
        }

        /// <summary>
        /// Builds a new list on every call, with program-block symbols first and then comment
        /// symbols. Because the enumerator walks this copy, changes to the diagram during iteration
        /// do not disturb it.
        /// </summary>
        public IEnumerator<ISymbol> GetEnumerator()
        {
            List<ISymbol> posloupnost = new List<ISymbol>();
            posloupnost.AddRange(blokProgramu.SymbolyVBloku);
            posloupnost.AddRange(komentare.Select(x => x.Symbol));
            return posloupnost.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        // =======================================================

        public void PrenestDoPopredi(ISymbol s)
        {
        }

        /// <summary>
        /// Returns the last match in enumeration order, or null when nothing matches. Comment
        /// symbols therefore win over program symbols.
        /// </summary>
        public ISymbol Posledni(Func<ISymbol, bool> predikat)
        {
            return this.LastOrDefault(predikat);
        }

        /// <summary>
        /// With mrizka true, a symbol also matches when it is active and p lies inside its Mrizka,
        /// even if p is outside the symbol itself. Excluded symbols never match. With mrizka false
        /// the call falls back to the plain point test with the same exclusions.
        /// </summary>
        public ISymbol PosledniKdeJeBodUvnitr(Point p, bool mrizka, params ISymbol[] vynechane)
        {
            if (mrizka) return Posledni(x =>
            {
                if (vynechane.Contains(x)) return false;
                else if (x.JeBodUvnitr(p)) return true;
                else { if (mrizka) if (JeAktivni(x) && x.Mrizka.JeBodUvnitr(p)) return true; }
                return false;
            });
            else return PosledniKdeJeBodUvnitr(p, vynechane);
        }

        public ISymbol PosledniKdeJeBodUvnitr(Point p, Func<ISymbol, bool> predikat)
        {
            return PosledniKdeJeBodUvnitr(p, predikat, null);
        }

        public ISymbol PosledniKdeJeBodUvnitr(Point p, Func<ISymbol, bool> predikat, params ISymbol[] vynechane)
        {
            
            // Exclusions are checked only for a non-empty array. A null array and an empty one
            // both take the shorter path.
            if (vynechane != null && vynechane.Count() > 0) return Posledni(x =>
            {
                if (vynechane.Contains(x)) return false;
                return x.JeBodUvnitr(p) && predikat(x);
            });
                else return Posledni(x => x.JeBodUvnitr(p) && predikat(x));
        }

        public ISymbol PosledniKdeJeBodUvnitr(Point p)
        {
            return PosledniKdeJeBodUvnitr(p, x => true, null);
        }

        public ISymbol PosledniKdeJeBodUvnitr(Point p, params ISymbol[] vynechane)
        {
            return PosledniKdeJeBodUvnitr(p, x => true, vynechane);
        }

        public ISymbol PosledniKdeJeBodUvnitrObrysu(Point p)
        {
            return PosledniKdeJeBodUvnitrObrysu(p, null);
        }

        public ISymbol PosledniKdeJeBodUvnitrObrysu(Point p, params ISymbol[] vynechane)
        {
            // Each hit overwrites the result, so the last symbol whose outline contains p is
            // returned, in the same order Posledni uses. The result is null when no outline
            // contains p.
            ISymbol nalezeny = null;
            if (vynechane != null)
            foreach (var x in this)
            {
                if (vynechane.Contains(x)) continue;
            if (x.JeBodNaObrysu(p))
                    nalezeny = x;
            }
            else foreach (var x in this) if (x.JeBodNaObrysu(p)) nalezeny = x;
            return nalezeny;
        }

        /// <summary>
        /// For each of the four directions, keeps the nearest element lying strictly beyond one
        /// side of oblast and overlapping it on the other axis. Elements that only touch an edge do
        /// not count. For any one element the four conditions exclude each other, so an element is
        /// reported at most once. The result holds zero to four items.
        /// </summary>
        public static IEnumerable<T> NejblizsiOkolo<T>(IEnumerable<T> enumerace, Rectangle oblast) where T : class, IMeniciVelikost
        {
            List<T> vysledek = new List<T>();
            T synHora = null;
            T synDole = null;
            T synVlevo = null;
            T synVpravo = null;
            Rectangle synHoraOblast = Rectangle.Empty;
            Rectangle synDoleOblast = Rectangle.Empty;
            Rectangle synVlevoOblast = Rectangle.Empty;
            Rectangle synVpravoOblast = Rectangle.Empty;
            Rectangle prvek = oblast;
            Rectangle vztazenyObrys;
            foreach (var x in enumerace)
            {
                vztazenyObrys = x.Oblast;
                if (synVlevo == null)
                {
                    if (vztazenyObrys.Right < prvek.Left &&
                        vztazenyObrys.Bottom > prvek.Top &&
                        vztazenyObrys.Top < prvek.Bottom)
                    {
                        synVlevo = x;
                        synVlevoOblast = x.Oblast;
                    }
                }
                else
                {
                    // On the left, the greatest Right below oblast.Left wins; on a tie the first
                    // element found stays. For example, with oblast.Left 100 and two vertically
                    // overlapping candidates with Right 80 and 95, the one with 95 is kept.
                    if (vztazenyObrys.Right > synVlevoOblast.Right && vztazenyObrys.Right < prvek.Left &&
                        vztazenyObrys.Bottom > prvek.Top &&
                        vztazenyObrys.Top < prvek.Bottom)
                    {
                        synVlevo = x;
                        synVlevoOblast = x.Oblast;
                    }
                }

                // Above: the candidate must overlap horizontally and end above oblast.Top, and the
                // greatest Bottom wins.
                if (synHora == null)
                {
                    if (vztazenyObrys.Left < prvek.Right &&
                        vztazenyObrys.Right > prvek.Left &&
                        vztazenyObrys.Bottom < prvek.Top)
                    {
                        synHora = x;
                        synHoraOblast = x.Oblast;
                    }
                }
                else
                {
                    if (vztazenyObrys.Left < prvek.Right &&
                        vztazenyObrys.Right > prvek.Left &&
                        vztazenyObrys.Bottom < prvek.Top &&
                        vztazenyObrys.Bottom > synHoraOblast.Bottom)
                    {
                        synHora = x;
                        synHoraOblast = x.Oblast;
                    }
                }

                // Right: the candidate must overlap vertically and start beyond oblast.Right, and
                // the smallest Left wins.
                if (synVpravo == null)
                {
                    if (vztazenyObrys.Left > prvek.Right &&
                        vztazenyObrys.Bottom > prvek.Top &&
                        vztazenyObrys.Top < prvek.Bottom)
                    {
                        synVpravo = x;
                        synVpravoOblast = x.Oblast;
                    }
                }
                else
                {
                    if (vztazenyObrys.Left < synVpravoOblast.Left && vztazenyObrys.Left > prvek.Right &&
                        vztazenyObrys.Bottom > prvek.Top &&
                        vztazenyObrys.Top < prvek.Bottom)
                    {
                        synVpravo = x;
                        synVpravoOblast = x.Oblast;
                    }
                }

                // Below: the candidate must overlap horizontally and start under oblast.Bottom,
                // and the smallest Top wins.
                if (synDole == null)
                {
                    if (vztazenyObrys.Left < prvek.Right &&
                        vztazenyObrys.Right > prvek.Left &&
                        vztazenyObrys.Top > prvek.Bottom)
                    {
                        synDole = x;
                        synDoleOblast = x.Oblast;
                    }
                }
                else
                {
                    if (vztazenyObrys.Left < prvek.Right &&
                        vztazenyObrys.Right > prvek.Left &&
                        vztazenyObrys.Top > prvek.Bottom &&
                        vztazenyObrys.Top < synDoleOblast.Top)
                    {
                        synDole = x;
                        synDoleOblast = x.Oblast;
                    }
                }
            }
            // The order of these additions fixes the result order: up, right, down, left. Missing
            // directions are skipped, so an item's index does not tell its direction.
            if (synHora != null) vysledek.Add(synHora);
            if (synVpravo != null) vysledek.Add(synVpravo);
            if (synDole != null) vysledek.Add(synDole);
            if (synVlevo != null) vysledek.Add(synVlevo);

            return vysledek;
        }

        /// <summary>
        /// The same search around a point, but with no overlap condition on the other axis. An
        /// element up and to the left of bod can therefore be both the upper and the left
        /// neighbour, and then appears twice in the result.
        /// </summary>
        public static IEnumerable<T> NejblizsiOkolo<T>(IEnumerable<T> enumerace, Point bod) where T : class, IMeniciVelikost
        {
            List<T> vysledek = new List<T>();
            T synHora = null;
            T synDole = null;
            T synVlevo = null;
            T synVpravo = null;
            Rectangle synHoraOblast = Rectangle.Empty;
            Rectangle synDoleOblast = Rectangle.Empty;
            Rectangle synVlevoOblast = Rectangle.Empty;
            Rectangle synVpravoOblast = Rectangle.Empty;
            Rectangle vztazenyObrys;
            foreach (var x in enumerace)
            {
                vztazenyObrys = x.Oblast;
                if (synVlevo == null)
                {
                    if (vztazenyObrys.Right < bod.X)
                    {
                        synVlevo = x;
                        synVlevoOblast = x.Oblast;
                    }
                }
                else
                {
                    if (vztazenyObrys.Right > synVlevoOblast.Right && vztazenyObrys.Right < bod.X)
                    {
                        synVlevo = x;
                        synVlevoOblast = x.Oblast;
                    }
                }

                if (synHora == null)
                {
                    if (vztazenyObrys.Bottom < bod.Y)
                    {
                        synHora = x;
                        synHoraOblast = x.Oblast;
                    }
                }
                else
                {
                    if (vztazenyObrys.Bottom < bod.Y && vztazenyObrys.Bottom > synHoraOblast.Bottom)
                    {
                        synHora = x;
                        synHoraOblast = x.Oblast;
                    }
                }

                if (synVpravo == null)
                {
                    if (vztazenyObrys.Left > bod.X)
                    {
                        synVpravo = x;
                        synVpravoOblast = x.Oblast;
                    }
                }
                else
                {
                    if (vztazenyObrys.Left < synVpravoOblast.Left && vztazenyObrys.Left > bod.X)
                    {
                        synVpravo = x;
                        synVpravoOblast = x.Oblast;
                    }
                }

                if (synDole == null)
                {
                    if (vztazenyObrys.Top > bod.Y)
                    {
                        synDole = x;
                        synDoleOblast = x.Oblast;
                    }
                }
                else
                {
                    if (vztazenyObrys.Top > bod.Y && vztazenyObrys.Top < synDoleOblast.Top)
                    {
                        synDole = x;
                        synDoleOblast = x.Oblast;
                    }
                }
            }
            if (synHora != null) vysledek.Add(synHora);
            if (synVpravo != null) vysledek.Add(synVpravo);
            if (synDole != null) vysledek.Add(synDole);
            if (synVlevo != null) vysledek.Add(synVlevo);

            return vysledek;
        }

        /// <summary>
        /// Searches around the element's own area. The element itself never qualifies, because it
        /// cannot lie strictly beyond its own sides.
        /// </summary>
        public static IEnumerable<T> NejblizsiOkolo<T>(IEnumerable<T> enumerace, T stred) where T : class, IMeniciVelikost { return NejblizsiOkolo(enumerace, stred.Oblast); }

        /// <summary>
        /// Searches all diagram symbols, comments included.
        /// </summary>
        public IEnumerable<ISymbol> NejblizsiOkolo(ISymbol komponenta) { return NejblizsiOkolo(this, komponenta); }

        public IEnumerable<ISymbol> VsechnySplnujiciPodminku(Func<ISymbol, bool> predikat)
        {
            // The query is deferred. The predicate runs, and a new snapshot of the symbols is
            // taken, each time the result is enumerated.
            return this.Where(x => predikat(x));
        }

        public void PridejAktivni(ISymbol komponenta)
        {
            // Adds even a symbol that is already active; callers such as AktualizovatVyber check
            // JeAktivni first.
            aktivniSymboly.Add(komponenta);
            OnZmenaPoctuVybranych(new ZmenaPoctuVybranychEventArgs(PocetAktivnich));
        }

        public void OdeberAktivni(ISymbol komponenta)
        {
            // Removing a symbol that is not active changes nothing, but the event is still raised
            // with the unchanged count.
            aktivniSymboly.Remove(komponenta);
            OnZmenaPoctuVybranych(new ZmenaPoctuVybranychEventArgs(PocetAktivnich));
        }

        internal static VyvojovyDiagram.SymbolyDiagramuTovarna TovarnaSymboly { get { return tovarnaSymboly; } }

        internal static VyvojovyDiagram.StrukturyDiagramuTovarna TovarnaStruktury { get { return tovarnaStruktury; } }

        private void pridatMezCyklu(Point pozice)
        {
        }

        /// <summary>
        /// Searches the program block's connections first, then those of each block in BlokyVBloku,
        /// ignoring the artificial ones. Returns the first owner found and throws ArgumentException
        /// when no block owns the connection.
        /// </summary>
        private IBlok vlastnikSpoje(ISpoj spoj)
        {
            if (blokProgramu.ManazerSpojovani.SpojeBezUmelych.Contains(spoj)) return blokProgramu;
            else
            {
                foreach (var blok in blokProgramu.BlokyVBloku)
                {
                    if (blok.ManazerSpojovani.SpojeBezUmelych.Contains(spoj)) return blok;
                }
                throw new ArgumentException("Vlastník spoje nenalezen.", "spoj");
            }
        }

        public void OdstranBlok(IBlok blok)
        {
            // A comment block is removed through OdebratKomentar, which raises no EditaceDiagramu.
            if (blok is VyvojovyDiagram.PrimitivniBlok)
            {
                IPrimitivniBlok primitivni = (IPrimitivniBlok)blok;
                if (komentare.Contains(primitivni))
                {
                    OdebratKomentar((IAnotace)primitivni.Symbol);
                    return;
                }
            }
            // Any other block is removed from its parent sequence. A block without a parent, or
            // whose parent is not a BlokPosloupnosti, causes an ArgumentException.
            var root = vyberPosloupnosti(blok);
            if (root != null)
            {
                root.OdeberBlok(blok);
                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.OdebraniBloku));
            }
            else throw new ArgumentException("Nelze odebrat.", "blok");
        }

        /// <summary>
        /// Comments are tested first, and the last comment containing p wins. Only when no comment
        /// contains p is the search handed to the program block's NajdiPosledniBlok.
        /// </summary>
        public IBlok VyberBlokNaPozici(Point p)
        {
            IBlok nalezeny = null;
            foreach (IBlok komentar in komentare)
            {
                if (komentar.JeBodUvnitr(p)) nalezeny = komentar;
            }
            if (nalezeny != null) return nalezeny;
            else return blokProgramu.NajdiPosledniBlok(p);
        }

        /// <summary>
        /// Does not change the diagram here; it only raises VymazaniSymbolu for the symbol.
        /// </summary>
        public void Odebrat(ISymbol symbol)
        {
            OnVymazaniSymbolu(new VymazaniSymboluEventArgs(symbol));
        }

        public void Odebrat(IEnumerable<ISymbol> symboly)
        {
            // The symbols are copied to an array first, so handlers that change the source
            // collection cannot break the loop. One event is raised per symbol.
            var pole = symboly.ToArray();
            foreach (var symbol in pole)
                OnVymazaniSymbolu(new VymazaniSymboluEventArgs(symbol));
        }

        /// <summary>
        /// Looks only at the non-artificial connections of the block under p and keeps those that
        /// cross oblast. Of these it returns the one nearest to p; on equal distances the earlier
        /// one stays. The result is null when no block is under p or no connection crosses oblast.
        /// </summary>
        public ISpoj NajdiNejblizsiSpoj(Point p, Rectangle oblast)
        {
            ISpoj nejblizsi = null;
            IBlok blok = VyberBlokNaPozici(p);
            if (blok != null)
            {
                foreach (var x in blok.ManazerSpojovani.SpojeBezUmelych)
                {
                    if (x.Protina(oblast))
                    {
                        if (nejblizsi == null) nejblizsi = x;
                        else if (x.VzdalenostOdBodu(p) < nejblizsi.VzdalenostOdBodu(p)) nejblizsi = x;
                    }
                }
            }
            return nejblizsi;
        }

        /// <summary>
        /// Primitive blocks holding a symbol of a nekopirovat type are refused. Anything else must
        /// be a VyvojovyDiagram.Blok. The deep copy is returned without being inserted, and no
        /// event is raised.
        /// </summary>
        public IBlok VytvorKopii(IBlok blok)
        {
            if (blok is IPrimitivniBlok)
            {
                Type t = ((IPrimitivniBlok)blok).Symbol.GetType();
                if (nekopirovat.Contains(t)) throw new ArgumentException("Nelze kopírovat.", "blok");
            }
            return ((VyvojovyDiagram.Blok)blok).DeepCopy();
        }

        public void KopirujBlok(IBlok blok, ISpoj spoj)
        {
            if (blok is IPrimitivniBlok)
            {
                Type t = ((IPrimitivniBlok)blok).Symbol.GetType();
                if (nekopirovat.Contains(t)) throw new ArgumentException("Nelze kopírovat.", "blok");
            }
            // The source must sit in a sequence. The deep copy is inserted at the connection by
            // the block that owns it, and vlastnikSpoje throws if no block owns the connection.
            if (blok.RodicovskyBlok is VyvojovyDiagram.BlokPosloupnosti)
            {
                IBlok vlastnik = vlastnikSpoje(spoj);
                if (vlastnik != null)
                {
                    IBlok kopie = ((VyvojovyDiagram.Blok)blok).DeepCopy();
                    vlastnik.VlozBlok(spoj, kopie);

                    OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.JinaManipulaceBloku));
                }
            } else throw new ArgumentException("Nelze kopírovat.", "blok");
        }

        public void KopirujBlok(IBlok blok, IBlok cilovyBlok)
        {
            if (blok is IPrimitivniBlok)
            {
                Type t = ((IPrimitivniBlok)blok).Symbol.GetType();
                if (nekopirovat.Contains(t)) throw new ArgumentException("Nelze kopírovat.", "blok");
            }

            // The source's parent and the target must both be sequences. The copy is appended at
            // the end of the target, and the original stays where it is.
            if (blok.RodicovskyBlok is VyvojovyDiagram.BlokPosloupnosti && cilovyBlok is VyvojovyDiagram.BlokPosloupnosti)
            {
                IBlok kopie = ((VyvojovyDiagram.Blok)blok).DeepCopy();
                ((VyvojovyDiagram.BlokPosloupnosti)cilovyBlok).VlozBlokNaKonec(kopie);

                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.JinaManipulaceBloku));
            } else throw new ArgumentException("Nelze kopírovat.", "blok");
        }

        public void PresunBlok(IBlok blok, IBlok cilovyBlok)
        {
            // The moved block must currently sit in a sequence and the target must be one. The
            // block is appended at the end of the target.
            if (blok.RodicovskyBlok is VyvojovyDiagram.BlokPosloupnosti && cilovyBlok is VyvojovyDiagram.BlokPosloupnosti)
            {
                // A block cannot be moved into itself or into a sequence nested in it. Removal
                // happens before insertion, so the block is never in two sequences at once.
                if (blok == cilovyBlok || blok.BlokyVBloku.Contains(cilovyBlok)) throw new ArgumentException("Nelze přesunout.", "blok");
                var root = (VyvojovyDiagram.BlokPosloupnosti)(blok.RodicovskyBlok);
                var cil = (VyvojovyDiagram.BlokPosloupnosti)cilovyBlok;

                root.OdeberBlok(blok);
                cil.VlozBlokNaKonec(blok);

                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.PresunBloku));

            } else throw new ArgumentException("Nelze přesunout.", "blok");
        }

        public void PresunBlok(IBlok blok, ISpoj spoj)
        {
            // The connection's owner is found before the block is removed, so the lookup runs on
            // the tree as it stands. A block cannot be placed on a connection owned by itself or
            // by a block in its BlokyVBloku.
            IBlok vlastnik = vlastnikSpoje(spoj);
            if (vlastnik == null) throw new ArgumentException("Nelze najít vlastníka spoje.", "spoj");
            if (vlastnik == blok || blok.BlokyVBloku.Contains(vlastnik)) throw new ArgumentException("Nelze přesunout.", "blok");

            if (blok.RodicovskyBlok is VyvojovyDiagram.BlokPosloupnosti)
            {
                var root = (VyvojovyDiagram.BlokPosloupnosti)(blok.RodicovskyBlok);
                // Removal happens before insertion, so the block is never in two places at once.
                root.OdeberBlok(blok);
                vlastnik.VlozBlok(spoj, blok);

                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.PresunBloku));

            } else throw new ArgumentException("Nelze přesunout.", "blok");
        }

        public void VlozBlok(IBlok vlozit, IBlok cil)
        {
            if (!(vlozit is VyvojovyDiagram.Blok)) throw new ArgumentException("Vkládaný blok není správného typu.", "vlozit");
            // The block is appended only when cil is a sequence. For any other target nothing is
            // inserted, but EditaceDiagramu is still raised.
            if (cil is VyvojovyDiagram.BlokPosloupnosti)
            {
                var cilVeVetvi = (VyvojovyDiagram.BlokPosloupnosti)cil;
                cilVeVetvi.VlozBlokNaKonec(vlozit);
            }

            OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.JinaManipulaceBloku));

        }

        public void VlozBlok(IBlok vlozit, ISpoj cil)
        {
            if (!(vlozit is VyvojovyDiagram.Blok)) throw new ArgumentException("Vkládaný blok není správného typu.", "vlozit");
            // Inserted at the connection by the block that owns it; vlastnikSpoje throws if no
            // block owns the connection.
            IBlok vlastnik = vlastnikSpoje(cil);
            vlastnik.VlozBlok(cil, vlozit);

            OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.JinaManipulaceBloku));
        }

        /// <summary>
        /// Swaps two blocks that each sit in a sequence, which may be the same sequence or
        /// different ones. Either argument being null throws a plain Exception.
        /// </summary>
        public void VymenBloky(IBlok b1, IBlok b2)
        {
            if (b1 == null || b2 == null) throw new Exception();
            var root1 = b1.RodicovskyBlok as VyvojovyDiagram.BlokPosloupnosti;
            var root2 = b2.RodicovskyBlok as VyvojovyDiagram.BlokPosloupnosti;
            if (root1 != null && root2 != null){
                // Walks up from the parent of each block's sequence and refuses the swap if the
                // other block is found there. Otherwise a block would be moved into its own
                // subtree.
                IBlok pom = root2.RodicovskyBlok;
                while (pom != null)
                {
                    if (b1 == pom) throw new ArgumentException("Nelze vyměnit.");
                    pom = pom.RodicovskyBlok;
                }
                pom = root1.RodicovskyBlok;
                while (pom != null)
                {
                    if (b2 == pom) throw new ArgumentException("Nelze vyměnit.");
                    pom = pom.RodicovskyBlok;
                }
                // Both indices are read before any removal.
                int poradi1 = root1.IndexBloku(b1);
                int poradi2 = root2.IndexBloku(b2);
                root1.OdeberBlok(b1);
                root2.OdeberBlok(b2);

                // Inserting at the lower index first keeps the higher index valid. For example,
                // one sequence [a,b1,c,b2,d] becomes [a,c,d] after both removals; b2 goes in at 1
                // and b1 at 3, giving [a,b2,c,b1,d].
                if (poradi1 > poradi2)
                {
                    root2.VlozBlok(b1, poradi2);
                    root1.VlozBlok(b2, poradi1);
                }
                else
                {
                    root1.VlozBlok(b2, poradi1);
                    root2.VlozBlok(b1, poradi2);
                }

                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.VymenaBloku));
            } else throw new ArgumentException("Nelze vyměnit.");
        }

        public Rectangle Prostor(StrukturyDiagramu struktura, Point pozice)
        {
            // Only delegates to the factories' static Prostor. The result depends on the kind and
            // position given, not on this diagram's content.
            return VyvojovyDiagram.StrukturyDiagramuTovarna.Prostor(struktura, pozice);
        }

        public Rectangle Prostor(Norma.Symboly prvek, Point pozice)
        {
            return VyvojovyDiagram.SymbolyDiagramuTovarna.Prostor(prvek, pozice);
        }

        public IBlokKodu Kod
        {
            get
            {
                // Code is produced anew on every read, with no caching.
                if (ModulPrevadeni == null) throw new NullReferenceException("Modul převádění nemůže být null.");
                return blokProgramu.Zpracuj(ModulPrevadeni);
            }
        }

        // ===================================================================================================== //

        public IBlok Pridat(StrukturyDiagramu struktura, Point pozice)
        {
            // These two kinds are rejected here. Primitive blocks are created through the
            // Norma.Symboly overloads, which wrap a new symbol.
            if (struktura == StrukturyDiagramu.StrukturaProgramu)
                throw new ArgumentException("Nelze vytvořit.", "struktura");
            if (struktura == StrukturyDiagramu.PrimitivniBlok)
                throw new ArgumentException("Nelze vytvořit.", "struktura");

            // Only a sequence found under pozice accepts the new block, which is appended at its
            // end with its position set to pozice. When a comment or any other kind of block is
            // hit, the call throws.
            var root = vyberPosloupnosti(pozice);
            if (root != null)
            {
                IBlok vlozit = TovarnaStruktury.Vytvor(struktura);
                vlozit.Pozice = pozice;
                root.VlozBlokNaKonec(vlozit);
                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.PridaniBloku));
                return vlozit;
            }
            else
                throw new ArgumentException("Na dané pozice se nenachází žádný blok ke vložení.", "pozice");
        }

        public IPrimitivniBlok Pridat(Norma.Symboly prvek, Point pozice)
        {
            // Same rule as the structure overload: the symbol is created and wrapped only when a
            // sequence lies under pozice.
            IBlokPosloupnost root = vyberPosloupnosti(pozice);
            if (root != null)
            {
                ISymbol vlozit = TovarnaSymboly.Vytvor(prvek);
                var primitivni = TovarnaStruktury.VytvorPrimitivniBlok(vlozit);

                primitivni.Pozice = pozice;
                root.VlozBlokNaKonec(primitivni);

                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.PridaniBloku));
                return primitivni;
            }
            else
                throw new ArgumentException("Na dané pozice se nenachází žádný blok ke vložení.", "pozice");
        }
        
        public IPrimitivniBlok Pridat(Norma.Symboly prvek, ISpoj spoj)
        {
            // Unlike the point overloads, the new block's position is not set here. It is handed
            // to the connection's owner as created.
            IBlok vlastnik = vlastnikSpoje(spoj);
           if (vlastnik != null) {
                ISymbol vlozit = TovarnaSymboly.Vytvor(prvek);
                IPrimitivniBlok primitivni = TovarnaStruktury.VytvorPrimitivniBlok(vlozit);
               
                vlastnik.VlozBlok(spoj, primitivni);

                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.PridaniBloku));

               return primitivni;
            }
            else
                throw new ArgumentException("Vlastník spoje nebyl nalezen.", "spoj");
        }

        public IBlok Pridat(StrukturyDiagramu struktura, ISpoj spoj)
        {
            IBlok vlastnik = vlastnikSpoje(spoj);
           if (vlastnik != null) {
                // Unlike the other Pridat overloads, this one does not reject StrukturaProgramu or
                // PrimitivniBlok.
                IBlok vlozit = TovarnaStruktury.Vytvor(struktura);

                vlastnik.VlozBlok(spoj, vlozit);

                OnEditaceDiagramu(new EditaceDiagramuEventArgs(VyvojovyDiagram.DruhEditace.PridaniBloku));

                return vlozit;
            }
            else
                throw new ArgumentException("Vlastník spoje nebyl nalezen.", "spoj");
            
        }

        private VyvojovyDiagram.BlokPosloupnosti vyberPosloupnosti(Point pozice)
        {
            // Null when the block at pozice is not a sequence, including when a comment is hit
            // first.
            return VyberBlokNaPozici(pozice) as VyvojovyDiagram.BlokPosloupnosti;
        }

        private VyvojovyDiagram.BlokPosloupnosti vyberPosloupnosti(IBlok blok)
        {
            // Null when the block has no parent or its parent is not a sequence.
            return blok.RodicovskyBlok as VyvojovyDiagram.BlokPosloupnosti;
        }
        
        public IEnumerable<ISpoj> Spoje { get { return blokProgramu.Spoje; } }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Renews the size handler after deserialization, so area changes of the restored
            // program block keep updating RozmerDiagramu.
            blokProgramu.OblastZmenena += new OblastZmenenaEventHandler(zmenaBlokuProgramu);
        }

        public void Transform(System.Drawing.Drawing2D.Matrix m)
        {
            blokProgramu.Transform(m);
            // The size is refreshed from the program block after the transform. This raises
            // ZmenaVelikosti even when the size did not change.
            aktualizujVelikost(blokProgramu);
        }

        public IEnumerable<IBlok> BlokyVDiagramu { get { return blokProgramu.BlokyVBloku; } }

        public IPrevadeni ModulPrevadeni { get => prevadeciModul;
            set => prevadeciModul = value;
        }

        public IAnotace PridatKomentar(IBlok blok)
        {
            // The cast requires the factory to produce an AnotaceGUI; any other type would throw
            // InvalidCastException.
            IAnotace anotace = tovarnaSymboly.VytvorAnotaci();
            Symboly.AnotaceGUI anotaceGui = (Symboly.AnotaceGUI)anotace;
            // The comment's own size is read before the annotation is attached to the block,
            // because attaching stretches its leader from the block to the bracket; the comment
            // block is then laid out again with that size, starting at the attachment point and
            // centred on it, so its bracket stands level with the block, right of it.
            Size velikost = anotaceGui.Oblast.Size;
            anotaceGui.Pripoj(anotaceGui.PripojnyBodMrizky, new IBlok[] { blok });
            IPrimitivniBlok komentarBlok = tovarnaStruktury.VytvorPrimitivniBlok(anotace);
            // The comment block goes only into komentare, not into the program block tree, and the
            // annotation symbol is returned rather than the block.
            komentare.Add(komentarBlok);

            // For example, with Pocatek at (300,120) and a 100×40 comment, the block is placed at
            // (300,100), putting its vertical centre at y 120. For an odd height such as 41,
            // integer division takes 20 off.
            komentarBlok.Oblast = new Rectangle(new Point(anotaceGui.Pocatek.X, anotaceGui.Pocatek.Y - velikost.Height / 2),
                velikost);

            return anotace;
        }

        public void OdebratKomentar(IAnotace komentar)
        {
            // Finds the comment block by its symbol, detaches the annotation from what it was
            // attached to, then drops the block from komentare; no event is raised. An annotation
            // that is not a diagram comment causes an ArgumentException.
            if (komentare.Exists(x => x.Symbol == komentar))
            {
                Symboly.AnotaceGUI anotaceGui = (Symboly.AnotaceGUI)komentar;
                IPrimitivniBlok pom = komentare.Find(x => x.Symbol == komentar);
                anotaceGui.Odpoj(anotaceGui.PripojnyBodMrizky);
                komentare.Remove(pom);
            }
            else throw new ArgumentException("Nelze nalézt komentář.", "komentar");
        }

        /// <summary>
        /// Res looks up a spust overload by name through reflection and calls it with the three
        /// arguments. Every spust body here is empty, so only overrides in a derived class can do
        /// any work.
        /// </summary>
        private class Dispecer
        {
            public virtual void spust(Symboly.SpojniceGUI spojnice, ISymbol symbol) { }
            public virtual void spust(Point poziceMysi, Symboly.VypustkaGUI vypustka, Symboly.SpojniceGUI spojnice) { }
            public virtual void spust(Point poziceMysi, Symboly.AnotaceGUI anotace, ISymbol symbol) { }
            public void spust(Point poziceMysi, ISymbol symbol1, ISymbol symbol2) { }

            public void Res(Point poziceMysi, ISymbol prvni, ISymbol druhy)
            {
                try
                {
                    // Any exception, whether from the overload lookup or from the called method,
                    // is caught and ignored.
                    typeof(Dispecer).InvokeMember("spust",
                        System.Reflection.BindingFlags.InvokeMethod, null, this, new object[] { poziceMysi, prvni, druhy }
                        );
                } catch { }
            }
        }
    }
}
