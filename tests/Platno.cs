using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace VyvojovyDiagramProgramu.Testy
{
    /// <summary>
    /// Hlavní okno programu s jeho plátnem; události předává plátnu tak, jak je posílá Windows Forms.
    /// </summary>
    class Platno : System.IDisposable
    {
        public FormHlavni Form = new FormHlavni();

        public Platno() { Form.Show(); }

        public PanelVyvojovehoDiagramu Panel { get { return ((DiagramTabPage)Form.Diagramy.SelectedTab).Panel; } }

        public IVyvojovyDiagram Diagram { get { return Panel.VyvojovyDiagram; } }

        /// <summary>
        /// Bod plátna, který odpovídá bodu diagramu.
        /// </summary>
        public Point NaPlatne(Point bod)
        {
            return new Point((int)(bod.X * Panel.ZoomFaktor), (int)(bod.Y * Panel.ZoomFaktor));
        }

        public static Point Stred(Rectangle r) { return new Point(r.X + r.Width / 2, r.Y + r.Height / 2); }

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

        public ISpoj JedinySpoj { get { return Diagram.Spoje.Single(); } }

        public void Dispose() { Form.Dispose(); }
    }
}
