using System;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Plátno, které vykresluje jeden vývojový diagram v daném měřítku.
    /// </summary>
    public class PanelVyvojovehoDiagramu : UserControl
    {
        private IVyvojovyDiagram vyvojovyDiagram;
        private float zoomFaktor = 1.0f;
        private UmistovaciMrizka umistovaciMrizka;

        /// <summary>
        /// Okraj v pixelech, o který je plátno větší než diagram.
        /// </summary>
        private const int okraj = 50;

        public PanelVyvojovehoDiagramu(IVyvojovyDiagram vyvojovyDiagram)
        {
            this.vyvojovyDiagram = vyvojovyDiagram;
            DoubleBuffered = true;
            BackColor = Color.White;
            umistovaciMrizka = new UmistovaciMrizka(this);
            umistovaciMrizka.VzdalenostBoduMrizky = 5;
            vyvojovyDiagram.ZmenaVelikosti += (sender, e) => aktualizujVelikost();
            vyvojovyDiagram.EditaceDiagramu += (sender, e) => { aktualizujVelikost(); Invalidate(); };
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
            return pix * 25.4f / VyvojovyDiagramGUI.Dpi;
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
            grfx.Restore(stav);
        }
    }
}
