/*
 * Draws a flowchart ellipsis symbol as three filled dots laid out between two grid points, a start
 * and an end, and lets either end be connected to a connector line. The five rectangles in tecky
 * hold the layout: slots 1 to 3 are the drawn dots, and slots 0 and 4 are undrawn end slots. The
 * centres of the end slots seed the two grid points, and the corner of slot 0 gives Pozice.
 * Setting NormaPix runs vytvor, which stacks the dots vertically and rebuilds the grid; moving a
 * grid point later runs zmenaVelikosti, which spreads the dots along the line between the ends.
 * Connections go through an adapter that combines the nested anchoring and connecting helpers,
 * while Prvni and Druhy record which connector holds each end.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;
namespace KnihovnaVyvojovehoDiagramuProgramu.Symboly
{
	[Serializable]
	class VypustkaGUI : SymbolGUI, IAktivniPripojovani<SpojniceGUI>, ISpojujici<SpojniceGUI>, IBodoveUrceniSpojeni
	{
		/// <summary>
		/// Common size of all slots, taken from the first dot in vytvor and scaled by Transform;
		/// zmenaVelikosti uses only its width when it rebuilds the dots.
		/// </summary>
		private Size velikostTecky;
		public override Norma.Symboly Id
		{
			get { return Norma.Symboly.Vypustka; }
		}

		/// <summary>
		/// Shared scratch path that JeBodUvnitr, Oblast and JeBodNaObrysu reset and refill on every
		/// call. KopieKresby builds a path of its own instead, because that path is handed out to
		/// the caller.
		/// </summary>
		GraphicsPath gp = new GraphicsPath();
		/// <summary>
		/// Index 0 and the last index are end slots that are never drawn, and indices 1 to 3 are
		/// the dots. Loops over the dots therefore run from 1 to Length - 2.
		/// </summary>
		private Rectangle[] tecky = new Rectangle[5];

		private mrizka m;
		private implementaceUkotveni ukotveni;
		private implementacePripojeni pripojeni;
		private AdapterAktivniPripojovaniVypustky adapterPripojovani;

		/// <summary>
		/// The adapter is built last because it takes the two helpers. This constructor does not
		/// fill the grid or the slots; vytvor does that when NormaPix is set.
		/// </summary>
		public VypustkaGUI()
		{
			m = new mrizka(this);
			ukotveni = new implementaceUkotveni(this);
			pripojeni = new implementacePripojeni(this);
			adapterPripojovani = new AdapterAktivniPripojovaniVypustky(this, ukotveni, pripojeni);
		}

		public override System.Drawing.Rectangle NormaPix
		{
			get
			{
				return base.NormaPix;
			}
			set
			{
				base.NormaPix = value;
				// vytvor runs after the base setter so that it reads the new NormaPix, and it
				// keeps the current Pozice as the top of the layout.
				vytvor();
			}
		}

		public override NormaRozmer NormaRozmer
		{
			get { return Norma.Rozmer.Vypustka; }
		}

		public override IPrvekVyvojovehoDiagramu Prvek
		{
			get { throw new NotImplementedException(); }
		}

		public override object Akceptuj(INavstevnikSymboluVyvojovehoDiagramu navstevnik, object param)
		{
			return navstevnik.Navstiv(this, param);
		}

		public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
		{
			// The dots are filled with a solid brush in the pen's colour, not with the brush
			// passed in, and that temporary brush is disposed after drawing.
			var s = new SolidBrush(pero.Color);
			kresli(grfx, s);
			s.Dispose();
		}



		/// <summary>
		/// Moves one grid point by (dx, dy), then places the three dots at the quarter points of
		/// the segment from the start to the end. It uses the line y = a·x + b when the segment is
		/// not vertical, and a direct y split when it is.
		/// </summary>
		private void zmenaVelikosti(IBodMrizky bod, int dx, int dy)
		{
			using (Matrix m = new Matrix())
			{
				m.Reset();
				m.Translate(dx, dy);
				Mrizka.Transform(bod, m);
			}

			var x1 = Mrizka.BodyMrizky.FirstOrDefault(x => (BodyMrizkyBezPlochy)x.Urceni == BodyMrizkyBezPlochy.Pocatecni);
			var x2 = Mrizka.BodyMrizky.FirstOrDefault(x => (BodyMrizkyBezPlochy)x.Urceni == BodyMrizkyBezPlochy.Koncovy);

			float dxb = x2.Pozice.X - x1.Pozice.X;
			float dyb = x2.Pozice.Y - x1.Pozice.Y;
			float a = 0;
			// a stays 0 for a vertical segment; the else branch below handles that case without
			// using the slope.
			if (dxb != 0)
				a = dyb / dxb;
			float b = x1.Pozice.Y - (a * x1.Pozice.X);

			// Example: start (0,0) and end (40,20) give a = 0.5 and b = 0, so the dot points are x
			// 10, 20, 30 with y 5, 10, 15.
			if (dxb != 0)
			{
				float dif = dxb / 4;
				float x = x1.Pozice.X + dif;
				float x2c = x1.Pozice.X + 2 * dif;
				float x3 = x1.Pozice.X + 3 * dif;

				var y1 = a * x + b;
				var y2 = a * x2c + b;
				var y3 = a * x3 + b;
				// Every dot is built with the width of velikostTecky, so all three stay the same size
				// whatever the segment length.
				tecky[1] = Rectangle.Round(PomocneMetody.VytvorRectangle(new PointF(x, y1), this.velikostTecky.Width));
				tecky[2] = Rectangle.Round(PomocneMetody.VytvorRectangle(new PointF(x2c, y2), this.velikostTecky.Width));
				tecky[3] = Rectangle.Round(PomocneMetody.VytvorRectangle(new PointF(x3, y3), this.velikostTecky.Width));
			}
			else
			{
				// For a vertical segment the dots share the start's x and step by a quarter of the
				// y span. When start and end coincide, dif is 0 and all three dots land on the
				// start.
				float dif = dyb / 4;
				var ya = x1.Pozice.Y + dif;
				var yb = x1.Pozice.Y + 2 * dif;
				var yc = x1.Pozice.Y + 3 * dif;
				tecky[1] = Rectangle.Round(PomocneMetody.VytvorRectangle(new PointF(x1.Pozice.X, ya), this.velikostTecky.Width));
				tecky[2] = Rectangle.Round(PomocneMetody.VytvorRectangle(new PointF(x1.Pozice.X, yb), this.velikostTecky.Width));
				tecky[3] = Rectangle.Round(PomocneMetody.VytvorRectangle(new PointF(x1.Pozice.X, yc), this.velikostTecky.Width));
			}
		}

		/// <summary>
		/// Only the start and end grid points resize the symbol, and each also moves its own end
		/// slot so the slots and the grid stay in step. Any other point is ignored and raises no
		/// event.
		/// </summary>
		protected override void zmenitVelikost(IBodMrizky bod, int dx, int dy)
		{
			switch ((BodyMrizkyBezPlochy)bod.Urceni)
			{
				case BodyMrizkyBezPlochy.Pocatecni:
					zmenaVelikosti(bod, dx, dy);
					// The virtual slot around the end grid point moves with it, so Pozice follows.
					tecky[0].Offset(dx, dy);
					OnZmenaVelikosti(new ZmenaVelikostiEventArgs(System.Drawing.Size.Empty, System.Drawing.Size.Empty));
					break;
				case BodyMrizkyBezPlochy.Koncovy:
					zmenaVelikosti(bod, dx, dy);
					// The last slot tracks the end grid point in the same way that slot 0 tracks
					// the start.
					tecky[tecky.Length - 1].Offset(dx, dy);
					OnZmenaVelikosti(new ZmenaVelikostiEventArgs(System.Drawing.Size.Empty, System.Drawing.Size.Empty));
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The hit test runs against the straight segment between the two grid points, widened to
		/// the OutlinePen width, not against the dots themselves.
		/// </summary>
		public override bool JeBodUvnitr(System.Drawing.Point point)
		{
			gp.Reset();
			gp.AddLine(PocatecniBodMrizky.Pozice, KoncovyBodMrizky.Pozice);
			return gp.IsOutlineVisible(point, SpolecneObjekty.OutlinePen);
		}

		/// <summary>
		/// Moves the symbol by shifting each end that is not connected. A connected end stays on
		/// its connector, so moving an ellipsis with one end connected changes the distance between
		/// its ends. The position event is raised even when both ends are connected and nothing
		/// moved.
		/// </summary>
		protected override void zmenitPozici(int dx, int dy)
		{
			foreach (var item in Mrizka.BodyMrizky)
			{
				if (!JePripojen(item))
				{
					zmenitVelikost(item, dx, dy);
				}
			}
			OnZmenaPozice(new ZmenaPoziceEventArgs(this.Pozice, new Point(dx, dy), PricinaZmenyPozice.Posun));
		}

		public override System.Drawing.Point Pozice
		{
			get
			{
				return tecky[0].Location;
			}
			set
			{
				// The target is turned into a delta from the current corner of slot 0 and passed
				// to ZmenitPozici.
				var dif = this.Pozice;
				this.ZmenitPozici(value.X - dif.X, value.Y - dif.Y);
			}
		}

		public override System.Drawing.Rectangle Oblast
		{
			// Returns the bounds of the three dots only; the end slots are left out. The setter
			// ignores its value.
			get
			{
				gp.Reset();
				for (int i = 1; i < tecky.Length - 1; i++)
				{
					gp.AddRectangle(tecky[i]);
				}
				return Rectangle.Round(gp.GetBounds());
			}
			set
			{
			}
		}

		public override IMrizka Mrizka
		{
			get
			{
				return m;
			}
		}

		public override bool JeBodNaObrysu(Point point)
		{
			gp.Reset();
			// Only the three drawn dots count, the virtual end slots are skipped.
			for (int i = 1; i < tecky.Length - 1; i++)
			{
				if (tecky[i].Height > 0 && tecky[i].Width > 0)
					gp.AddArc(tecky[i], 0, 360);
			}
			// Pens.Black is one pixel wide, so the point must lie on a dot's rim. JeBodUvnitr
			// tests the wider segment instead.
			return gp.IsOutlineVisible(point, Pens.Black);
		}



		/// <summary>
		/// Top-left corner of the first dot, not its centre; Konec gives the top-left corner of the
		/// third dot.
		/// </summary>
		public Point Pocatek
		{
			get
			{
				return tecky[1].Location;
			}
		}

		public Point Konec
		{
			get
			{
				return tecky[3].Location;
			}
		}

		public override void Transform(Matrix m)
		{
			// The grid points take the same matrix as the slots below; otherwise the end slots
			// would drift away from the points they surround.
			this.Mrizka.Transform(m);

			// The size is passed through the matrix as a point with the translation taken off
			// again, so only scaling changes it. All five slots, the virtual ones included, are
			// then moved and given that common size, so Pozice follows the symbol.
			var src = new Point(velikostTecky.Width, velikostTecky.Height);
			// Example: a scale of 2 with an offset of (50,0) maps the size (10,10) to (70,20), and
			// subtracting the offset leaves (20,20).
			src = Point.Round(PointF.Subtract(Matika.AplikujTransformacniMaticiNaBod(m, src), new SizeF(m.OffsetX, m.OffsetY)));
			velikostTecky.Width = src.X;
			velikostTecky.Height = src.Y;
			for (int i = 0; i < tecky.Length; i++)
			{
				tecky[i].Location = Point.Round(Matika.AplikujTransformacniMaticiNaBod(m, tecky[i].Location));
				tecky[i].Size = velikostTecky;
			}
		}

		public override void NaplnMenu(ContextMenuStrip menu)
		{
			throw new NotImplementedException();
		}

		public override System.Drawing.Drawing2D.GraphicsPath KopieKresby
		{
			get
			{
				GraphicsPath gp = new GraphicsPath();
				// Only the three drawn dots are copied, and those with no area are skipped as in
				// kresli.
				for (int i = 1; i < tecky.Length - 1; i++)
				{
					if (tecky[i].Width > 0 && tecky[i].Height > 0)
						gp.AddPie(tecky[i], 0, 360);
				}
				return gp;
			}
		}



		/// <summary>
		/// Connector attached at the start grid point. Druhy holds the connector at the end, and
		/// both are set and cleared only through Pripoj and Odpoj.
		/// </summary>
		public SpojniceGUI Prvni { get; private set; }

		public SpojniceGUI Druhy { get; private set; }
		/// <summary>
		/// Throws if the connector already has this ellipsis at either of its own ends; a null
		/// connector skips that check. The field is recorded only after the adapter call returns,
		/// and any point other than the start is recorded as Druhy.
		/// </summary>
		public void Pripoj(IBodMrizky bodMrizky, SpojniceGUI komponenta, Point bod)
		{
			if (komponenta != null)
				if (komponenta.Prvni == this || komponenta.Druhy == this)
					throw new Exception();
			adapterPripojovani.Pripoj(bodMrizky, komponenta, bod);
			if (bodMrizky == PocatecniBodMrizky)
			{
				Prvni = komponenta;
			}
			else
			{
				Druhy = komponenta;
			}
		}

		/// <summary>
		/// Disconnects through the adapter and then clears the matching field. Any point other than
		/// the start clears Druhy.
		/// </summary>
		public void Odpoj(IBodMrizky bodMrizky)
		{
			adapterPripojovani.Odpoj(bodMrizky);
			if (bodMrizky == PocatecniBodMrizky)
				Prvni = null;
			else
				Druhy = null;
		}

		/// <summary>
		/// Null until vytvor has filled the grid, because FirstOrDefault then finds no point; the
		/// same holds for KoncovyBodMrizky.
		/// </summary>
		public IBodMrizky PocatecniBodMrizky
		{
			get { return this.Mrizka.BodyMrizky.FirstOrDefault(x => (BodyMrizkyBezPlochy)x.Urceni == BodyMrizkyBezPlochy.Pocatecni); }
		}

		public IBodMrizky KoncovyBodMrizky
		{
			get { return this.Mrizka.BodyMrizky.FirstOrDefault(x => (BodyMrizkyBezPlochy)x.Urceni == BodyMrizkyBezPlochy.Koncovy); }
		}

		public bool JePripojen(IBodMrizky bodMrizky)
		{
			return adapterPripojovani.JePripojen(bodMrizky);
		}

		private void vytvor()
		{
			var p = this.Pozice;
			for (int i = 1; i < tecky.Length - 1; i++)
			{
				// Example: NormaPix height 60 gives dots 10 high at y offsets 10, 30 and 50 from
				// the position, so slot 0 before the first dot starts at the position itself.
				tecky[i] = new Rectangle(p.X, p.Y + (2 * i - 1) * NormaPix.Height / 6, NormaPix.Width, NormaPix.Height / 6);
			}
			velikostTecky = tecky[1].Size;
			tecky[0] = new Rectangle(new Point(tecky[1].X, tecky[1].Y - tecky[1].Height), velikostTecky);
			tecky[tecky.Length - 1] = new Rectangle(new Point(tecky[tecky.Length - 2].X, tecky[tecky.Length - 2].Y + tecky[tecky.Length - 2].Height), velikostTecky);
			m.Inicializuj();
		}

		private void kresli(Graphics grfx, Brush stetec)
		{
			for (int i = 1; i < tecky.Length - 1; i++)
			{
				if (tecky[i].Size.Width > 0 && tecky[i].Size.Height > 0)
					grfx.FillPie(stetec, tecky[i], 0, 360);
			}
		}

		public override IVyvojovyDiagram VyvojovyDiagram
		{
			get
			{
				return base.VyvojovyDiagram;
			}
			// Handlers are removed from the old diagram before the base setter replaces it and are
			// added to the new one afterwards, so a symbol moved between diagrams listens to only
			// one of them. Both diagrams are cast to VyvojovyDiagramGUI, so any other diagram type
			// raises InvalidCastException.
			set
			{
				if (this.VyvojovyDiagram != null)
				{
					((VyvojovyDiagramGUI)this.VyvojovyDiagram).NahrazeniSymbolu -= VyvojovyDiagram_NahrazeniSymbolu;
					((VyvojovyDiagramGUI)this.VyvojovyDiagram).VymazaniSymbolu -= VyvojovyDiagram_VymazaniSymbolu;
				}
				base.VyvojovyDiagram = value;
				if (this.VyvojovyDiagram != null)
				{
					((VyvojovyDiagramGUI)this.VyvojovyDiagram).NahrazeniSymbolu += VyvojovyDiagram_NahrazeniSymbolu;
					((VyvojovyDiagramGUI)this.VyvojovyDiagram).VymazaniSymbolu += VyvojovyDiagram_VymazaniSymbolu;
				}
			}
		}

		private void VyvojovyDiagram_NahrazeniSymbolu(object sender, NahrazeniSymboluEventArgs e)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// When this ellipsis is deleted, each connected end gets a history command for its
		/// disconnection and is then disconnected. When the deleted symbol is the connector at one
		/// end, only that end is disconnected.
		/// </summary>
		private void VyvojovyDiagram_VymazaniSymbolu(object sender, VymazaniSymboluEventArgs e)
		{
			if (e.Symbol == this)
			{
				var s = new SlozenyPrikaz();
				if (JePripojen(this.PocatecniBodMrizky))
				{
					// The command is built before Odpoj because it reads Prvni or Druhy, which
					// Odpoj clears.
					s.Pridat(vytvorPrikazOdpojeni(this.PocatecniBodMrizky));
					Odpoj(PocatecniBodMrizky);
				}
				if (JePripojen(KoncovyBodMrizky))
				{
					s.Pridat(vytvorPrikazOdpojeni(KoncovyBodMrizky));
					Odpoj(KoncovyBodMrizky);
				}
				if (s.PocetPrikazu > 0)
				{
				}
			}
			if (e.Symbol == Prvni)
			{
				Odpoj(PocatecniBodMrizky);
			}
			if (e.Symbol == Druhy)
			{
				Odpoj(KoncovyBodMrizky);
			}
		}

		/// <summary>
		/// Captures the current connector and the rounded position of the given end, so the command
		/// can reconnect that connector at that point or disconnect it again. Any point other than
		/// the start is treated as the end.
		/// </summary>
		private IPrikazHistorie vytvorPrikazOdpojeni(IBodMrizky bod)
		{
			SpojniceGUI si = null;
			Point p;
			if (bod == this.PocatecniBodMrizky)
			{
				si = this.Prvni;
				p = Point.Round(this.PocatecniBodMrizky.Pozice);
			}
			else
			{
				si = this.Druhy;
				p = Point.Round(this.KoncovyBodMrizky.Pozice);
			}
			return new PrikazHistorie(() => this.Pripoj(bod, si, p), () => this.Odpoj(bod), PrikazHistorie.ZruseniPripojeni);
		}

		public bool LzePripojit(IBodMrizky bodMrizky)
		{
			return adapterPripojovani.LzePripojit(bodMrizky);
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		/// <summary>
		/// After the base handling, looks for a symbol other than this one under the cursor. If
		/// that symbol is a connector and the grid point being handled can connect, that end is
		/// connected at the mouse location.
		/// </summary>
		public override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			var s = ((IKontejnerKomponent<ISymbol>)VyvojovyDiagram).PosledniKdeJeBodUvnitr(e.Location, true, new[] { (ISymbol)this });
			var si = s as SpojniceGUI;
			if (si != null)
				if (this.Mrizka.AktualniBod != null)
					if (LzePripojit(this.Mrizka.AktualniBod))
					{
						Pripoj(this.Mrizka.AktualniBod, si, e.Location);
					}
		}

		/// <summary>
		/// Pressing on a connectable grid point that is already connected disconnects it, and
		/// OnMouseUp can then attach it to whatever connector it is released over.
		/// </summary>
		public override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (this.Mrizka.AktualniBod != null)
				if (LzePripojit(this.Mrizka.AktualniBod))
				{
					if (JePripojen(this.Mrizka.AktualniBod))
					{
						Odpoj(this.Mrizka.AktualniBod);
					}
				}
		}


		/// <summary>
		/// Grid of exactly two points, the start and the end; both act as the resize points and as
		/// the anchor points.
		/// </summary>
		private class mrizka : Mrizka
		{
			private VypustkaGUI vypustka;
			public mrizka(VypustkaGUI vypustka)
			{
				this.vypustka = vypustka;
			}

			public override void Inicializuj()
			{
				// The end grid points of the previous size are dropped, so the grid always holds
				// just the start and the end.
				this.BodyMrizky.Clear();
				this.BodyMrizky.Add(new BodMrizky(BodyMrizkyBezPlochy.Pocatecni, PomocneMetody.Stred(vypustka.tecky[0]), null));
				this.BodyMrizky.Add(new BodMrizky(BodyMrizkyBezPlochy.Koncovy, PomocneMetody.Stred(vypustka.tecky[vypustka.tecky.Length - 1]), null));
				// Each anchor position is the point's own current position, rounded and read at
				// call time, so it follows the point as it moves.
				this.BodyMrizky[0].Ukotveni = () => Point.Round(this.BodyMrizky[0].Pozice);
				this.BodyMrizky[1].Ukotveni = () => Point.Round(this.BodyMrizky[1].Pozice);
			}

			protected override IBodMrizky vyberBodMrizky(object o)
			{
				throw new NotImplementedException();
			}

			public override bool JeKotvici(IBodMrizky bod)
			{
				return JeZvetsovaci(bod);
			}

			/// <summary>
			/// Returns true only for the start and end points; null or any other point gives false.
			/// </summary>
			public override bool JeZvetsovaci(IBodMrizky bod)
			{
				if (bod == null)
					return false;
				return (BodyMrizkyBezPlochy)bod.Urceni == BodyMrizkyBezPlochy.Pocatecni || (BodyMrizkyBezPlochy)bod.Urceni == BodyMrizkyBezPlochy.Koncovy;
			}
		}

		/// <summary>
		/// Keeps, for each end, the other symbol's grid point it is anchored to and that symbol's
		/// anchorable side. It registers itself with that side, so both sides know of the link.
		/// </summary>
		private class implementaceUkotveni : IUkotvujici
		{
			private VypustkaGUI vypustka;
			private IUkotvitelne prvni;
			private IUkotvitelne druhy;

			public implementaceUkotveni(VypustkaGUI vypustka)
			{
				this.vypustka = vypustka;
			}
			public void Ukotvi(IBodMrizky bod, IBodMrizky pripojitKe, IUkotvitelne ukotvitelne)
			{

				switch ((BodyMrizkyBezPlochy)bod.Urceni)
				{
					case BodyMrizkyBezPlochy.Pocatecni:
						PrvniKotevniBodMrizky = pripojitKe;
						prvni = ukotvitelne;
						prvni.Ukotvi(this);
						break;
					case BodyMrizkyBezPlochy.Koncovy:
						DruhyKotevniBodMrizky = pripojitKe;
						druhy = ukotvitelne;
						druhy.Ukotvi(this);
						break;
					default:
						throw new Exception();
				}
			}

			/// <summary>
			/// Expects the given end to be anchored, because the stored anchorable is called
			/// without a check. Any point other than the start or end throws.
			/// </summary>
			public void ZrusUkotveni(IBodMrizky bod)
			{
				switch ((BodyMrizkyBezPlochy)bod.Urceni)
				{
					case BodyMrizkyBezPlochy.Pocatecni:
						PrvniKotevniBodMrizky = null;
						prvni.ZrusUkotveni(this);
						prvni = null;
						break;
					case BodyMrizkyBezPlochy.Koncovy:
						DruhyKotevniBodMrizky = null;
						druhy.ZrusUkotveni(this);
						druhy = null;
						break;
					default:
						throw new Exception();
				}
			}

			/// <summary>
			/// Runs the per-point overload for every grid point, which means both the start and the
			/// end.
			/// </summary>
			public void ZrusUkotveni()
			{
				foreach (var item in vypustka.Mrizka.BodyMrizky)
				{
					ZrusUkotveni(item);
				}
			}

			/// <summary>
			/// Pulls each anchored end onto its anchor position. Example: anchor (105,40) and point
			/// (100,40) give a move of (5,0) through ZmenitVelikost.
			/// </summary>
			public void Aktualizuj()
			{
				var bod1 = vypustka.PocatecniBodMrizky;
				var bod2 = vypustka.KoncovyBodMrizky;
				Point pom;
				if (JeUkotven(bod1))
				{
					pom = Point.Round(PointF.Subtract(PrvniKotevniBodMrizky.Ukotveni(), new SizeF(bod1.Pozice.X, bod1.Pozice.Y)));
					vypustka.ZmenitVelikost(bod1, pom.X, pom.Y);
				}
				if (JeUkotven(bod2))
				{
					pom = Point.Round(PointF.Subtract(DruhyKotevniBodMrizky.Ukotveni(), new SizeF(bod2.Pozice.X, bod2.Pozice.Y)));
					vypustka.ZmenitVelikost(bod2, pom.X, pom.Y);
				}
			}

			public bool JeUkotven(IBodMrizky bod)
			{
				switch ((BodyMrizkyBezPlochy)bod.Urceni)
				{
					case BodyMrizkyBezPlochy.Pocatecni:
						return PrvniKotevniBodMrizky != null;
					case BodyMrizkyBezPlochy.Koncovy:
						return DruhyKotevniBodMrizky != null;
					default:
						return false;
				}
			}

			public bool JeUkotven()
			{
				return PrvniKotevniBodMrizky != null || DruhyKotevniBodMrizky != null;
			}

			public IBodMrizky PrvniKotevniBodMrizky { get; private set; }

			public IBodMrizky DruhyKotevniBodMrizky { get; private set; }

			public bool LzeUkotvit(IBodMrizky bod)
			{
				var o = (BodyMrizkyBezPlochy)bod.Urceni;
				return o == BodyMrizkyBezPlochy.Pocatecni || o == BodyMrizkyBezPlochy.Koncovy;
			}

			public Rozhrani.IKontext SaveKontext()
			{
				throw new NotImplementedException();
			}

			public void SetKontext(Rozhrani.IKontext kontext)
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Records the connectable at each end and tells it about the connection. Points other than
		/// the start and end are ignored rather than rejected.
		/// </summary>
		private class implementacePripojeni : IPripojujici
		{
			private VypustkaGUI vypustka;
			private IPripojitelne prvni;
			private IPripojitelne druhy;
			public implementacePripojeni(VypustkaGUI vypustka)
			{
				this.vypustka = vypustka;
			}
			public void Pripoj(IBodMrizky bodMrizky, Point bod, IPripojitelne pripojitelne)
			{
				switch ((BodyMrizkyBezPlochy)bodMrizky.Urceni)
				{
					case BodyMrizkyBezPlochy.Pocatecni:
						prvni = pripojitelne;
						prvni.Pripoj(this, bodMrizky, bod);
						break;
					case BodyMrizkyBezPlochy.Koncovy:
						druhy = pripojitelne;
						druhy.Pripoj(this, bodMrizky, bod);
						break;
					default:
						break;
				}
			}

			/// <summary>
			/// Expects the given end to be connected, because the stored connectable is called
			/// without a check.
			/// </summary>
			public void ZrusPripojeni(IBodMrizky bodMrizky)
			{
				switch ((BodyMrizkyBezPlochy)bodMrizky.Urceni)
				{
					case BodyMrizkyBezPlochy.Pocatecni:
						prvni.Odpoj(this);
						prvni = null;
						break;
					case BodyMrizkyBezPlochy.Koncovy:
						druhy.Odpoj(this);
						druhy = null;
						break;
					default:
						break;
				}
			}

			public void ZrusPripojeni()
			{
				throw new NotImplementedException();
			}

			public bool JePripojen(IBodMrizky bodMrizky)
			{
				switch ((BodyMrizkyBezPlochy)bodMrizky.Urceni)
				{
					case BodyMrizkyBezPlochy.Pocatecni:
						return prvni != null;
					case BodyMrizkyBezPlochy.Koncovy:
						return druhy != null;
					default:
						return false;
				}
			}

			public bool JePripojen()
			{
				throw new NotImplementedException();
			}

			/// <summary>
			/// Moves the given end onto bod, with the delta being bod minus the rounded grid point.
			/// Example: point (100.4,50) and bod (110,45) give a move of (10,-5).
			/// </summary>
			public void Aktualizuj(IBodMrizky bodMrizky, Point bod)
			{
				var pom = Point.Round(bodMrizky.Pozice);
				var pom2 = Point.Subtract(bod, new Size(pom.X, pom.Y));
				vypustka.ZmenitVelikost(bodMrizky, pom2.X, pom2.Y);
			}

			public bool LzePripojit(IBodMrizky bod)
			{
				var o = (BodyMrizkyBezPlochy)bod.Urceni;
				return o == BodyMrizkyBezPlochy.Pocatecni || o == BodyMrizkyBezPlochy.Koncovy;
			}

			public Rozhrani.IKontext SaveKontext()
			{
				throw new NotImplementedException();
			}

			public void SetKontext(Rozhrani.IKontext kontext)
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Adds one check before connecting: the grid point must be this ellipsis's own start or
		/// end, compared by reference. Only then are the base conditions asked.
		/// </summary>
		class AdapterAktivniPripojovaniVypustky : AdapterAktivniPripojovani
		{
			private VypustkaGUI vypustka;

			public AdapterAktivniPripojovaniVypustky(VypustkaGUI vypustka, IUkotvujici ukotvujici, IPripojujici pripojujici)
				: base(ukotvujici, pripojujici)
			{
				this.vypustka = vypustka;
			}

			public override bool PodminkyPredPripojenim(IBodMrizky bodMrizky, ISymbol komponenta)
			{
				if (bodMrizky != vypustka.PocatecniBodMrizky
					&& bodMrizky != vypustka.KoncovyBodMrizky)
					return false;
				return base.PodminkyPredPripojenim(bodMrizky, komponenta);
			}
		}
	}
}
