/*
 * Hosts one flowchart panel in a scrollable tab page and turns mouse input into scrolling and
 * zooming. The constructor adds the panel as the first child, which the Panel property depends on
 * by reading Controls[0]. Ctrl with the wheel changes the panel's zoom factor by 0.1 per notch.
 * Resizing keeps the panel at least the visible area plus padding, so scrollbars stay available.
 * While the panel captures the mouse, moving past the page's edges auto-scrolls.
 */
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using VyvojovyDiagramProgramu.Prikazy;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VyvojovyDiagramProgramu
{
    internal  class DiagramTabPage : TabPage
    {
        private float meritko_delta = 0.1f;
        /// <summary>
        /// Pixels added to both the width and the height of the panel's minimum size; an 800x600
        /// display area gives a 900x700 minimum.
        /// </summary>
        private int padding = 100;
        public DiagramTabPage(string text, IVyvojovyDiagram vyvojovyDiagram) : base(text)
        {
            PanelVyvojovehoDiagramu panel_v_d = new PanelVyvojovehoDiagramu(vyvojovyDiagram);
            panel_v_d.MinimumSize = DisplayRectangle.Size;
            panel_v_d.MouseEnter += panel_MouseEnter;
            // Panel casts Controls[0], so adding any other control ahead of this one would break
            // that cast.
            Controls.Add(panel_v_d); //dát jako první element do tabControlu
            Name = text;
            AutoScroll = true;
            HorizontalScroll.Enabled = true;
            VerticalScroll.Enabled = true;
            // Matching colours make any area the panel does not cover look the same as the panel.
            BackColor = panel_v_d.BackColor;
        }

        protected override void OnMouseWheel(MouseEventArgs e) {
            base.OnMouseWheel(e);
            // The equality test means only Ctrl alone zooms; Ctrl+Shift does not.
            if (ModifierKeys == Keys.Control) { //pokud ctrl scrolluju
                // Only the sign of Delta is used: a negative value zooms out by 0.1 and any other
                // value zooms in, whatever the wheel distance.
                zoomDelta(e.Delta);
            }
        }
        private void panel_MouseEnter(object sender, EventArgs e) {
            if (!Panel.Focused) { Panel.Select(); }//kvůli tomu aby po vytvoření jiného panelu byl okamžitě vybrán a volnýMys se vykresloval (panel musí být vybraný)
        }
        /// <summary>
        /// Moves the vertical scroll by one SmallChange, down for a positive sign and up otherwise,
        /// clamped to the range; at Value 95, SmallChange 10 and Maximum 100 it lands on 100.
        /// </summary>
        private void scrollDelta(int znaminko) {
            int posun = VerticalScroll.SmallChange;
            int hodnota_y = VerticalScroll.Value;
            int max_y = VerticalScroll.Maximum;
            int min_y = VerticalScroll.Minimum;

            if (znaminko > 0) {
                if (hodnota_y + posun <= max_y) hodnota_y += posun;
                else hodnota_y = max_y;
            }
            else {
                if (hodnota_y - posun >= min_y) hodnota_y -= posun;
                else hodnota_y = min_y;
            }
            VerticalScroll.Value = hodnota_y;
        }
        private void zoomDelta(int znaminko) {
            if (znaminko < 0) Panel.ZoomFaktor -= meritko_delta;
            else Panel.ZoomFaktor += meritko_delta;
        }
        /// <summary>
        /// A negative wheel delta scrolls down or zooms out, depending on whether Ctrl alone is
        /// held; an exception's message is passed to Hlaseni.Chyba instead of propagating.
        /// </summary>
        private void scrollNeboZoom(int delta) {
            try {
                if (ModifierKeys != Keys.Control) {
                    if (delta < 0) scrollDelta(1); else scrollDelta(-1);
                }
                else {
                    if (delta < 0) zoomDelta(-1); else zoomDelta(1);
                }
            }
            catch (Exception e) {
                Hlaseni.Chyba(e.Message);
            }
        }
        public PanelVyvojovehoDiagramu Panel { get { return (PanelVyvojovehoDiagramu)Controls[0]; } }
        protected override void OnSizeChanged(EventArgs e) { //změna velikosti okýnka (např. zvětšením maximalize okýnka)
            base.OnSizeChanged(e);
            Panel.MinimumSize = Size.Add(DisplayRectangle.Size,new Size(padding,padding)); //DisplayRectangle je jako clientarea a proto až po 'ADDU' je to správné + padding dva
        }
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            // Cursor.Position is in screen coordinates, so the client area is converted to screen
            // space before comparing. Each move past an edge scrolls one SmallChange, but only if
            // the new value stays in range; unlike scrollDelta, nothing is clamped.
            if (Panel.Capture) {
                Point mys = Cursor.Position;
                int o_x = HorizontalScroll.SmallChange;
                int o_y = VerticalScroll.SmallChange;
                Rectangle okynko = RectangleToScreen(ClientRectangle);
                if (mys.X > okynko.Right) { 
                    if ((HorizontalScroll.Value + o_x) <= HorizontalScroll.Maximum) HorizontalScroll.Value += o_x; 
                }
                if (mys.X < okynko.Left) { 
                    if ((HorizontalScroll.Value - o_x) >= HorizontalScroll.Minimum) HorizontalScroll.Value -= HorizontalScroll.SmallChange; 
                }

                if (mys.Y > okynko.Bottom) {
                    if ((VerticalScroll.Value + o_y) <= VerticalScroll.Maximum) VerticalScroll.Value += VerticalScroll.SmallChange; 
                }
                if (mys.Y < okynko.Top) { 
                    if ((VerticalScroll.Value - o_y) >= VerticalScroll.Minimum) VerticalScroll.Value -= o_y; 
                }                                                                                                                       
            }
        }
        /// <summary>
        /// Returning the current display location as the target leaves the scroll position
        /// unchanged when a child gains focus.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl) { //Makne to že u nic focusnutého se nezopakuje scroll (micknutí)- pokud nekam kliknu tak tabpage scrollne vždy na Panel.
            return DisplayRectangle.Location;
        }
    }
}
