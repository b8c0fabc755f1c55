/*
 * Abstract base for a flowchart block that owns its rectangle, a handle grid, a connection manager
 * and the child blocks that subclasses expose through MeBlokyVPoradiVlozeni. Mouse handling runs
 * as down, move, up: OnMouseDown records the start and picks resize (a grid handle) or move,
 * OnMouseMove updates the preview rectangle naznacenaOblast and the summed offsets dx and dy, and
 * OnMouseUp applies them and asks the parent to resolve collisions. Area changes travel upward,
 * because AktualizujOblast rebuilds connections, recomputes the bounding area from children and
 * connections, then repeats on the parent. A boundary point Hranice with direction SmerHranice
 * limits where the block may lie; KontrolaHranic tests it and VratZaHranici pushes the block back
 * inside.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
  /// <summary>
  /// Představuje blok jednoho vývojového diagramu programu.
  /// </summary>
  [Serializable]
  abstract class Blok :
    Prototype<IBlok>,
    ISerializable,
    IBlok,
    IKomponenta,
    IKresleny,
    IUrceniPolohy,
    ITransformacni,
    IManipulacni,
    IMeniciVelikost,
    IPosuvny,
    IManipulator
  {
    #region Udalosti

    /// Událost je aktivována, když se změní oblast, kterou zabíra komponenta.
    [NonSerialized]private OblastZmenenaEventHandler oblastZmenenaHandler;

    #endregion

    #region Polozky

    private IBlok rodicovskyBlok;
    private IVyvojovyDiagram vyvojovyDiagram;
    private Rectangle oblast;
    /// <summary>
    /// Handle grid, created in the constructor through vytvorMrizku; when present it also takes
    /// part in hit testing and decides between resize and move.
    /// </summary>
    private MrizkaBloku m;
    /// <summary>
    /// Preview rectangle shown while dragging or resizing; it starts as Oblast on mouse down and is
    /// reset to Rectangle.Empty on mouse up.
    /// </summary>
    private Rectangle naznacenaOblast;
    /// <summary>
    /// Mouse position at the previous move event, so a plain move offsets the preview by the step
    /// since then.
    /// </summary>
    private Point ulozenaPoziceUpravena;
    /// <summary>
    /// Mouse position at mouse down; resize offsets are measured from this fixed point.
    /// </summary>
    private Point ulozenaPozice;
    private Point ulozenaAktualniPoziceMysi;
    /// <summary>
    /// True between a mouse down inside the block and the following mouse up.
    /// </summary>
    private bool menitPozici;
    /// <summary>
    /// Connection nearest the preview while Ctrl is held; on mouse up the block is copied onto it.
    /// </summary>
    private ISpoj spojDragOver;
    /// <summary>
    /// Parent connections that have this block at either end, gathered on mouse down and dropped on
    /// mouse up.
    /// </summary>
    private ISpoj[] spoje;
    /// <summary>
    /// Total drag offset since mouse down, applied to the real area only on mouse up.
    /// </summary>
    private int dx;
    private int dy;
    /// <summary>
    /// Corner or line that limits the block, read according to smerHranice.
    /// </summary>
    private Point hranice;
    private Smer smerHranice;
    private int padding;
    private IUmistovaciMrizka umistovaciMrizka;

    #endregion

    #region Public metody
    /// <summary>
    /// Zpracuje blok.
    /// </summary>
    /// <param name="prevodnik">Objekt, starající se o převod bloku na kód.</param>
    public abstract IBlokKodu Zpracuj(IPrevadeni prevodnik);

    /// <summary>
    /// Najde blok obsahující daný symbol.
    /// </summary>
    /// <param name="symbol">Symbol, jehož blok se má najít.</param>
    /// <returns>Nalezený blok.</returns>
    public abstract IBlok NajdiBlokObsahujici(ISymbol symbol);
    #endregion

    #region vlastnosti
    /// <summary>
    /// Umístění vstupu bloku.
    /// </summary>
    public abstract Point Vstup { get; }

    /// <summary>
    /// Umístění výstupu bloku.
    /// </summary>
    public abstract Point Vystup { get; }

    #endregion

    #region interface IKomponenta

    /// Událost je aktivována, když se změní oblast, kterou zabíra komponenta.
    public event OblastZmenenaEventHandler OblastZmenena
    {
      // Lock-free subscribe: read the current delegate, build the combined one, and swap it in
      // only if no other thread changed the field in between, otherwise retry.
      add {
        OblastZmenenaEventHandler h, d;
        do {
          h = oblastZmenenaHandler;
          d = (OblastZmenenaEventHandler)Delegate.Combine(h, value);
        } while(h != System.Threading.Interlocked.CompareExchange(ref oblastZmenenaHandler, d, h));
      }
      // Same compare-and-swap loop as add, with Delegate.Remove.
      remove {
        OblastZmenenaEventHandler h, d;
        do {
          h = oblastZmenenaHandler;
          d = (OblastZmenenaEventHandler)Delegate.Remove(h, value);
        } while(h != System.Threading.Interlocked.CompareExchange(ref oblastZmenenaHandler, d, h));
      }
    }

    /// <summary>
    /// Získá a nastaví vývojový diagram, do kterého komponenta bezprostředně náleží.
    /// </summary>
    public IVyvojovyDiagram VyvojovyDiagram {
      get {
        return vyvojovyDiagram;
      }
      // Each child's setter runs this same code, so the diagram reaches every descendant, not just
      // direct children.
      set {
        vyvojovyDiagram = value;
        foreach(Blok blok in MeBlokyVPoradiVlozeni) {
          blok.VyvojovyDiagram = value;
        }
      }
    }

    /// Porovná oblasti dvou bloků podle Y souřadnice.
    private int srovnaniOblasti(IBlok prvni, IBlok druhy)
    {
      // Orders two blocks by the top edge of their areas; for example Y 10 against Y 40 gives -1.
      if(prvni.Oblast.Y<druhy.Oblast.Y)
        return -1;
      
      if(prvni.Oblast.Y>druhy.Oblast.Y)
        return 1;

      return 0;
    }

    /// Odstraní kolizi potomků.
    public virtual void ResKolize(List<IBlok> zasilatele) {
      // Children are copied to a list first, because pushing one child back moves it and changes
      // areas while the loop runs.
      List<IBlok> bloky = MeBlokyVPoradiPresunuZaHranice.ToList();
      // Boundaries are refreshed before each child is pushed back, since moving one child changes
      // the limits that apply to the next.
      AktualizaceHranic();

      for(int i =0 ;i <bloky.Count;++i){
        Blok blok = (Blok)bloky[i];
        blok.VratZaHranici();
        AktualizaceHranic();
      }

      // With children settled, this block's own area is rebuilt, and then the parent repeats the
      // process with this block added to the list of senders.
      AktualizujOblast();
      if( RodicovskyBlok != null ) {
        zasilatele.Add( this );
        ((Blok)RodicovskyBlok).ResKolize( zasilatele );
      }
    }

    /// <summary>
    /// Set to 10 by the default constructor.
    /// </summary>
    public int Padding {
      get => padding;
      set => padding = value;
    }

    /// <summary>
    /// Holds the connections between this block's children; their areas are part of
    /// VypocitejOblast.
    /// </summary>
    ManazerSpojovani manazerSpojovani = new ManazerSpojovani();

    /// Komparátor oblastí.
    IComparer<Rectangle> rc = Comparer<Rectangle>.Default;

    /// <summary>
    /// Keeps the fixed corner (Pocatek) and the moving corner of a resize and builds the preview
    /// rectangle from them.
    /// </summary>
    PohyblivyRectangleClass naznac = new PohyblivyRectangleClass();
    /// <summary>
    /// The grid comes from the virtual vytvorMrizku, so a subclass can supply its own; that
    /// override runs before the subclass constructor body.
    /// </summary>
    public Blok() {
      Padding = 10;
      m= vytvorMrizku();
    }
    public virtual void VlozBlok(ISpoj spoj,IBlok blok) { }

    public ManazerSpojovani ManazerSpojovani {
      get {
        return manazerSpojovani;
      }
    }
    /// <summary>
    /// Získá a nastaví blok, ve kterém komponenta bezprostředně leží.
    /// </summary>
    public virtual IBlok RodicovskyBlok {
      get {
        return rodicovskyBlok;
      }
      set {
        this.rodicovskyBlok = value;
              }
    }

    /// <summary>
    /// Searches depth-first; a later child that finds a block overrides an earlier one, so the
    /// result is the deepest block in the last matching branch. Only when no child matches does
    /// this block return itself, and only if the point is inside it; otherwise null.
    /// </summary>
    public IBlok NajdiPosledniBlok(Point pozice) {
      IBlok blok = null;
      IBlok docasnyBlok = null;
      foreach( IBlok bl in MeBlokyVPoradiVlozeni ) {
        docasnyBlok = bl.NajdiPosledniBlok( pozice );
        if( docasnyBlok != null ) blok = docasnyBlok;
      }
      if( blok == null )
        if( JeBodUvnitr( pozice ) ) return this;
      return blok;
    }
    /// <summary>
    /// Vlastnost získá všechny symboly uložené v daném bloku.
    /// </summary>
    public virtual IEnumerable<ISymbol> SymbolyVBloku
    {
      // The base version only gathers children's symbols; blocks that hold symbols directly supply
      // them through an override.
      get {
        List<ISymbol> symboly = new List<ISymbol>();

        foreach(IBlok blok in MeBlokyVPoradiVlozeni)
        {
          symboly.AddRange(blok.SymbolyVBloku);
        }

        return symboly;
      }
    }

    /// <summary>
    /// Vlastnost získá všechny bloky uložené v daném bloku.
    /// </summary>
    public IEnumerable<IBlok> BlokyVBloku
    {
      // Flattens the tree in pre-order: each child, then all of its descendants; for child A
      // containing B, followed by child C, the result is A, B, C.
      get
      {
        List<IBlok> bloky = new List<IBlok>();

        foreach(IBlok blok in MeBlokyVPoradiVlozeni)
        {
          bloky.Add(blok);
          bloky.AddRange(blok.BlokyVBloku);
        }

        return bloky;
      }
    }

    /// <summary>
    /// Vlastnost získá sekvenci potomků, což jsou bloky nejnižší úrovně, uložené ve vývojovém diagramu uvedeném parametrem.
    /// </summary>
    public virtual IEnumerable<IBlok> MeBlokyVPoradiVlozeni {
      // No children in the base class; an empty sequence makes the block a leaf for every
      // recursive walk here.
      get{ return new IBlok[0];}
    }

    /// <summary>
    /// Pokud nějaké položky potomků utekly hranice bloku, je vráceno. 
    /// </summary>
    public virtual IEnumerable<IBlok> MeBlokyVPoradiPresunuZaHranice {
      // By default the overflow order is the insertion order; ResKolize pushes children back in
      // this order.
      get{ return MeBlokyVPoradiVlozeni; }
    }     

    /// <summary>
    /// A point counts as inside when it is within the area or the grid reports a hit.
    /// </summary>
    public bool JeBodUvnitr(Point pozice)
    {
      if (m != null)
        return Oblast.Contains(pozice) || m.JeBodUvnitr(pozice);
      else
        return Oblast.Contains(pozice);
    }

    /// <summary>
    /// Bounding area of all children and connections, merged by ManazerProstoru; with neither, the
    /// current area is kept so a leaf block keeps its size.
    /// </summary>
    protected virtual Rectangle VypocitejOblast()
    {
      List<Rectangle> oblasti = new List<Rectangle>();

      foreach(IBlok blok in MeBlokyVPoradiVlozeni)
      {
        oblasti.Add(blok.Oblast);
      }

      foreach(ISpoj spoj in ManazerSpojovani.VsechnySpoje)
      {
        oblasti.Add(spoj.Oblast);
      }
      if( oblasti.Count > 0 )
        return ManazerProstoru.VypocitejObsazenyProstor( oblasti );
      else
        return Oblast;
    }

    protected virtual void VytvorSpoje() { }
     
     /// <summary>
     /// The order is needed: old connections are cleared, the subclass registers its connections
     /// through VytvorSpoje, then the manager builds them.
     /// </summary>
     public void AktualizujSpoje() {
      ManazerSpojovani.VymazSpoje();
      VytvorSpoje();
      ManazerSpojovani.VytvorSpoje();
    }

    /// <summary>
    /// Connections are rebuilt first because their areas feed VypocitejOblast; then each ancestor
    /// in turn recomputes, so every enclosing block grows or shrinks to fit.
    /// </summary>
    public void AktualizujOblast()
    {
      AktualizujSpoje();
      Oblast = VypocitejOblast();
      if(RodicovskyBlok != null)
              ((Blok)RodicovskyBlok).AktualizujOblast();
    }

    /// <summary>
    /// Získá a nastaví pozici levého horního rohu a velikost všeho, co je uloženo v bloku.
    /// </summary>
    public virtual Rectangle Oblast
    {
      get { return oblast; }
      // The size change is taken before assigning; going from 100x50 to 120x40 gives (20,-10).
      // Both events fire even if the value did not change, and the area event also refreshes
      // boundaries.
      set
      {
        Size puvodniVelikost = oblast.Size;
        oblast = value;
        OnZmenaVelikosti(new ZmenaVelikostiEventArgs(value.Size, Size.Subtract(value.Size, puvodniVelikost)));
        OnOblastZmenena(new OblastZmenenaEventArgs(oblast));
      }
    }
    /// <summary>
    /// Mřížka bloku.
    /// </summary>
    public IMrizka Mrizka { get{return m;} }

    /// <summary>
    /// Vytvoření mřížky bloků.
    /// </summary>
    /// <returns></returns>
    protected virtual MrizkaBloku vytvorMrizku()
    {
      return new MrizkaBloku(this);
    }

    

    /// <summary>
    /// Naznačená oblast.
    /// </summary>
    public Rectangle NaznacenaOblast{
      get{ return naznacenaOblast;}
    }

    public IUmistovaciMrizka UmistovaciMrizka {
      get => umistovaciMrizka;
      set => umistovaciMrizka = value;
    }

    /// <summary>
    /// Only acts when a grid exists. A resize rebuilds the preview from the offset since mouse
    /// down, while a move adds the step since the previous event.
    /// </summary>
    public void OnMouseMove(MouseEventArgs e)
    {
      if(m != null)
      {
        if(m.AktualniJeZvetsovaci())
        {
          dx = e.Location.X - ulozenaPozice.X;
          dy = e.Location.Y - ulozenaPozice.Y;
          naznacenaOblast = zmenitVelikostVolne(m.AktualniBod,dx,dy);
        }
        else if(menitPozici)
        {
          if(Control.ModifierKeys==Keys.Shift)
          {
            if( UmistovaciMrizka != null )  {
              int ndifX = 0;
              int ndifY = 0;
              // The snap point is the preview center with X replaced by the entry X shifted by dx,
              // so the entry lines up with the grid point nearest the cursor; the gap is added to
              // both the offsets and the preview.
              Point stred = PomocneMetody.Stred(naznacenaOblast);
              stred.X = Vstup.X + dx;
              Point jiny = UmistovaciMrizka.NejblizsiBodMrizky(e.Location);
              if(jiny != stred)
              {
                ndifX = jiny.X - stred.X;
                ndifY = jiny.Y - stred.Y;
                dx+=ndifX;dy+=ndifY;
              naznacenaOblast.Offset(ndifX,ndifY);
              }
            }
          }
          else
          {
            // For example, a previous event at (100,100) and this one at (104,97) move the preview
            // by (4,-3), and dx, dy grow by the same.
            int difX = e.Location.X - ulozenaPoziceUpravena.X;
            int difY = e.Location.Y - ulozenaPoziceUpravena.Y;
            naznacenaOblast.Offset(difX,difY);
            dx += difX;
            dy += difY;
          }
          // Holding Ctrl looks for a connection near the preview to drop a copy of the block onto.
          if( (Control.ModifierKeys & Keys.Control) == Keys.Control) {
            if( VyvojovyDiagram != null )
              spojDragOver = VyvojovyDiagram.NajdiNejblizsiSpoj(e.Location, NaznacenaOblast);
          }
        }

        // Stored on every event so the next incremental step starts from here.
        ulozenaPoziceUpravena = e.Location;

      }
    }

    /// <summary>
    /// The preview begins equal to the current area. The grid picks the handle under the cursor;
    /// for a resize handle, the opposite corner becomes the fixed origin of naznac.
    /// </summary>
    public void OnMouseDown(MouseEventArgs e)
    {
      ulozenaAktualniPoziceMysi = e.Location;

      ulozenaPoziceUpravena= ulozenaPozice = e.Location;
      naznacenaOblast = Oblast;
      if(m != null)
      {
        m.AktualizujAktualniBod(e.Location);
        if( m.AktualniJeZvetsovaci() )
          naznac.Pocatek = pocatek(m.AktualniBod);
      }

      if(!m.AktualniJeZvetsovaci())
      {

        // A press inside the block without a resize handle starts a move.
        if(JeBodUvnitr(e.Location))
        {
          menitPozici = true;
          if(RodicovskyBlok != null) {
            // Only real connections are taken from the parent, then kept if this block is their
            // first or second end.
            IEnumerable<ISpoj> spoje1 = RodicovskyBlok.ManazerSpojovani.SpojeBezUmelych;
            var jiny = spoje1.Where(x => x.Prvni == this|| x.Druhy == this).ToArray();
            spoje = new ISpoj[jiny.Length];
            for(int i = 0;i<jiny.Length;++i) {
              spoje[i] = jiny[i];
            }
          }
          // The cross cursor marks copy mode; OnMouseUp restores the default cursor.
          if( Control.ModifierKeys == Keys.Control)
          {
            Cursor.Current = Cursors.Cross;
          }
        }
      }
    }

    public virtual void OnMouseUp(MouseEventArgs e)
    {
      // Exact Ctrl only: with Ctrl plus another modifier the resize or move branch runs instead.
      if( Control.ModifierKeys == Keys.Control) {
        Cursor.Current = Cursors.Default;
        if( spojDragOver != null ) {
          if( VyvojovyDiagram != null ) {
            // A failed copy is reported through Hlaseni.Chyba and is not thrown further.
            try {
              VyvojovyDiagram.KopirujBlok( this, spojDragOver );
            } catch(Exception ex) {
              Hlaseni.Chyba(ex.Message);
            }
          }
          spojDragOver = null;
        }
      }       
      else {

      // The change is applied only if the resulting rectangle differs from the current area, and
      // then the parent resolves collisions with this block as the first sender.
      if(m.AktualniJeZvetsovaci())
      {
        Rectangle pom = zmenitVelikostVolne(m.AktualniBod,dx,dy);

        if(lisiSe(pom,Oblast))
        {
          ZmenitVelikost(m.AktualniBod,dx,dy);

          if(RodicovskyBlok != null) {
            List<IBlok> zasilatele = new List<IBlok>();
            zasilatele.Add(this);
            RodicovskyBlok.ResKolize(zasilatele);
          }
        }
      }
      else if(menitPozici)
      {
        Rectangle pom = Oblast;
        pom.Offset(dx,dy);

        if(lisiSe(pom,Oblast))
        {
          ZmenitPozici(dx,dy);

          if(RodicovskyBlok != null) {
            List<IBlok> zasilatele = new List<IBlok>();
            zasilatele.Add(this);
            RodicovskyBlok.ResKolize(zasilatele);
          }
        }
      }
      }
      // Drag state is cleared whatever branch ran, so the next mouse down starts fresh.
      if(m!=null)
        m.VymazAktualni();
      menitPozici = false;
      naznac.Aktualizovat( naznac.Pocatek );
      naznacenaOblast = Rectangle.Empty;
      dx = dy = 0;
      spoje = null;
    }

    /// <summary>
    /// Compares all four edges; for example a drag of (0,0) returns false and OnMouseUp does
    /// nothing.
    /// </summary>
    private bool lisiSe(Rectangle oblast1,Rectangle oblast2)
    {
      if(oblast1.Left != oblast2.Left || oblast1.Right != oblast2.Right)
        return true;

      if(oblast1.Top != oblast2.Top || oblast1.Bottom !=oblast2.Bottom)
        return true;

      return false;
    }

    /// <summary>
    /// Draws the block's area as a dashed outline using the given pen's color and width.
    /// </summary>
    public static void KresliBlok(Graphics grfx, Pen pero, Brush stetec, IBlok blok)
    {
      using (Pen p = new Pen(pero.Color, pero.Width))
      {
        p.DashStyle = DashStyle.Dash;
        grfx.DrawRectangle(p, blok.Oblast);
      }
    }

    /// <summary>
    /// While dragging or resizing, draws the dashed preview, a crosshair through the entry X
    /// (shifted by dx) and the preview center Y across the clip area, then the boundary in red. The
    /// target connection is drawn next, and children last so they lie on top.
    /// </summary>
    public virtual void Kresli(Graphics grfx, Pen pero, Brush stetec)
    {
      if(menitPozici || m.AktualniJeZvetsovaci())
      {
        using (Pen p = new Pen(Color.Black))
        {
          p.DashStyle = DashStyle.Dash;
          Rectangle pom = Rectangle.Round(grfx.ClipBounds);

          grfx.DrawRectangle(p, NaznacenaOblast);

          Point ss = PomocneMetody.Stred(NaznacenaOblast);
          ss.X = Vstup.X+dx;
          grfx.DrawLine(p, new Point(ss.X, pom.Top), new Point(ss.X, pom.Bottom));
          grfx.DrawLine(p, new Point(pom.Left, ss.Y), new Point(pom.Right, ss.Y));

          p.Color = Color.Red;
          KresliHranice(grfx, p);
        }
      }

      if(spojDragOver != null) {
        using (Pen p = new Pen(SpolecneObjekty.ZvyraznovaciBarvaSpoje,  SpolecneObjekty.SirkaZvyraznovaciCary/3f)) {
          spojDragOver.Kresli(grfx, p, null);
        }
      }     
      foreach(IBlok blok in MeBlokyVPoradiVlozeni)
      {
        blok.Kresli(grfx,pero,stetec);
      }
    }

    /// <summary>
    /// Axis directions draw one line across the whole clip area. Diagonal directions draw two lines
    /// from the corner point that bound the quadrant KontrolaHranic allows; for DoluDoprava that is
    /// left and up from the point.
    /// </summary>
    public void KresliHranice(Graphics grfx, Pen pero)
    {
      Rectangle pom = Rectangle.Round(grfx.ClipBounds);
      Point point = Hranice;

      switch(smerHranice)
      {
        case Smer.OsaXPlus:
        case Smer.OsaXMinus:
          grfx.DrawLine(pero, new Point(point.X, pom.Top), new Point(point.X, pom.Bottom));
          break;
        case Smer.OsaYPlus:
        case Smer.OsaYMinus:
          grfx.DrawLine(pero, new Point(pom.Left, point.Y), new Point(pom.Right, point.Y));
          break;
        case Smer.DoluDoprava:
          grfx.DrawLine(pero, point, new Point(pom.Left, point.Y));
          grfx.DrawLine(pero, point, new Point(point.X, pom.Top));
          break;
        case Smer.DoluDoleva:
          grfx.DrawLine(pero, point, new Point(pom.Right, point.Y));
          grfx.DrawLine(pero, point, new Point(point.X, pom.Top));
          break;
        case Smer.NahoruDoprava:
          grfx.DrawLine(pero, point, new Point(pom.Left, point.Y));
          grfx.DrawLine(pero, point, new Point(point.X, pom.Bottom));
          break;
        case Smer.NahoruDoleva:
          grfx.DrawLine(pero, point, new Point(pom.Right, point.Y));
          grfx.DrawLine(pero, point, new Point(point.X, pom.Bottom));
          break;
      }
    }

    /// <summary>
    /// The rectangle is rebuilt from the transformed top-left, top-right and bottom-left corners
    /// and rounded, which fits scaling and translation. The field is set directly, so no area
    /// events fire; children and connections are transformed the same way.
    /// </summary>
    public virtual void Transform(Matrix m)
    {
      Mrizka.Transform(m);
      var p = new PointF[]{
        oblast.Location,
        new PointF(oblast.Right,oblast.Top),
        new PointF(oblast.Left,oblast.Bottom),
        new PointF(oblast.Right,oblast.Bottom)
      };
      m.TransformPoints(p);

      oblast = Rectangle.Round(new RectangleF(p[0],new SizeF(p[1].X-p[0].X,p[2].Y-p[0].Y)));

      foreach(IBlok blok in MeBlokyVPoradiVlozeni)
      {
        blok.Transform(m);
      }

      ManazerSpojovani.Transform(m);
    }

    public virtual void NaplnMenu(ContextMenuStrip menu)
    {
    }


    /// <summary>
    /// Najde pozici pevného bodu při zvětšování bloku.
    /// </summary>
    private Point pocatek(IBodMrizky bod)
    {
      // Returns the corner opposite the dragged handle, which stays fixed during a resize; an
      // unknown handle throws.
      Rectangle pom = Oblast;

      switch((BodyMrizkyPlocha)bod.Urceni)
      {                  
        case BodyMrizkyPlocha.LevyHorni: return new Point(pom.Right, pom.Bottom);
        case BodyMrizkyPlocha.PravyHorni: return new Point(pom.Left, pom.Bottom);
        case BodyMrizkyPlocha.LevyDolni: return new Point(pom.Right, pom.Top);
        case BodyMrizkyPlocha.PravyDolni: return  new Point(pom.Left, pom.Top);
        default: throw new Exception();
      }
    }

    /// <summary>
    /// Událost je aktivována, když je povolena interakce a když dochází ke změně velikosti komponenty.
    /// </summary>
    [field:NonSerialized]
    public event ZmenaVelikostiEventHandler ZmenaVelikosti;
    
    /// <summary>
    /// Nemění velikost.
    /// </summary>
    private Rectangle zmenitVelikostVolne(IBodMrizky bod, int dx, int dy)
    {
      // Builds the resize preview without touching the area. For PravyDolni with area
      // (10,10,100,50), dx 20 and dy -10, the moving corner is (130,50), giving width 120 and
      // height 40. The returned rectangle is the one naznac builds from the fixed corner and that
      // moving corner.
      Point pom1,pom2;
      Rectangle pom = Oblast;
      naznac.Pocatek = pocatek(bod);

      switch((BodyMrizkyPlocha)bod.Urceni)
      {
        case BodyMrizkyPlocha.LevyHorni:
        {
          pom1 = new Point(pom.Right,pom.Bottom);
          pom2 = new Point(pom.Left+dx,pom.Top+dy);
          pom.Location=pom2;
          pom.Width = pom1.X-pom2.X;
          pom.Height = pom1.Y-pom2.Y;
        }
        break;
        case BodyMrizkyPlocha.PravyHorni:
        {
          pom1 = new Point(pom.Left,pom.Bottom);
          pom2 = new Point(pom.Right+dx,pom.Top+dy);
          pom.Location = new Point(pom.X,pom2.Y);
          pom.Width=pom2.X-pom1.X;
          pom.Height=pom1.Y-pom2.Y;
        }break;
        case BodyMrizkyPlocha.LevyDolni:
        {
          pom1 = new Point(pom.Right,pom.Top);
          pom2 = new Point(pom.Left+dx,pom.Bottom+dy);
          pom.Location = new Point(pom2.X,pom.Y);
          pom.Width = pom1.X-pom2.X;
          pom.Height = pom2.Y-pom1.Y;
        }break;
        case BodyMrizkyPlocha.PravyDolni:
        {
          pom1 = new Point(pom.Left,pom.Top);
          pom2 = new Point(pom.Right+dx,pom.Bottom+dy);
          pom.Width = pom2.X-pom1.X;
          pom.Height = pom2.Y-pom1.Y;
        }break;
        default: throw new Exception();
      }

      naznac.Aktualizovat(pom2);
      return naznac.PohyblivyRectangle;
    }

    /// <summary>
    /// Hook that lets a subclass adjust its contents after the area has changed size.
    /// </summary>
    protected virtual void zmenitVelikost(IBodMrizky bod, int dx, int dy)
    {}
    /// <summary>
    /// Změní velikost komponenty.
    /// </summary>
    /// <param name="bod">Bod mřížky.</param>
    /// <param name="dx">Posuv po ose x.</param>
    /// <param name="dy">Posuv po ose y.</param>
    public void ZmenitVelikost(IBodMrizky bod, int dx, int dy)
    {
      // Applies the preview as the new area, calls the subclass hook, then rebuilds areas upward.
      // The final event carries the drag offset as its delta, on top of the event the Oblast
      // setter already raised.
      zmenitVelikostVolne(bod,dx,dy);
      Oblast = naznac.PohyblivyRectangle;
      zmenitVelikost(bod,dx,dy);
      AktualizujOblast();
      OnZmenaVelikosti(new ZmenaVelikostiEventArgs(Oblast.Size, new Size(dx,dy)));
    }

    /// <summary>
    /// Událost je aktivována, když je povolena interakce a  když se změní komponenta tahem.
    /// </summary>
    [field:NonSerialized]
    public event ZmenaPoziceEventHandler ZmenaPozice;

    /// <summary>
    /// Změní pozici komponenty.
    /// </summary>
    public Point Pozice
    {
      get { return Oblast.Location; }
      // Turns an absolute position into a relative move; for example going from (50,30) to (60,20)
      // gives dx 10 and dy -10.
      set
      {
        Point p = Pozice;
        int dx, dy;
        dx = value.X - p.X;
        dy = value.Y - p.Y;
        ZmenitPozici(dx,dy);
      }
    }

    /// <summary>
    /// Změní pozici komponenty.
    /// </summary>
    public void ZmenitPozici(int dx, int dy)
    {
      // Moves the block and its descendants, rebuilds the areas up the chain, then raises the
      // event with reason Posun.
      zmenitPozici(dx,dy);
      AktualizujOblast();
      OnZmenaPozice(new ZmenaPoziceEventArgs( Pozice, new Point(dx,dy), PricinaZmenyPozice.Posun));
    }

    /// <summary>
    /// Each child moves through its public ZmenitPozici, which also updates areas up to the root,
    /// so ancestors are recomputed once per child.
    /// </summary>
    protected virtual void zmenitPozici(int dx, int dy)
    {
      Rectangle pom = Oblast;
      pom.Offset(dx,dy);
      Oblast = pom;

      foreach(IBlok blok in MeBlokyVPoradiVlozeni)
      {
        blok.ZmenitPozici(dx,dy);
      }
    }
    #endregion


    #region OnChanged

    protected virtual void OnOblastZmenena(OblastZmenenaEventArgs e)
    {
      // The handler is copied to a local, so a concurrent removal between the null check and the
      // call does not matter.
      OblastZmenenaEventHandler h=oblastZmenenaHandler;
      if(h!=null) h(this,e);
      AktualizaceHranic();
    }

    protected virtual void OnZmenaVelikosti(ZmenaVelikostiEventArgs e)
    {
      if (ZmenaVelikosti != null)
        ZmenaVelikosti(this,e);
    }

    protected virtual void OnZmenaPozice(ZmenaPoziceEventArgs e)
    {
      if (ZmenaPozice != null)
        ZmenaPozice(this,e);
    }
    #endregion

    #region Serializace

    /// <summary>
    /// Získá položky pro serializaci.
    /// </summary>
    protected Blok(SerializationInfo info, StreamingContext context)
    {
      m = (MrizkaBloku)info.GetValue("mrizka",typeof(MrizkaBloku));
      oblast = (Rectangle)info.GetValue("oblast", typeof(Rectangle));
      naznac = (PohyblivyRectangleClass)info.GetValue("naznac", typeof(PohyblivyRectangleClass));
      rodicovskyBlok = (IBlok)info.GetValue("rodic", typeof(IBlok));
      vyvojovyDiagram = (IVyvojovyDiagram)info.GetValue("vd", typeof(IVyvojovyDiagram));
      manazerSpojovani = (ManazerSpojovani)info.GetValue("manazerSpojovani",typeof(ManazerSpojovani));
      smerHranice = (Smer)info.GetValue("smerHranice", typeof(Smer));
      hranice = (Point)info.GetValue("hranice", typeof(Point));
    }

    /// <summary>
    /// Nastaví položky pro serializaci.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The key names must match those read in the serialization constructor.
      info.AddValue("mrizka",m);
      info.AddValue("oblast",oblast);
      info.AddValue("naznac",naznac);
      info.AddValue("rodic",rodicovskyBlok);
      info.AddValue("manazerSpojovani",manazerSpojovani);
      info.AddValue("vd",VyvojovyDiagram);
      info.AddValue("smerHranice", smerHranice);
      info.AddValue("hranice", Hranice);
      info.AddValue("rc", rc);
    }
    #endregion

    #region IKresleny Members

    public Rectangle OblastKresleni
    {
      // The union of the area and the preview, so redrawing covers both the old and the new place
      // during a drag.
      get { return ManazerProstoru.VypocitejObsazenyProstor(new Rectangle[] { Oblast, NaznacenaOblast }); }
    }

    #endregion

    #region IManipulacni Members


    public IManipulator VytvorManipulator()
    {
      // The block handles its own mouse input, so it is its own manipulator.
      return this;
    }

    #endregion
    #region HranicniBlok
    public Smer SmerHranice { get => smerHranice;
      set => smerHranice = value;
    }
    public Point Hranice {
      get {
        return hranice;
      }
      set {
        hranice = value;
      }
    }
    /// <summary>
    /// Hook for subclasses to recompute Hranice and SmerHranice; it runs after every area change
    /// and between the steps of ResKolize.
    /// </summary>
    public virtual void AktualizaceHranic() {
      
    }
    /// <summary>
    /// X-axis directions add no limit here. For example, with DoluDoprava and Hranice (200,150), an
    /// area whose right edge is 210 fails.
    /// </summary>
    public bool KontrolaHranic(Rectangle oblast) {
      //podmínka : nesmí vyjít z umožněného prostoru
      switch(SmerHranice) {
        case Smer.DoluDoprava: if(oblast.Right > Hranice.X || oblast.Bottom > Hranice.Y) return false; break;
        case Smer.DoluDoleva: if(oblast.Left < Hranice.X || oblast.Bottom > Hranice.Y) return false; break;
        case Smer.NahoruDoprava: if(oblast.Right > Hranice.X || oblast.Top < Hranice.Y) return false; break;
        case Smer.NahoruDoleva: if(oblast.Left < Hranice.X || oblast.Top < Hranice.Y) return false; break;
        case Smer.OsaXMinus: break;
        case Smer.OsaXPlus: break;
        case Smer.OsaYMinus: if(oblast.Top < Hranice.Y) return false; break;
        case Smer.OsaYPlus: if(oblast.Bottom > Hranice.Y) return false; break;
      }
      //podmínka: může být roditelský element nebo je sám root element
      if(RodicovskyBlok != null) {
        //počítá limity od roditelského prvku u přítomného prvku
        IEnumerable<IBlok> kw = RodicovskyBlok.MeBlokyVPoradiVlozeni.Except(new IBlok[] { this });
        // The candidate area is merged with the parent's other children, this block's siblings.
        // The merged area must then also satisfy every ancestor's boundary, checked recursively up
        // to the root.
        var l = kw.Select(x => x.Oblast).ToList();
        l.Add(oblast);
        var p = ManazerProstoru.VypocitejObsazenyProstor(l);

        return ((Blok)RodicovskyBlok).KontrolaHranic(p);
      }
      //uzavření veškerého zpracování
      return true;
    }
    /// <summary>
    /// Example with DoluDoprava, Hranice (200,150), right edge 210, bottom 140 and a gap of 5: the
    /// block moves by 200-210-5 = -15 on X and stays put on Y.
    /// </summary>
    public void VratZaHranici() {
      Rectangle oblast = Oblast;
      // The gap pushed beyond the boundary comes from ManazerSpojovani.ImpMezera.
      int mezera = ManazerSpojovani.ImpMezera;
      //Podmínka pro kontrolu, zdali je element nepokorný a způsobuje kolize
      switch(SmerHranice)
      {
        // Both checks read the area captured before any move, and each move goes through
        // ZmenitPozici, so enclosing areas are updated after it.
        case Smer.DoluDoprava:
          if(oblast.Right > Hranice.X) ZmenitPozici( Hranice.X -oblast.Right-mezera, 0 );
          if( oblast.Bottom > Hranice.Y) ZmenitPozici(0, Hranice.Y-oblast.Bottom-mezera);break;
        case Smer.DoluDoleva:
          if(oblast.Left < Hranice.X) ZmenitPozici( Hranice.X - oblast.Left+mezera, 0 );
          if(oblast.Bottom > Hranice.Y) ZmenitPozici(0, hranice.Y - oblast.Bottom - mezera); break;
        case Smer.NahoruDoprava:
          if( oblast.Right > Hranice.X) ZmenitPozici(Hranice.X - oblast.Right - mezera, 0);
          if(oblast.Top < Hranice.Y) ZmenitPozici(0, Hranice.Y - oblast.Top + mezera); break;
        case Smer.NahoruDoleva:
          if(oblast.Left < Hranice.X) ZmenitPozici(Hranice.X - oblast.Left + mezera, 0);
          if(oblast.Top < Hranice.Y) ZmenitPozici(0, Hranice.Y - oblast.Top + mezera); break;
        case Smer.OsaXMinus:
          if( oblast.Left < Hranice.X) ZmenitPozici(Hranice.X-oblast.Left+mezera,0); break;
        case Smer.OsaXPlus:
          if( oblast.Right > Hranice.X) ZmenitPozici(Hranice.X-oblast.Right-mezera,0);break;
        case Smer.OsaYMinus:
          if( oblast.Top < Hranice.Y) ZmenitPozici(0,Hranice.Y-oblast.Top+mezera);break;
        case Smer.OsaYPlus:
          if( oblast.Bottom > Hranice.Y) ZmenitPozici(0, Hranice.Y - oblast.Bottom - mezera); break;
      }
    }
    #endregion
  }
}
