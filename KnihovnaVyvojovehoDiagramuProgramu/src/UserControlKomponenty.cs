/*
 * Builds a symbol palette with two tabs. One lists the basic symbols (data, processing, predefined
 * processing, annotation) as small icons, and the other lists the structured branch and loop
 * blocks as large icons. Each list item carries in its Tag the value that identifies its symbol or
 * structure. Dragging an item starts a move drag-and-drop whose data is that Tag, so a drop target
 * receives the value rather than the item. Images are looked up by file-name key in the designer's
 * two image lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    public partial class UserControlKomponenty : UserControl
    {
        /// <summary>
        /// Holds both views so that image lists, docking and the drag handler are set up in one
        /// loop.
        /// </summary>
        List<ListView> listy = new List<ListView>(4);

        public UserControlKomponenty()
        {
            InitializeComponent();

            TabPage tabPageOstatni = new TabPage("Ostatní");
            tabPageOstatni.Name = "TabPageOstatni";
            TabPage tabPageStruktury = new TabPage("Struktury");
            tabPageStruktury.Name = "TabPageStruktury";

            tabControlSymboly.TabPages.Add(tabPageOstatni);
            tabControlSymboly.TabPages.Add(tabPageStruktury);

            ListView listViewOstatni = new ListView();
            ListView listViewStruktury = new ListView();

            // Items appear in the order these fill methods add them.
            naplnData(listViewOstatni);
            naplnZpracovani(listViewOstatni);
            naplnZvlastni(listViewOstatni);
            
            naplnStruktury(listViewStruktury);

            listy.Add(listViewStruktury); //důležité pořadí!!!
            listy.Add(listViewOstatni);

            
            foreach (ListView lv in listy)
            {
                // Each view gets the image list its items' image indices were taken from, with the
                // matching view mode.
                if (lv == listViewStruktury)
                {
                    lv.LargeImageList = blokyImageList;
                    lv.View = View.LargeIcon;
                }
                else
                {
                    lv.SmallImageList = symbolyImageList;
                    lv.View = View.SmallIcon;
                }
                lv.Dock = DockStyle.Fill;
                lv.ItemDrag += new ItemDragEventHandler(item_ItemDrag);
            }

            tabControlSymboly.TabPages["tabPageOstatni"].Controls.Add(listViewOstatni);
            tabControlSymboly.TabPages["tabPageStruktury"].Controls.Add(listViewStruktury);
        }

        void item_ItemDrag(object sender, ItemDragEventArgs e)
        {
             // The dragged item's Tag is passed as the drag data, and Move is the only allowed
             // effect.
             DoDragDrop((e.Item as ListViewItem).Tag, DragDropEffects.Move);
        }

        void naplnData(ListView l)
        {
            // IndexOfKey returns -1 for an unknown key, which leaves the item without an image.
            l.Items.Add(vytvorListViewItem(l.Columns.Count, Norma.SymbolyText.Data, Norma.Symboly.Data, symbolyImageList.Images.IndexOfKey("Data.png")));
        }

        void naplnZpracovani(ListView l)
        {
            l.Items.Add(vytvorListViewItem(l.Columns.Count, Norma.SymbolyText.Zpracovani, Norma.Symboly.Zpracovani, symbolyImageList.Images.IndexOfKey("Zpracovani.png")));
            l.Items.Add(vytvorListViewItem(l.Columns.Count, Norma.SymbolyText.PreddefinovaneZpracovani, Norma.Symboly.PreddefinovaneZpracovani, symbolyImageList.Images.IndexOfKey("PreddefinovaneZpracovani.png")));
        }

        void naplnZvlastni(ListView l)
        {
            l.Items.Add(vytvorListViewItem(l.Columns.Count, Norma.SymbolyText.Anotace, Norma.Symboly.Anotace, symbolyImageList.Images.IndexOfKey("Anotace.png")));
        }

        void naplnStruktury(ListView l)
        {
            // Structure captions are literal strings, while the symbol captions come from
            // Norma.SymbolyText.
            l.Items.Add(vytvorListViewItem(l.Columns.Count, "Neúplné větvení", StrukturyDiagramu.StrukturovanyBlokVetveniNeuplne, blokyImageList.Images.IndexOfKey("neuplne_vetveni.png")));
            l.Items.Add(vytvorListViewItem(l.Columns.Count, "Úplné větvení", StrukturyDiagramu.StrukturovanyBlokVetveniUplne, blokyImageList.Images.IndexOfKey("uplne_vetveni.png")));
            l.Items.Add(vytvorListViewItem(l.Columns.Count, "Cyklus - známý počet opakování", StrukturyDiagramu.StrukturovanyBlokCyklusZnamyPocetOpakovani, blokyImageList.Images.IndexOfKey("cyklus_podminka_znamy_pocet_opakovani.png")));
            l.Items.Add(vytvorListViewItem(l.Columns.Count, "Cyklus - podmínka na začátku", StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaZacatku, blokyImageList.Images.IndexOfKey("cyklus_podminka_zacatek.png")));
            l.Items.Add(vytvorListViewItem(l.Columns.Count, "Cyklus - podmínka na konci", StrukturyDiagramu.StrukturovanyBlokCyklusPodminkaNaKonci, blokyImageList.Images.IndexOfKey("cyklus_podminka_konec.png")));
            l.Items.Add(vytvorListViewItem(l.Columns.Count, "Vícenásobné větvení", StrukturyDiagramu.StrukturovanyBlokVicenasobneVetveni, blokyImageList.Images.IndexOfKey("vicenasobne_vetveni.png")));
        }

        ListViewItem vytvorListViewItem(int pocetPoli, string text, object tag)
        {
            // The array is sized to the list's column count, and the caption goes into the first
            // subitem.
            ListViewItem lvi = new ListViewItem(new string[pocetPoli]);
            lvi.SubItems[0].Text = text;
            lvi.Tag = tag;
            return lvi;
        }

        ListViewItem vytvorListViewItem(int pocetPoli, string text, object tag, int indexObrazku)
        {
            // Builds the item through the three-argument overload and then adds the image index.
            ListViewItem lvi = vytvorListViewItem(pocetPoli, text, tag);
            lvi.ImageIndex = indexObrazku;
            return lvi;
        }
    }
}
