/*
 * Implements a diagram symbol with no area: a polyline whose two ends can attach to other symbols.
 * Geometry, hit-testing and drawing all go to the line-with-grid built by vytvorSlozenouCaru. A
 * nested adapter decides which grid points may connect, and Prvni/Druhy record what each end
 * holds. Change events from the line trigger a rebuild (trim points, optional fitting, optional
 * direction marker, path) before the symbol re-raises them. Mouse handlers detach a grabbed end on
 * press and connect it on release, and diagram events keep the ends consistent when a held symbol
 * is replaced or deleted.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;
using System.Windows.Forms;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
	[Serializable]
	abstract class SymbolGUIBezPlochy : SymbolGUI, IAktivniPripojovani<ISymbol>, ISymbolBezPlochy
	{
		/// <summary>
		/// When true, each rebuild adds a direction marker to the line.
		/// </summary>
		bool smer;

		/// <summary>
		/// When true, each rebuild calls Prizpusobit on the line before any direction marker is
		/// added.
		/// </summary>
		bool prizpusobovat;
		SlozenaCaraUkotvujiciPripojujici slozenaCara;
		AdapterAktivniPripojovaniSymbolBezPlochy adapterAktivniPripojovani;

		int offSetSmeru;

		/// <summary>
		/// Symbol held by the start end, set by Pripoj/Odpoj on PocatecniBodMrizky; null when that
		/// end is free.
		/// </summary>
		ISymbol prvni;
		/// <summary>
		/// Symbol held by the far end; any grid point other than the start is recorded here.
		/// </summary>
		ISymbol druhy;

		public override Rectangle NormaPix
		{
			get
			{
				return base.NormaPix;
			}

			set
			{
				base.NormaPix = value;
				// After the norm size changes, the end point is moved so the line spans that size
				// from its start.
				vytvor();
			}
		}

		public SymbolGUIBezPlochy()
		{
			// vytvorSlozenouCaru is virtual and runs from this constructor, so an override runs
			// before any subclass constructor body and cannot rely on fields that body sets.
			slozenaCara = vytvorSlozenouCaru();
			// The same line object serves as both the anchoring side and the connecting side of
			// the adapter.
			adapterAktivniPripojovani = new AdapterAktivniPripojovaniSymbolBezPlochy(this, slozenaCara, slozenaCara);
			slozenaCara.SlozenaCaraSMrizkou.ZmenaPozice += new ZmenaPoziceEventHandler(slozenaCara_ZmenaPozice);
			slozenaCara.SlozenaCaraSMrizkou.ZmenaVelikosti += new ZmenaVelikostiEventHandler(slozenaCara_ZmenaVelikosti);
			slozenaCara.SlozenaCaraSMrizkou.Zmena += slozenaCara_Zmena;
		}

		/// <summary>
		/// Trims redundant points, optionally fits the line, optionally adds a direction marker,
		/// then rebuilds the path. Unlike vytvorit, it does not clear an earlier marker and raises
		/// no event.
		/// </summary>
		private void slozenaCara_Zmena(object sender, EventArgs e)
		{
			slozenaCara.SlozenaCaraSMrizkou.VymazatPrebytecneBody();
			if (Prizpusobovat) slozenaCara.Prizpusobit();
			if (Smer) slozenaCara.SlozenaCaraSMrizkou.PridatSmer();
			slozenaCara.SlozenaCaraSMrizkou.Vytvorit();
		}

		public bool Smer
		{
			get
			{
				return smer;
			}

			set
			{
				smer = value;
			}
		}

		/// <summary>
		/// Počet bodů mezi koncem a směrem. Pokud je 0 směr je na maximalním vrcholovém bodě
		/// </summary>
		public int OffSetSmeru
		{
			get { return offSetSmeru; }
			set { offSetSmeru = value; }
		}

		public bool Prizpusobovat
		{
			get
			{
				return prizpusobovat;
			}

			set
			{
				prizpusobovat = value;
			}
		}

		/// <summary>
		/// Hit-testing uses the outline stroked with the shared pen, so a point counts as inside
		/// only when it lies on the drawn line, not in any area the line encloses.
		/// </summary>
		public override bool JeBodUvnitr(Point point)
		{
			return slozenaCara.SlozenaCaraSMrizkou.SlozenaCaraPath.IsOutlineVisible(point, SpolecneObjekty.OutlinePen);
		}

		public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
		{
			kresli(grfx, pero);
		}

		public override Point Pozice
		{
			get
			{
				return slozenaCara.SlozenaCaraSMrizkou.Pozice;
			}

			set
			{
				slozenaCara.SlozenaCaraSMrizkou.Pozice = value;
			}
		}

		public override Rectangle Oblast
		{
			get
			{
				return slozenaCara.SlozenaCaraSMrizkou.Oblast;
			}

			set
			{
				slozenaCara.SlozenaCaraSMrizkou.Oblast = value;
			}
		}

		public override IMrizka Mrizka
		{
			get
			{
				return slozenaCara.SlozenaCaraSMrizkou.Mrizka;
			}
		}

		public override bool JeBodNaObrysu(Point point)
		{
			return slozenaCara.SlozenaCaraSMrizkou.JeBodNaObrysu(point);
		}

		public Point Pocatek
		{
			get
			{
				return slozenaCara.SlozenaCaraSMrizkou.Pocatek;
			}
		}

		public Point Konec
		{
			get
			{
				return slozenaCara.SlozenaCaraSMrizkou.Konec;
			}
		}

		public Point PocatecniBod
		{
			get
			{
				return Pocatek;
			}

			set
			{
				slozenaCara.SlozenaCaraSMrizkou.PocatecniBod = value;
			}
		}

		public Point KoncovyBod
		{
			get { return Konec; }

			set
			{
				slozenaCara.SlozenaCaraSMrizkou.KoncovyBod = value;
			}
		}

		#region IAktivniPripojeni<ISymbol> Members
		public ISymbol Prvni
		{
			get { return prvni; }
			private set { prvni = value; }
		}

		public ISymbol Druhy
		{
			get { return druhy; }
			private set { druhy = value; }
		}
		#endregion

		public IBodMrizky PocatecniBodMrizky
		{
			get
			{
				return slozenaCara.SlozenaCaraSMrizkou.PocatecniBodMrizky;
			}
		}

		public IBodMrizky KoncovyBodMrizky
		{
			get
			{
				return slozenaCara.SlozenaCaraSMrizkou.KoncovyBodMrizky;
			}
		}

		public override void Transform(Matrix m)
		{
			// The path is rebuilt right after the transform so that drawing and hit-testing see
			// the moved points.
			slozenaCara.SlozenaCaraSMrizkou.Transform(m);
			slozenaCara.SlozenaCaraSMrizkou.Vytvorit();

		}

		public override void NaplnMenu(ContextMenuStrip menu)
		{
		}

		public override GraphicsPath KopieKresby
		{
			get
			{
				// Returns a clone so callers can transform or dispose the copy without touching
				// the line's own path.
				return (GraphicsPath)slozenaCara.SlozenaCaraSMrizkou.SlozenaCaraPath.Clone();
			}
		}

		#region IAktivniPripojovani<ISymbol> Members
		/// <summary>
		/// Throws when the target is itself an area-less symbol that already holds this one at
		/// either end, so two such lines cannot hold each other. The end is recorded only after the
		/// adapter call, so if the adapter throws, Prvni/Druhy stay unchanged.
		/// </summary>
		public virtual void Pripoj(IBodMrizky bodMrizky, ISymbol komponenta, Point bod)
		{
			var d = komponenta as SymbolGUIBezPlochy;
			if (d != null && (d.Prvni == this || d.Druhy == this)) throw new Exception();
			adapterAktivniPripojovani.Pripoj(bodMrizky, komponenta, bod);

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
		/// Mirrors Pripoj: the start grid point clears Prvni, and any other point clears Druhy.
		/// </summary>
		public virtual void Odpoj(IBodMrizky bod)
		{
			adapterAktivniPripojovani.Odpoj(bod);

			if (bod == PocatecniBodMrizky)
			{
				Prvni = null;
			}
			else
			{
				Druhy = null;
			}
		}

		public bool JePripojen(IBodMrizky bodMrizky)
		{
			return adapterAktivniPripojovani.JePripojen(bodMrizky);
		}
		#endregion

		protected override void zmenitVelikost(IBodMrizky bod, int dx, int dy)
		{
			slozenaCara.SlozenaCaraSMrizkou.ZmenitVelikost(bod, dx, dy);
		}

		/// <summary>
		/// Moving shifts every resizing grid point by dx, dy, except a connectable point that is
		/// already connected. That point stays put, so an attached end keeps its anchor while the
		/// rest of the line moves. Points that cannot connect always move.
		/// </summary>
		protected override void zmenitPozici(int dx, int dy)
		{
			foreach (var item in Mrizka.BodyMrizky)
			{
				if (Mrizka.JeZvetsovaci(item))
					if (LzePripojit(item))
					{
						if (!JePripojen(item))
						{
							zmenitVelikost(item, dx, dy);
						}
					}
					else zmenitVelikost(item, dx, dy);
			}
		}

		void vytvor()
		{
			// Example: with the start at (10,20) and a norm size of 40x0, the end becomes (50,20).
			slozenaCara.SlozenaCaraSMrizkou.KoncovyBod = new PointF(slozenaCara.SlozenaCaraSMrizkou.PocatecniBod.X + NormaPix.Width, slozenaCara.SlozenaCaraSMrizkou.PocatecniBod.Y + NormaPix.Height);
		}

		void kresli(Graphics grfx, Pen pero)
		{
			grfx.DrawPath(pero, slozenaCara.SlozenaCaraSMrizkou.SlozenaCaraPath);
		}

		void slozenaCara_ZmenaVelikosti(object sender, ZmenaVelikostiEventArgs e)
		{
			// Both size and position changes rebuild the line before re-raising, so listeners see
			// the updated path.
			vytvorit();
			OnZmenaVelikosti(e);
		}

		void vytvorit()
		{
			// The previous direction marker is cleared first, unlike in slozenaCara_Zmena, before
			// the line is fitted and a new marker is added.
			slozenaCara.SlozenaCaraSMrizkou.VymazatPrebytecneBody();
			slozenaCara.SlozenaCaraSMrizkou.VymazSmer();
			if (Prizpusobovat) slozenaCara.Prizpusobit();
			if (Smer)
			{
				if (OffSetSmeru < 0) throw new ArgumentOutOfRangeException("OffSetSmeru", "Nelze nastavit daný směr.");
				// The marker index counts back from the last point. With 5 points and OffSetSmeru
				// 0 it is 4; with OffSetSmeru 1 it is 3.
				slozenaCara.SlozenaCaraSMrizkou.PridatSmer(slozenaCara.SlozenaCaraSMrizkou.PocetBodu - 1 - OffSetSmeru);
			}

			slozenaCara.SlozenaCaraSMrizkou.Vytvorit();
		}

		void slozenaCara_ZmenaPozice(object sender, ZmenaPoziceEventArgs e)
		{
			vytvorit();
			OnZmenaPozice(e);
		}

		/// <summary>
		/// Builds the line, a grid bound to it and the wrapper joining both. The grid is
		/// initialized only after that wrapper exists, and the result is then wrapped for anchoring
		/// and connecting.
		/// </summary>
		internal virtual SlozenaCaraUkotvujiciPripojujici vytvorSlozenouCaru()
		{
			var sc = new SlozenaCara();
			var m = new MrizkaBezPlochy(sc);
			var scsm = new SlozenaCaraSMrizkou(sc, m);
			m.Inicializuj();
			return new SlozenaCaraUkotvujiciPripojujici(scsm);
		}

		public bool LzePripojit(IBodMrizky bodMrizky)
		{
			return adapterAktivniPripojovani.LzePripojit(bodMrizky);
		}

		public override IVyvojovyDiagram VyvojovyDiagram
		{
			get
			{
				return base.VyvojovyDiagram;
			}

			set
			{
				// The line listens to the diagram it belongs to, so it detaches or reattaches its ends
				// when a symbol they hold is deleted or replaced there.
				var stary = base.VyvojovyDiagram as VyvojovyDiagramGUI;
				if (stary != null)
				{
					stary.NahrazeniSymbolu -= VyvojovyDiagram_NahrazeniSymbolu;
					stary.VymazaniSymbolu -= VyvojovyDiagram_VymazaniSymbolu;
				}
				base.VyvojovyDiagram = value;
				var novy = value as VyvojovyDiagramGUI;
				if (novy != null)
				{
					novy.NahrazeniSymbolu += VyvojovyDiagram_NahrazeniSymbolu;
					novy.VymazaniSymbolu += VyvojovyDiagram_VymazaniSymbolu;
				}
			}
		}

		void VyvojovyDiagram_NahrazeniSymbolu(object sender, NahrazeniSymboluEventArgs e)
		{
			// Replacing this line itself throws. For each end that holds the replaced symbol, the
			// code finds the replacement's grid point whose Urceni matches this end's anchor
			// point. It then runs a disconnect-then-connect command at that point's rounded
			// position. The start end uses the last symbol in the replacement sequence, the far
			// end the first.
			SlozenyPrikaz prsl = new SlozenyPrikaz();

			if (e.Nahrazen == this)
			{
				throw new NotSupportedException();
			}

			IBodMrizky bm;
			Point bod;

			if (e.Nahrazen == Prvni)
			{
				bm = slozenaCara.PrvniKotevniBodMrizky;

				// First throws InvalidOperationException when the replacement's grid has no point
				// with a matching Urceni.
				var bmp = e.PosledniVPosloupnostiNahrazeni.Mrizka.BodyMrizky.First(k => k.Urceni.Equals(bm.Urceni));

				bod = Point.Round(bmp.Pozice);

				prsl.Pridat(vytvorPrikazOdpojeni(PocatecniBodMrizky));

				prsl.Pridat(vytvorPrikazPripojeni(PocatecniBodMrizky, e.PosledniVPosloupnostiNahrazeni, bod));
				prsl.Opakovat();
			}

			if (e.Nahrazen == Druhy)
			{
				bm = slozenaCara.DruhyKotevniBodMrizky;

				var bmp = e.PrvniVPosloupnostiNahrazeni.Mrizka.BodyMrizky.First(k => k.Urceni.Equals(bm.Urceni));

				bod = Point.Round(bmp.Pozice);

				prsl.Pridat(vytvorPrikazOdpojeni(KoncovyBodMrizky));

				prsl.Pridat(vytvorPrikazPripojeni(KoncovyBodMrizky, e.PrvniVPosloupnostiNahrazeni, bod));

				prsl.Opakovat();
			}
		}

		void VyvojovyDiagram_VymazaniSymbolu(object sender, VymazaniSymboluEventArgs e)
		{
			// If this line is deleted, each connected end is detached; if a deleted symbol is held
			// by an end, only that end is detached.
			if (e.Symbol == this)
			{
				SlozenyPrikaz prsl = new SlozenyPrikaz();

				if (JePripojen(PocatecniBodMrizky))
				{
					// The command is built before Odpoj because it captures the current Prvni,
					// which Odpoj clears; the same holds for Druhy below.
					prsl.Pridat(vytvorPrikazOdpojeni(PocatecniBodMrizky));
					Odpoj(PocatecniBodMrizky);
				}

				if (JePripojen(KoncovyBodMrizky))
				{
					prsl.Pridat(vytvorPrikazOdpojeni(KoncovyBodMrizky));
					Odpoj(KoncovyBodMrizky);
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
		/// Undo reattaches the symbol held when the command was built, at the grid point's position
		/// rounded at that moment; redo detaches that point.
		/// </summary>
		protected IPrikazHistorie vytvorPrikazOdpojeni(IBodMrizky bod)
		{
			Action zpet;

			ISymbol s = null;

			Point p = Point.Round(bod.Pozice);

			if (bod == PocatecniBodMrizky)
			{
				s = Prvni;
			}
			else
			{
				s = Druhy;
			}

			zpet = () => Pripoj(bod, s, p);

			return new PrikazHistorie(zpet, () => Odpoj(bod), PrikazHistorie.ZruseniPripojeni);
		}

		protected IPrikazHistorie vytvorPrikazPripojeni(IBodMrizky bod, ISymbol symbol, Point p)
		{
			// Undo detaches and redo attaches the symbol at p; the command is only built here, so
			// callers run it with Opakovat.
			return new PrikazHistorie(() => Odpoj(bod), () => Pripoj(bod, symbol, p), PrikazHistorie.Pripojeni);
		}

		private IPrikazHistorie vytvorPrikazOdpojeni(IKontext pred, IKontext po)
		{
			var kontext = (IKontextove)this;
			return new PrikazHistorie(() => kontext.SetKontext(pred), () => kontext.SetKontext(po), "Zpet = Pripojeni");
		}

		public override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			// After base handling, the diagram is asked for a symbol under the release point. If
			// the current grid point can connect and a symbol is found, a connect command runs
			// there, and any failure goes to Hlaseni instead of propagating.
			ISymbol komponenta = ((IKontejnerKomponent<ISymbol>)VyvojovyDiagram).PosledniKdeJeBodUvnitr(e.Location, true, this);

			if (Mrizka.AktualniBod != null)
				if (LzePripojit(Mrizka.AktualniBod))
					if (komponenta != null)
					{
						IBodMrizky bm = Mrizka.AktualniBod;
						var prc = vytvorPrikazPripojeni(bm, komponenta, e.Location);
						try
						{
							prc.Opakovat();
						}
						catch
						{
							Hlaseni.Chyba("");
						}
					}
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
			// Pressing on a connected, connectable grid point detaches it, so the end can be
			// dragged and reconnected on release.
			base.OnMouseDown(e);

			if (Mrizka.AktualniBod != null)
				if (LzePripojit(Mrizka.AktualniBod))
				{
					if (JePripojen(Mrizka.AktualniBod))
					{
						Odpoj(Mrizka.AktualniBod);
					}
				}
		}

		/// <summary>
		/// Limits connecting to the start and end grid points: any other point returns false before
		/// the base conditions are checked.
		/// </summary>
		class AdapterAktivniPripojovaniSymbolBezPlochy : AdapterAktivniPripojovani
		{
			SymbolGUIBezPlochy s;

			public AdapterAktivniPripojovaniSymbolBezPlochy(SymbolGUIBezPlochy s, IUkotvujici ukotvujici, IPripojujici pripojujici)
				: base(ukotvujici, pripojujici)
			{
				this.s = s;
			}

			public override bool PodminkyPredPripojenim(IBodMrizky bodMrizky, ISymbol komponenta)
			{
				if (bodMrizky != s.PocatecniBodMrizky && bodMrizky != s.KoncovyBodMrizky)
					return false;
				else return base.PodminkyPredPripojenim(bodMrizky, komponenta);
			}
		}
	}
}
