/*
 * Modal dialog that edits a multi-way branch block. Assigning the block builds a two-column table
 * with a condition row and one value row per branch, and OK writes the texts back. The assignment
 * and the OK handler both walk the block's Posloupnosti in order and pair the i-th branch with the
 * i-th text box, so the branches must stay the same while the dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Dialog pro úpravu podmínky vícenásobného větvení a hodnot jeho jednotlivých větví.
    /// </summary>
    public class FormHodnotyVicenasobneVetveni : Form
    {
        private IBlokVicenasobneVetveni vicenasobneVetveni;
        private TableLayoutPanel tabulka = new TableLayoutPanel();
        private TextBox textBoxPodminka;
        /// <summary>
        /// Value boxes are kept in the same order as the block's branches, because the OK handler
        /// finds each box by that position.
        /// </summary>
        private List<TextBox> textBoxyHodnot = new List<TextBox>();
        private Button buttonOk = new Button();
        private Button buttonZrusit = new Button();

        public FormHodnotyVicenasobneVetveni()
        {
            Text = "Hodnoty";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tabulka.AutoSize = true;
            // With two columns, each label and its text box fill one row, and the two buttons fill
            // the last row.
            tabulka.ColumnCount = 2;
            tabulka.Dock = DockStyle.Fill;
            buttonOk.Text = "OK";
            buttonOk.Click += buttonOk_Click;
            buttonZrusit.Text = "Zrušit";
            // Cancel closes the dialog through its DialogResult without writing anything back.
            // Enter and Escape trigger OK and Cancel through AcceptButton and CancelButton.
            buttonZrusit.DialogResult = DialogResult.Cancel;
            AcceptButton = buttonOk;
            CancelButton = buttonZrusit;
            Controls.Add(tabulka);
        }

        /// <summary>
        /// Blok vícenásobného větvení, jehož podmínka a hodnoty se upravují; nastavuje se před zobrazením.
        /// </summary>
        public IBlokVicenasobneVetveni VicenasobneVetveni
        {
            get { return vicenasobneVetveni; }
            set
            {
                vicenasobneVetveni = value;
                // Clearing first means a reassigned block leaves no old rows or stale boxes
                // behind. The value must not be null, because value.Text is read right away.
                tabulka.Controls.Clear();
                textBoxyHodnot.Clear();
                textBoxPodminka = pridejRadek("Podmínka", value.Text);
                int i = 1;
                foreach (IBlokPosloupnost posloupnost in value.Posloupnosti)
                    textBoxyHodnot.Add(pridejRadek("Větev " + i++, value[posloupnost]));
                tabulka.Controls.Add(buttonOk);
                tabulka.Controls.Add(buttonZrusit);
            }
        }

        private TextBox pridejRadek(string popis, string hodnota)
        {
            Label label = new Label();
            label.Text = popis;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            TextBox textBox = new TextBox();
            textBox.Text = hodnota;
            textBox.Width = 200;
            tabulka.Controls.Add(label);
            tabulka.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Zapíše podmínku a hodnoty větví zpět do bloku.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            vicenasobneVetveni.Text = textBoxPodminka.Text;
            int i = 0;
            foreach (IBlokPosloupnost posloupnost in vicenasobneVetveni.Posloupnosti)
                vicenasobneVetveni[posloupnost] = textBoxyHodnot[i++].Text;
            // Setting DialogResult closes the modal dialog and reports OK to the caller, but only
            // after every text has been written back.
            DialogResult = DialogResult.OK;
        }
    }
}
