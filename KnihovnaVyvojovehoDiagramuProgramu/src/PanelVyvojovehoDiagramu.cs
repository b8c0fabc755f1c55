using System;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Plátno, které vykresluje jeden vývojový diagram v daném měřítku a předává mu práci myší,
    /// klávesnicí a přetahování z palety.
    /// </summary>
    public class PanelVyvojovehoDiagramu : UserControl
    {
        private IVyvojovyDiagram vyvojovyDiagram;
        private float zoomFaktor = 1.0f;
        private UmistovaciMrizka umistovaciMrizka;

        /// <summary>
        /// Blok naposledy vybraný kliknutím; s ním pracuje klávesa Delete a jeho úchyty se kreslí.
        /// </summary>
        private IBlok vybranyBlok;

        /// <summary>
        /// Manipulátor bloku, který je právě tažen myší, jinak null.
        /// </summary>
        private IManipulator manipulator;

        /// <summary>
        /// Příznak, že se myší táhne obdélník výběru.
        /// </summary>
        private bool vybirani;

        /// <summary>
        /// Kontextové menu, které před každým zobrazením naplní blok nebo symbol pod myší.
        /// </summary>
        private ContextMenuStrip menu = new ContextMenuStrip();

        /// <summary>
        /// Okraj v pixelech, o který je plátno větší než diagram.
        /// </summary>
        private const int okraj = 50;

        public PanelVyvojovehoDiagramu(IVyvojovyDiagram vyvojovyDiagram)
        {
            this.vyvojovyDiagram = vyvojovyDiagram;
            DoubleBuffered = true;
            BackColor = Color.White;
            AllowDrop = true;
            umistovaciMrizka = new UmistovaciMrizka(this);
            umistovaciMrizka.VzdalenostBoduMrizky = 5;
            vyvojovyDiagram.ZmenaVelikosti += (sender, e) => aktualizujVelikost();
            vyvojovyDiagram.EditaceDiagramu += (sender, e) => { aktualizujVelikost(); Invalidate(); };
            // Položka menu mění diagram až ve své obsluze, proto se plátno obnoví až po ní.
            menu.ItemClicked += (sender, e) => BeginInvoke((Action)(() => { aktualizujVelikost(); Invalidate(); }));
            aktualizujVelikost();
        }

        /// <summary>
        /// Vývojový diagram, který plátno zobrazuje.
        /// </summary>
        public IVyvojovyDiagram VyvojovyDiagram { get { return vyvojovyDiagram; } }

        /// <summary>
        /// Měřítko zobrazení; hodnota zůstává vždy větší než nula.
        /// </summary>
        public float ZoomFaktor
        {
            get { return zoomFaktor; }
            set
            {
                if (value < 0.1f) return;
                zoomFaktor = value;
                aktualizujVelikost();
                Invalidate();
            }
        }

        /// <summary>
        /// Přepočítá bod plátna na bod diagramu podle měřítka.
        /// </summary>
        public Point PrepocitatPodleMeritka(Point bod)
        {
            return new Point((int)Math.Round(bod.X / zoomFaktor), (int)Math.Round(bod.Y / zoomFaktor));
        }

        public int MmToPix(int mm)
        {
            return PomocneMetody.MmToPix(mm, VyvojovyDiagramGUI.Dpi);
        }

        public float PixToMm(int pix)
        {
            return PomocneMetody.PixToMm(pix, VyvojovyDiagramGUI.Dpi);
        }

        /// <summary>
        /// Nastaví velikost plátna podle diagramu a měřítka, aby stránka mohla posouvat.
        /// </summary>
        private void aktualizujVelikost()
        {
            Size diagram = Size.Add(vyvojovyDiagram.RozmerDiagramu, new Size(vyvojovyDiagram.Pozice) + new Size(okraj, okraj));
            Size = new Size(Math.Max(MinimumSize.Width, (int)(diagram.Width * zoomFaktor)),
                Math.Max(MinimumSize.Height, (int)(diagram.Height * zoomFaktor)));
        }

        /// <summary>
        /// Provede úpravu diagramu; chybu, kterou knihovna ohlásí, ukáže uživateli.
        /// </summary>
        private void proved(Action uprava)
        {
            try
            {
                uprava();
            }
            catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is InvalidOperationException)
            {
                Hlaseni.Chyba(ex.Message);
            }
            aktualizujVelikost();
            Invalidate();
        }

        #region Přetahování z palety

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = e.Data.GetDataPresent(typeof(Norma.Symboly)) || e.Data.GetDataPresent(typeof(StrukturyDiagramu))
                ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            Point bod = PrepocitatPodleMeritka(PointToClient(new Point(e.X, e.Y)));
            if (e.Data.GetDataPresent(typeof(Norma.Symboly)))
                proved(() => vlozSymbol((Norma.Symboly)e.Data.GetData(typeof(Norma.Symboly)), bod));
            else if (e.Data.GetDataPresent(typeof(StrukturyDiagramu)))
                proved(() => vlozStrukturu((StrukturyDiagramu)e.Data.GetData(typeof(StrukturyDiagramu)), bod));
        }

        /// <summary>
        /// Vloží symbol na nejbližší spoj, jinak do prázdné posloupnosti pod bodem; anotaci připojí
        /// jako komentář k bloku pod bodem.
        /// </summary>
        private void vlozSymbol(Norma.Symboly symbol, Point bod)
        {
            if (symbol == Norma.Symboly.Anotace)
            {
                IBlok blok = vyvojovyDiagram.VyberBlokNaPozici(bod);
                if (blok == null) throw new ArgumentException("Komentář lze připojit jen k bloku.");
                vyvojovyDiagram.PridatKomentar(blok);
                return;
            }
            ISpoj spoj = vyvojovyDiagram.NajdiNejblizsiSpoj(bod, kolemBodu(vyvojovyDiagram.Prostor(symbol, bod)));
            if (spoj != null) vyvojovyDiagram.Pridat(symbol, spoj);
            else vyvojovyDiagram.Pridat(symbol, bod);
        }

        /// <summary>
        /// Posune prostor tak, aby jeho střed ležel v bodě puštění, kde je kurzor myši.
        /// </summary>
        private static Rectangle kolemBodu(Rectangle prostor)
        {
            prostor.Offset(-prostor.Width / 2, -prostor.Height / 2);
            return prostor;
        }

        private void vlozStrukturu(StrukturyDiagramu struktura, Point bod)
        {
            ISpoj spoj = vyvojovyDiagram.NajdiNejblizsiSpoj(bod, kolemBodu(vyvojovyDiagram.Prostor(struktura, bod)));
            if (spoj != null) vyvojovyDiagram.Pridat(struktura, spoj);
            else vyvojovyDiagram.Pridat(struktura, bod);
        }

        #endregion

        #region Myš a klávesnice

        /// <summary>
        /// Převede událost myši na souřadnice diagramu.
        /// </summary>
        private MouseEventArgs podleMeritka(MouseEventArgs e)
        {
            Point bod = PrepocitatPodleMeritka(e.Location);
            return new MouseEventArgs(e.Button, e.Clicks, bod.X, bod.Y, e.Delta);
        }

        /// <summary>
        /// Blok pod bodem; úchyty vybraného bloku mají přednost, aby šlo měnit jeho velikost.
        /// </summary>
        private IBlok blokPodBodem(Point bod)
        {
            if (vybranyBlok != null && vybranyBlok.Mrizka != null && vybranyBlok.Mrizka.Nejblizsi(bod, x => x.JeBodUvnitr(bod)) != null)
                return vybranyBlok;
            return vyvojovyDiagram.VyberBlokNaPozici(bod);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Select();
            MouseEventArgs m = podleMeritka(e);
            IBlok blok = blokPodBodem(m.Location);
            if (e.Button == MouseButtons.Right)
            {
                ukazMenu(blok, e.Location);
                return;
            }
            if (e.Button != MouseButtons.Left) return;
            if (blok == null || blok is IBlokProgramu)
            {
                vybranyBlok = null;
                vybirani = true;
                vyvojovyDiagram.UkoncitVyber(false);
                vyvojovyDiagram.Vyber.Pocatek = m.Location;
                vyvojovyDiagram.Vyber.Aktualizovat(m.Location);
            }
            else
            {
                vybranyBlok = blok;
                VyvojovyDiagram.Blok b = blok as VyvojovyDiagram.Blok;
                if (b != null) b.UmistovaciMrizka = umistovaciMrizka;
                manipulator = blok.VytvorManipulator();
                proved(() => manipulator.OnMouseDown(m));
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MouseEventArgs m = podleMeritka(e);
            if (manipulator != null)
            {
                manipulator.OnMouseMove(m);
                Invalidate();
            }
            else if (vybirani)
            {
                vyvojovyDiagram.AktualizovatVyber(m.Location);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseEventArgs m = podleMeritka(e);
            if (manipulator != null)
            {
                IManipulator tazeny = manipulator;
                manipulator = null;
                proved(() => tazeny.OnMouseUp(m));
            }
            else if (vybirani)
            {
                vybirani = false;
                vyvojovyDiagram.AktualizovatVyber(m.Location);
                vyvojovyDiagram.UkoncitVyber(true);
                Invalidate();
            }
        }

        /// <summary>
        /// Dvojklik na symbol nebo komentář otevře dialog pro zadání jeho textu.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            IPrimitivniBlok blok = vyvojovyDiagram.VyberBlokNaPozici(PrepocitatPodleMeritka(e.Location)) as IPrimitivniBlok;
            if (blok == null) return;
            ITextove textove = blok.Symbol as ITextove;
            IAnotace anotace = blok.Symbol as IAnotace;
            if (textove == null && anotace == null) return;
            using (FormTextSymbolu form = new FormTextSymbolu())
            {
                form.TextSymbolu = textove != null ? textove.Text : anotace.Text;
                if (form.ShowDialog(this) != DialogResult.OK) return;
                if (textove != null) textove.Text = form.TextSymbolu;
                else anotace.Text = form.TextSymbolu;
            }
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete && vybranyBlok != null)
            {
                IBlok blok = vybranyBlok;
                proved(() => { vyvojovyDiagram.OdstranBlok(blok); vybranyBlok = null; });
            }
        }

        /// <summary>
        /// Ukáže kontextové menu bloku, u primitivního bloku menu jeho symbolu.
        /// </summary>
        private void ukazMenu(IBlok blok, Point bod)
        {
            if (blok == null) return;
            menu.Items.Clear();
            IPrimitivniBlok primitivni = blok as IPrimitivniBlok;
            if (primitivni != null) primitivni.Symbol.NaplnMenu(menu);
            else blok.NaplnMenu(menu);
            if (menu.Items.Count > 0) menu.Show(this, bod);
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics grfx = e.Graphics;
            var stav = grfx.Save();
            using (Pen pero = new Pen(Color.Gainsboro, 0.1f))
                umistovaciMrizka.Kresli(grfx, pero, null);
            grfx.Restore(stav);
            stav = grfx.Save();
            grfx.ScaleTransform(zoomFaktor, zoomFaktor);
            vyvojovyDiagram.Kresli(grfx, Pens.Black, Brushes.Black);
            using (Pen pero = new Pen(Color.Blue) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
            {
                foreach (ISymbol symbol in vyvojovyDiagram.Aktivni)
                    grfx.DrawRectangle(pero, symbol.Oblast);
                if (vybirani)
                    vyvojovyDiagram.Vyber.Kresli(grfx, pero, null);
            }
            if (vybranyBlok != null && vybranyBlok.Mrizka != null)
                vybranyBlok.Mrizka.Kresli(grfx, Pens.Black, Brushes.White);
            grfx.Restore(stav);
            stav = grfx.Save();
            umistovaciMrizka.ObnovPravitka(grfx);
            grfx.Restore(stav);
        }
    }
}
