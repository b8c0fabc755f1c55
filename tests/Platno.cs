using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

// Windows Forms a libgdiplus pod Mono nesnesou kreslení z více vláken, testy proto běží po jednom.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VyvojovyDiagramProgramu.Testy
{
    /// <summary>
    /// Hlavní okno programu s jeho plátnem; události předává plátnu tak, jak je posílá Windows Forms.
    /// </summary>
    class Platno : System.IDisposable
    {
        public FormHlavni Form = new FormHlavni();

        /// <summary>
        /// Texty hlášení, která program ukázal; každé se hned zavře, aby test nečekal na uživatele.
        /// </summary>
        public System.Collections.Generic.List<string> Hlaseni = new System.Collections.Generic.List<string>();

        public Platno()
        {
            Application.Idle += zavriHlaseni;
            Form.Show();
        }

        void zavriHlaseni(object sender, System.EventArgs e)
        {
            foreach (Form okno in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.GetType().Name == "MessageBoxForm").ToArray())
            {
                Hlaseni.Add((string)okno.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(okno));
                okno.Close();
            }
        }

        public PanelVyvojovehoDiagramu Panel { get { return ((DiagramTabPage)Form.Diagramy.SelectedTab).Panel; } }

        public IVyvojovyDiagram Diagram { get { return Panel.VyvojovyDiagram; } }

        /// <summary>
        /// Bod plátna, který odpovídá bodu diagramu.
        /// </summary>
        public Point NaPlatne(Point bod)
        {
            return new Point((int)(bod.X * Panel.ZoomFaktor), (int)(bod.Y * Panel.ZoomFaktor));
        }

        void posli(string metoda, object args)
        {
            typeof(Control).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Panel, new[] { args });
        }

        public void Pust(object polozkaPalety, Point bodDiagramu)
        {
            Point obrazovka = Panel.PointToScreen(NaPlatne(bodDiagramu));
            posli("OnDragDrop", new DragEventArgs(new DataObject(polozkaPalety), 0, obrazovka.X, obrazovka.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        public void Mys(string metoda, MouseButtons tlacitko, Point bodDiagramu, int kliknuti = 1)
        {
            Point bod = NaPlatne(bodDiagramu);
            posli(metoda, new MouseEventArgs(tlacitko, kliknuti, bod.X, bod.Y, 0));
        }

        public void Tahni(Point z, Point kam)
        {
            Mys("OnMouseDown", MouseButtons.Left, z);
            Mys("OnMouseMove", MouseButtons.Left, kam);
            Mys("OnMouseUp", MouseButtons.Left, kam);
        }

        public void Klavesa(Keys klavesa) { posli("OnKeyDown", new KeyEventArgs(klavesa)); }

        /// <summary>
        /// Nastaví, zda jsou drženy klávesy Shift a Ctrl, jak je čte Control.ModifierKeys pod Mono.
        /// </summary>
        public static void Drzet(Keys modifikatory)
        {
            var ovladac = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object klavesnice = ovladac.GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var stav = (byte[])klavesnice.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(klavesnice);
            stav[(int)Keys.ShiftKey] = (modifikatory & Keys.Shift) != 0 ? (byte)0x80 : (byte)0;
            stav[(int)Keys.ControlKey] = (modifikatory & Keys.Control) != 0 ? (byte)0x80 : (byte)0;
        }

        /// <summary>
        /// Provede akci, která otevře modální okno, a to okno obslouží danou akcí.
        /// </summary>
        public static void SModalnimOknem(System.Action akce, System.Action<Form> obsluha)
        {
            System.EventHandler pri = null;
            pri = (sender, e) =>
            {
                Form okno = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
                if (okno == null) return;
                Application.Idle -= pri;
                obsluha(okno);
            };
            Application.Idle += pri;
            try { akce(); }
            finally { Application.Idle -= pri; }
        }

        public ISpoj JedinySpoj { get { return Diagram.Spoje.Single(); } }

        /// <summary>
        /// Všechny bloky diagramu, i vnořené.
        /// </summary>
        public IBlok[] Bloky { get { return ((VyvojovyDiagramGUI)Diagram).BlokyVDiagramu.ToArray(); } }

        public void Dispose()
        {
            Application.Idle -= zavriHlaseni;
            Form.Dispose();
        }
    }
}
