namespace VyvojovyDiagramProgramu
{
    partial class FormKod
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxKod = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxKod
            // 
            this.textBoxKod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxKod.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.textBoxKod.Location = new System.Drawing.Point(0, 0);
            this.textBoxKod.Multiline = true;
            this.textBoxKod.Name = "textBoxKod";
            this.textBoxKod.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxKod.Size = new System.Drawing.Size(292, 271);
            this.textBoxKod.TabIndex = 0;
            this.textBoxKod.WordWrap = false;
            // 
            // FormKod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.Controls.Add(this.textBoxKod);
            this.Name = "FormKod";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kód";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxKod;
    }
}
