/*
 * Abstract base for flowchart symbols that cover an area. The symbol's outline is one GraphicsPath
 * held by gpWrapper, and each subclass draws into it through vytvorKresbuObjektu; Oblast, Pozice,
 * hit tests and drawing are all read back from that path's bounds. A drag on a grid corner goes
 * through zmenitVelikost, which can keep the NormaRozmer aspect ratio, and then through
 * zmenitVelikostVolne, which holds the opposite corner fixed, rebuilds the path, raises the size
 * event and re-initializes the MrizkaPlocha grid. Moves and transforms apply one matrix to both
 * the path and the grid so they stay aligned, and the size and position event overrides re-place
 * the main text field. Serialization copies fields by reflection.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Abstraktní třída symbolu, který v grafickém prostředí zabírá nějakou plochu
    /// </summary>
    [System.Serializable]
	abstract class SymbolGUIPlocha : SymbolGUI, ISymbolPlocha
	{
		private const float tolerance = 0.05f;
		/// <summary>
		/// Grid of handles for this symbol; it is built with this symbol in the constructor,
		/// re-initialized after each rebuild of the path, and moved by the same matrix as the path.
		/// </summary>
		private MrizkaPlocha m;

		/// <summary>
		/// The path is the only record of the symbol's shape and place, so any change of geometry
		/// has to go through it for Oblast, Pozice and hit tests to follow.
		/// </summary>
		private GraphicsPathWrapper gpWrapper = new GraphicsPathWrapper( new GraphicsPath() );
		//vlastní kresba symbolu

                /// <summary>
                /// metoda, podle které se vytvoří kresba objektu
                /// </summary>
                /// <param name="gp"></param>
                /// <param name="oblast"></param>
		protected abstract void vytvorKresbuObjektu(GraphicsPath gp, RectangleF oblast);

		/// <summary>
		/// Resize helper: Pocatek is the fixed corner, and Aktualizovat stretches the rectangle
		/// towards the dragged point.
		/// </summary>
		private PohyblivyRectangleClass pohyblivaOblast = new PohyblivyRectangleClass();

                private TextovePole textovePole;
                public TextovePole TextovePole
                {
                    get { return textovePole; }
                    private set { textovePole = value; }
                }

                private TextovePole identifikacniPole;
                public TextovePole IdentifikacniPole
                {
                    get { return identifikacniPole; }
                    private set { identifikacniPole = value; }
                }

                private TextovePole deskripcniPole;
                public TextovePole DeskripcniPole
                {
                    get { return deskripcniPole; }
                    private set { deskripcniPole = value; }
                }

                /// <summary>
                /// Holds the main, identification and description fields in that order.
                /// </summary>
                private List<TextovePole> textovaPole = new List<TextovePole>();

		/// <summary>
		/// Called from the NormaPix setter, so setting NormaPix redraws the symbol at that size.
		/// </summary>
		private void vytvor()
		{
                    // The rectangle keeps the symbol's top-left corner, so only the size
                    // changes.
                    vytvorKresbuObjektu(gpWrapper.Kresba, new Rectangle(Oblast.Location, NormaPix.Size));
                    m.Inicializuj();
		}

        /// <summary>
        /// Velikost symbolu
        /// </summary>
        public override Rectangle NormaPix
        {
            get
            {
                return base.NormaPix;
            }
            set
            {
                base.NormaPix = value;
                vytvor();
            }
        }

		/// <summary>
		/// These texts are also used as the menu item Names in NaplnMenu.
		/// </summary>
		private static string prizpusobovatTextMenuText = "Přizpůsobovat text";
		private static string kontrolovatVelikostMenuText = "Kontrolovat velikost";

		/// <summary>
		/// Draws the outline only; Kresli fills the path before calling this.
		/// </summary>
		private void kresli(Graphics grfx, Pen pero)
        {
			grfx.DrawPath(pero, gpWrapper.Kresba);
        }

		//konstruktor
		public SymbolGUIPlocha()
		{

			// The grid is created before the text fields.
			m = new MrizkaPlocha(this);
			this.TextovePole = new TextovePole();
			this.IdentifikacniPole = new TextovePole();
			this.DeskripcniPole = new TextovePole();

			this.textovaPole.Add(this.TextovePole);
			this.textovaPole.Add(this.IdentifikacniPole);
			this.textovaPole.Add(this.DeskripcniPole);
		}

		/// <summary>
		/// Data, která definují kresbu symbolu (body, typy bodu)
		/// </summary>
		public PathData UdajeOKresbe
		{
			get
			{
				return gpWrapper.Kresba.PathData;
			}
		}

		private bool kontrolovatVelikostSymbolu;
		/// <summary>
		/// Určuje zda se symbol bude "snapovovat" na minimální velikost
		/// </summary>
		public bool KontrolovatVelikost
		{
			get { return kontrolovatVelikostSymbolu; }
			set
			{
				// The flag is stored before the redraw. Turning it off leaves the current shape
				// unchanged.
				kontrolovatVelikostSymbolu = value;
				//pokud se provede natvrdo zapnutí, aktualizuje se velikost tak, aby přesně odpovídala normě
				if (value) vytvoritKresbuKontrolovatVelikost(Oblast);
			}
		}

        /// <summary>
        /// Vytvoří kresbu v závislosti na tom, zda je povoleno snapovani na minimální velikost
        /// </summary>
        /// <param name="rf"></param>
		private void vytvoritKresbuKontrolovatVelikost(RectangleF rf)
		{
			// Keeps the width and derives the height from the norm's height-to-width ratio. The
			// float casts avoid integer division. Example: Sirka 60, Vyska 40 and width 150 give
			// height 100. The event delta is the new bounds minus the rounded rectangle passed in.
			Rectangle predZmenou = Rectangle.Round(rf);
			rf.Height = (float)NormaRozmer.Vyska / (float)NormaRozmer.Sirka * rf.Width;
			vytvorKresbuObjektu(gpWrapper.Kresba, rf);
			// Read after the rebuild, so this is the new bounds.
			Rectangle k = Oblast;
			OnZmenaVelikosti(new ZmenaVelikostiEventArgs(k.Size, Size.Subtract(k.Size, predZmenou.Size)));
			m.ReInicializuj();
		}

		/// <summary>
		/// Změní velikost symbolu někde pří mřížce
		/// </summary>
		/// <param name="bod"></param>
		/// <param name="dx"></param>
		/// <param name="dy"></param>
		protected override void zmenitVelikost(IBodMrizky bod, int dx, int dy)
		{
			// Enum.IsDefined with a string checks the name, so any point whose Urceni name is not
			// a BodyMrizkyPlocha member is ignored.
			if (!Enum.IsDefined(typeof(BodyMrizkyPlocha), bod.Urceni.ToString())) return;
			// With size control on, dy is ignored and the height follows from the width.
			if (KontrolovatVelikost)
			{
				//výpočet pohyblivé oblasti tak, aby měřila vždy minimální velikost
				pohyblivaOblast.Pocatek = fixPoint(bod);
				RectangleF oblast = gpWrapper.Kresba.GetBounds();
				float newWidth = oblast.Width + dx;
				BodyMrizkyPlocha urceni = (BodyMrizkyPlocha)bod.Urceni;
				// On the left corners a positive dx shrinks the width. Example: width 100 and dx
				// 10 give 90.
				if (urceni == BodyMrizkyPlocha.LevyHorni || urceni == BodyMrizkyPlocha.LevyDolni)
					newWidth = oblast.Width - dx;

                                // Height is scaled by the ratio of the new width, e.g.
                                // width 100, height 50, new width 120 gives ratio 1.2 and height 60.
                                float ratio = newWidth / oblast.Width;
                                int newHeight = (int)Math.Round(oblast.Height * ratio);

                                // The corner moves by dx and by the change of height, which goes
                                // upwards for the top corners.
                                int dh = newHeight - (int)Math.Round(oblast.Height);
                                if (urceni == BodyMrizkyPlocha.LevyHorni || urceni == BodyMrizkyPlocha.PravyHorni) dh = -dh;
                                // The computed height change replaces dy, so the resize still
                                // anchors through the same free path.
                                zmenitVelikostVolne(bod, dx, dh);
			}
			else
				zmenitVelikostVolne(bod, dx, dy);

		}

		/// <summary>
		/// Returns the corner diagonal to the dragged one, which stays in place during the resize.
		/// Any value other than the four corners throws.
		/// </summary>
		private Point fixPoint(IBodMrizky bod)
		{
			Rectangle oblast = Oblast;
			switch ((BodyMrizkyPlocha)bod.Urceni)
			{
				case BodyMrizkyPlocha.LevyHorni:
					return new Point(oblast.Right, oblast.Bottom);
				case BodyMrizkyPlocha.PravyHorni:
					return new Point(oblast.Left, oblast.Bottom);
				case BodyMrizkyPlocha.LevyDolni:
					return new Point(oblast.Right, oblast.Top);
				case BodyMrizkyPlocha.PravyDolni:
					return new Point(oblast.Left, oblast.Top);
				default:
					throw new Exception();
			}
		}

        /// <summary>
        /// Voleně změní velikost symbolu - natáhne nejédnou stranu
        /// </summary>
        /// <param name="bod"></param>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
		private void zmenitVelikostVolne(IBodMrizky bod, int dx, int dy)
		{
			PointF bodPohybu;
			// Captured before the rebuild so the event can report the change of size.
			Rectangle oldOblast = Oblast;
			RectangleF oblast = gpWrapper.Kresba.GetBounds();
			pohyblivaOblast.Pocatek = fixPoint(bod);
			switch ((BodyMrizkyPlocha)bod.Urceni)
			{
				case BodyMrizkyPlocha.LevyHorni:
					// The dragged corner of the current bounds is shifted by the drag. Example:
					// for PravyDolni, with Right 100, Bottom 50, dx 20 and dy 10, the point
					// becomes (120,60).
					bodPohybu = new PointF(oblast.Left + dx, oblast.Top + dy);
					break;
				case BodyMrizkyPlocha.PravyHorni:
					bodPohybu = new PointF(oblast.Right + dx, oblast.Top + dy);
					break;
				case BodyMrizkyPlocha.LevyDolni:
					bodPohybu = new PointF(oblast.Left + dx, oblast.Bottom + dy);
					break;
				case BodyMrizkyPlocha.PravyDolni:
					bodPohybu = new PointF(oblast.Right + dx, oblast.Bottom + dy);
					break;
				default:
					throw new Exception();
			}

			pohyblivaOblast.Aktualizovat(Point.Round(bodPohybu));
			oblast = pohyblivaOblast.PohyblivyRectangle;
			// If the new rectangle has no positive width and height, the path, the grid and the
			// events are left as they were.
			if (oblast.Width > 0 && oblast.Height > 0)
			{
				vytvorKresbuObjektu(gpWrapper.Kresba, oblast);

				Rectangle obl = Rectangle.Round(oblast);
				OnZmenaVelikosti(new ZmenaVelikostiEventArgs(obl.Size, Size.Subtract(obl.Size, oldOblast.Size)));
				m.ReInicializuj();
			}
		}

        /// <summary>
        /// Zvětší/zmenší symbol v daném směru
        /// </summary>
        /// <param name="bod"></param>
        /// <param name="scale"></param>
		private void zmenitVelikost(IBodMrizky bod, float scale)
		{
			// Scales the path and grid by the same factor in both directions and keeps the corner
			// opposite the dragged one fixed. Example: bounds at (10,10), size 100x50, scale 1.2,
			// LevyHorni: the size becomes 120x60 and the offset (-10,0), so the bottom-right stays
			// at (110,60).
			RectangleF oblast = gpWrapper.Kresba.GetBounds();
			float height = oblast.Height * scale;
			float width = oblast.Width * scale;
			if (width > 0 && height > 0)
			{
				PointF offset = default(PointF);
				PointF offset2 = oblast.Location;

				using (Matrix m = new Matrix())
				{
					m.Reset();
					// The path is moved to the origin first, so the scaling does not also shift
					// it.
					m.Translate(-offset2.X, -offset2.Y);

					float rw = width / oblast.Width;
					float rh = height / oblast.Height;
					m.Scale(rw, rh, MatrixOrder.Append);

					switch ((BodyMrizkyPlocha)bod.Urceni)
					{
						case BodyMrizkyPlocha.LevyHorni:
							offset.X = offset2.X - (width - oblast.Width);
							offset.Y = offset2.Y - (height - oblast.Height);
							break;
						case BodyMrizkyPlocha.PravyHorni:
							offset.X = offset2.X;
							offset.Y = offset2.Y - (height - oblast.Height);
							break;
						case BodyMrizkyPlocha.LevyDolni:
							offset.X = offset2.X - (width - oblast.Width);
							offset.Y = offset2.Y;
							break;
						case BodyMrizkyPlocha.PravyDolni:
							offset.X = offset2.X;
							offset.Y = offset2.Y;
							break;
					}
					m.Translate(offset.X, offset.Y, MatrixOrder.Append);
					gpWrapper.Kresba.Transform(m);
					Mrizka.Transform(m);
				}
                // The shift of the top-left corner; a position event is raised only when that
                // corner moved, which PravyDolni never does.
                Point celkOffset = Point.Round(new PointF(offset.X - offset2.X, offset.Y - offset2.Y));
                if (offset.X != offset2.X || offset.Y != offset2.Y)
                    OnZmenaPozice(new ZmenaPoziceEventArgs(this.Pozice, celkOffset, PricinaZmenyPozice.Zvetseni));
				// Oblast is already the new bounds while oblast still holds the old ones, so the
				// delta is new minus old.
				OnZmenaVelikosti(new ZmenaVelikostiEventArgs(Oblast.Size, Size.Subtract(Oblast.Size, Size.Round(oblast.Size))));
			}
		}
		public override bool JeBodUvnitr(Point point)
		{
			return gpWrapper.Kresba.IsVisible(point);
		}

		public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
		{
			// Fill first, then the outline on top, then the main text field drawn with a null pen.
			grfx.FillPath(stetec, gpWrapper.Kresba);
			kresli(grfx, pero);
			TextovePole.Kresli(grfx, null, stetec);
		}

		/// <summary>
		/// One translation is applied to both the path and the grid, so the handles follow the
		/// shape.
		/// </summary>
		protected override void zmenitPozici(int dx, int dy)
		{
			using (Matrix m = new Matrix())
			{
				m.Reset();
				m.Translate(dx, dy);

				gpWrapper.Kresba.Transform(m);
				Mrizka.Transform(m);
			}
			OnZmenaPozice(new ZmenaPoziceEventArgs(this.Pozice, new Point(dx, dy), PricinaZmenyPozice.Posun));
		}

		public override Point Pozice
		{
			get
			{
				// Position is the centre of the path bounds, rounded.
				return Point.Round(PomocneMetody.Stred(gpWrapper.Kresba.GetBounds()));
			}
			set
			{
				// Converts the target centre into an offset. Example: centre (50,30) and value
				// (60,25) give dx 10 and dy -5.
				Point p = Pozice;
				int dx = value.X - p.X;
				int dy = value.Y - p.Y;
				ZmenitPozici(dx, dy);
			}
		}

		public override Rectangle Oblast
		{
			get
			{
				// Rounded path bounds, so any fractional geometry is rounded here.
				return Rectangle.Round(gpWrapper.Kresba.GetBounds());
			}
			set
			{
				if (KontrolovatVelikost)
				{
					vytvoritKresbuKontrolovatVelikost(value);
				}
				else
				{
					vytvorKresbuObjektu(gpWrapper.Kresba, value);
					m.ReInicializuj();
				}
				// Raised in both branches; with size control on, vytvoritKresbuKontrolovatVelikost
				// has already raised one with real sizes.
				OnZmenaVelikosti(new ZmenaVelikostiEventArgs(Size.Empty, Size.Empty));
			}
		}

		public virtual Point LeveUkotveni()
		{
			Rectangle oblast = Oblast;
			// Anchors sit at side midpoints; integer division rounds down, so height 51 gives an
			// offset of 25.
			return new Point(oblast.X, oblast.Y + oblast.Height / 2);
		}

		public virtual Point PraveUkotveni()
		{
			Rectangle oblast = Oblast;
			return new Point(oblast.X + oblast.Width, oblast.Y + oblast.Height / 2);
		}

		public virtual Point DolniUkotveni()
		{
			Rectangle oblast = Oblast;
			return new Point(oblast.X + oblast.Width / 2, oblast.Y + oblast.Height);
		}

		public virtual Point HorniUkotveni()
		{
			Rectangle oblast = Oblast;
			return new Point(oblast.X + oblast.Width / 2, oblast.Y);
		}

		private void aktualizujTexty()
		{
                    // Only the main field is placed; the identification and description fields are
                    // not updated here.
                    this.TextovePole.UmisteniTextu = this.UmisteniTextu;
		}

		protected override void OnZmenaVelikosti(ZmenaVelikostiEventArgs e)
		{
			// The base event runs first, then the text is re-placed at the new bounds.
			base.OnZmenaVelikosti(e);
			aktualizujTexty();
		}

		protected override void OnZmenaPozice(ZmenaPoziceEventArgs e)
		{
			base.OnZmenaPozice(e);
			aktualizujTexty();

			if (e.PricinaZmeny == PricinaZmenyPozice.Posun)
			{
			}
		}


		/// <summary>
		/// Mřížka symbolu
		/// </summary>
		public override IMrizka Mrizka
		{
			get { return m; }
		}

		public override bool JeBodNaObrysu(Point point)
		{
			// The shared OutlinePenPlocha sets how close to the outline a point has to be to count
			// as a hit.
			return gpWrapper.Kresba.IsOutlineVisible(point, SpolecneObjekty.OutlinePenPlocha);
		}

		public string Text
		{
			get { return this.TextovePole.Text; }
			set { this.TextovePole.Text = value; }
		}

		#region IDeskripcni Members

		private string identifikator;
		public string Identifikator
		{
			get
			{
				return identifikator;
			}
			set
			{
				identifikator = value;
			}
		}

		private string deskriptor;
		public string Deskriptor
		{
			get
			{
				return deskriptor;
			}
			set
			{
				deskriptor = value;
			}
		}

		#endregion

		#region IIdentifikujici Members

		/// <summary>
		/// Subclasses can override this to place the text elsewhere; the default is the whole
		/// bounds.
		/// </summary>
		public virtual Rectangle UmisteniTextu
		{
			get { return this.Oblast; }
		}

		public Rectangle UmisteniIdentifikatoru
		{
			get { throw new NotSupportedException(); }
		}

		public Rectangle UmisteniDeskriptoru
		{
			get { throw new NotSupportedException(); }
		}

		#endregion

		public override void Transform(Matrix m)
		{
                        // A copy of the caller's matrix is applied to both the path and the grid,
                        // then disposed. No size or position event is raised, and only the text is
                        // re-placed.
                        Matrix temp = m.Clone();
			gpWrapper.Kresba.Transform(temp);
			Mrizka.Transform(temp);
			temp.Dispose();
			aktualizujTexty();
		}

		public override void NaplnMenu(ContextMenuStrip menu)
		{
			// Clears the menu first, so earlier items are replaced; the check marks show the
			// current state.
			menu.Items.Clear();
			ToolStripMenuItem i_prizpusobovatText = new ToolStripMenuItem(prizpusobovatTextMenuText, null, prizpusobovatText_Click);
			i_prizpusobovatText.Name = i_prizpusobovatText.Text;
			i_prizpusobovatText.Checked = TextovePole.PromennaVelikostTextu;

			ToolStripMenuItem i_kontrolovatVelikost = new ToolStripMenuItem(kontrolovatVelikostMenuText, null, kontrolovatVelikost_Click);
			i_kontrolovatVelikost.Name = i_kontrolovatVelikost.Text;
			i_kontrolovatVelikost.Checked = KontrolovatVelikost;
			menu.Items.Add(i_prizpusobovatText);
			menu.Items.Add(i_kontrolovatVelikost);
		}

		private void kontrolovatVelikost_Click(object sender, EventArgs e)
		{
			// Goes through the property, so turning it on resizes the shape at once.
			KontrolovatVelikost = !KontrolovatVelikost;
			(sender as ToolStripMenuItem).Checked = KontrolovatVelikost;
		}

		private void prizpusobovatText_Click(object sender, EventArgs e)
		{
			TextovePole.PromennaVelikostTextu = !TextovePole.PromennaVelikostTextu;
			(sender as ToolStripMenuItem).Checked = TextovePole.PromennaVelikostTextu;
		}

		public override GraphicsPath KopieKresby
		{
			// A clone, so changes made by the caller do not affect the symbol.
			get { return (GraphicsPath)gpWrapper.Kresba.Clone(); }
		}

		#region serializace
		/// <summary>
		/// Restores each field that FormatterServices lists for the runtime type, keyed by field
		/// Name. GetObjectData writes from the same list, so the names match.
		/// </summary>
		protected SymbolGUIPlocha(SerializationInfo info, StreamingContext context)
		{
			Type t = GetType();
			MemberInfo[] obj = FormatterServices.GetSerializableMembers(t, context);
			for (int i = 0; i < obj.Length; i++)
			{
				FieldInfo field = (FieldInfo)obj[i];
				field.SetValue(this, info.GetValue(field.Name, field.FieldType));
			}
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Type t = GetType();
			MemberInfo[] i = FormatterServices.GetSerializableMembers(t, context);
			for (int j = 0; j < i.Length; j++)
			{
				info.AddValue(i[j].Name, (i[j] as FieldInfo).GetValue(this));
			}
		}

		#endregion
		/// <summary>
		/// Forwards to the main text field.
		/// </summary>
		public bool PromennaVelikostTextu
		{
			get
			{
				return TextovePole.PromennaVelikostTextu;
			}
			set
			{
				TextovePole.PromennaVelikostTextu = value;
			}
		}

		public float VelikostTextu
		{
			get
			{
				return TextovePole.VelikostTextu;
			}
			set
			{
				TextovePole.VelikostTextu = value;
			}
		}
	}
}
