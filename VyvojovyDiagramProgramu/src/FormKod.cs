/*
 * A form that shows the text set in Kod in a multiline text box.
 */
using System;
using System.Windows.Forms;

namespace VyvojovyDiagramProgramu
{
    public partial class FormKod : Form
    {
        public FormKod()
        {
            InitializeComponent();
        }
        public string Kod { get; set; }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            textBoxKod.Clear();
            // Kod is read only when the form loads, so changing it later does not update the box.
            textBoxKod.Text = Kod;
        }
    }
}
