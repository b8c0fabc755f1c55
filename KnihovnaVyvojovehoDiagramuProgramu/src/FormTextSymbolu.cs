/*
 * Small fixed-size modal dialog with one text box and an OK button; its TextSymbolu property reads
 * and writes the box directly.
 */
using System.Windows.Forms;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Dialog pro zadání textu symbolu nebo komentáře.
    /// </summary>
    public class FormTextSymbolu : Form
    {
        private TextBox textBoxText = new TextBox();
        private Button buttonOk = new Button();

        public FormTextSymbolu()
        {
            Text = "Text symbolu";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The 300 by 56 client area fits the 284-wide box at the top and the button in the
            // bottom-right corner.
            ClientSize = new System.Drawing.Size(300, 56);
            textBoxText.SetBounds(8, 4, 284, 20);
            buttonOk.Text = "OK";
            buttonOk.SetBounds(217, 28, 75, 24);
            // OK closes the dialog with DialogResult.OK without needing a click handler; the
            // dialog has no Cancel button.
            buttonOk.DialogResult = DialogResult.OK;
            AcceptButton = buttonOk;
            Controls.Add(textBoxText);
            Controls.Add(buttonOk);
        }

        /// <summary>
        /// Zadávaný text.
        /// </summary>
        public string TextSymbolu
        {
            get { return textBoxText.Text; }
            set { textBoxText.Text = value; }
        }
    }
}
