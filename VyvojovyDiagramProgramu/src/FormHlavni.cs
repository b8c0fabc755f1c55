/*
 * Builds the main window: a symbol palette docked left, diagram tabs filling the rest, and a menu
 * whose items each run a command. The first diagram is created at startup through the same command
 * as its menu item, and each further diagram lands on a new selected tab via PridatDiagram.
 */
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using VyvojovyDiagramProgramu.Prikazy;

namespace VyvojovyDiagramProgramu
{
    /// <summary>
    /// Hlavní okno: paleta symbolů vedle záložek s diagramy a menu s příkazy.
    /// </summary>
    public class FormHlavni : Form
    {
        private MenuStrip menu = new MenuStrip();
        private UserControlKomponenty komponenty = new UserControlKomponenty();
        private TabControl tabControlDiagramy = new TabControl();
        private int pocetDiagramu;

        public FormHlavni()
        {
            Text = "Vývojový diagram programu";
            ClientSize = new System.Drawing.Size(1000, 700);
            tabControlDiagramy.Dock = DockStyle.Fill;
            komponenty.Dock = DockStyle.Left;
            komponenty.Width = 220;
            Prikaz novyDiagram = new PrikazNovyDiagram(this);
            pridejPrikaz("Nový diagram", novyDiagram);
            pridejPrikaz("Kód", new PrikazKod(this));
            // The Fill control is added first because WinForms docks controls in reverse order of
            // the collection. The menu and palette therefore take their edges before the tabs fill
            // what is left.
            Controls.Add(tabControlDiagramy);
            Controls.Add(komponenty);
            Controls.Add(menu);
            MainMenuStrip = menu;
            // Runs after the controls are in place so the first diagram gets a tab.
            novyDiagram.Vykonej();
        }

        private void pridejPrikaz(string text, Prikaz prikaz)
        {
            // The lambda captures prikaz, so each item runs its own command.
            menu.Items.Add(text, null, (sender, e) => prikaz.Vykonej());
        }

        internal TabControl Diagramy { get { return tabControlDiagramy; } }

        /// <summary>
        /// Vývojový diagram na vybrané záložce, nebo null, není-li žádná.
        /// </summary>
        internal IVyvojovyDiagram AktualniDiagram
        {
            get
            {
                // Null when no tab is selected or the selected tab is not a DiagramTabPage.
                DiagramTabPage stranka = tabControlDiagramy.SelectedTab as DiagramTabPage;
                return stranka == null ? null : stranka.Panel.VyvojovyDiagram;
            }
        }

        /// <summary>
        /// Přidá diagram na novou záložku a vybere ji.
        /// </summary>
        internal void PridatDiagram(IVyvojovyDiagram diagram)
        {
            // The counter is incremented before use, so the first tab is named Diagram 1; it is
            // only ever increased.
            DiagramTabPage stranka = new DiagramTabPage("Diagram " + ++pocetDiagramu, diagram);
            tabControlDiagramy.TabPages.Add(stranka);
            tabControlDiagramy.SelectedTab = stranka;
        }
    }
}
