namespace KnihovnaVyvojovehoDiagramuProgramu
{
    partial class UserControlKomponenty
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlKomponenty));
            this.tabControlSymboly = new System.Windows.Forms.TabControl();
            this.labelSymboly = new System.Windows.Forms.Label();
            this.symbolyImageList = new System.Windows.Forms.ImageList(this.components);
            this.blokyImageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // tabControlSymboly
            // 
            this.tabControlSymboly.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabControlSymboly.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlSymboly.Location = new System.Drawing.Point(0, 27);
            this.tabControlSymboly.Multiline = true;
            this.tabControlSymboly.Name = "tabControlSymboly";
            this.tabControlSymboly.SelectedIndex = 0;
            this.tabControlSymboly.Size = new System.Drawing.Size(205, 357);
            this.tabControlSymboly.TabIndex = 0;
            // 
            // labelSymboly
            // 
            this.labelSymboly.AutoSize = true;
            this.labelSymboly.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSymboly.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelSymboly.Location = new System.Drawing.Point(0, 0);
            this.labelSymboly.Name = "labelSymboly";
            this.labelSymboly.Size = new System.Drawing.Size(82, 24);
            this.labelSymboly.TabIndex = 3;
            this.labelSymboly.Text = "Symboly";
            // 
            // symbolyImageList
            // 
            this.symbolyImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("symbolyImageList.ImageStream")));
            this.symbolyImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.symbolyImageList.Images.SetKeyName(0, "Data.png");
            this.symbolyImageList.Images.SetKeyName(1, "MezCyklu.png");
            this.symbolyImageList.Images.SetKeyName(2, "MezniZnacka.png");
            this.symbolyImageList.Images.SetKeyName(3, "PreddefinovaneZpracovani.png");
            this.symbolyImageList.Images.SetKeyName(4, "Priprava.png");
            this.symbolyImageList.Images.SetKeyName(5, "Rozhodovani.png");
            this.symbolyImageList.Images.SetKeyName(6, "Spojka.png");
            this.symbolyImageList.Images.SetKeyName(7, "Zpracovani.png");
            this.symbolyImageList.Images.SetKeyName(8, "Anotace.png");
            this.symbolyImageList.Images.SetKeyName(9, "ParalelniRezim.png");
            this.symbolyImageList.Images.SetKeyName(10, "PrerusovanaCara.png");
            this.symbolyImageList.Images.SetKeyName(11, "Spojnice.png");
            this.symbolyImageList.Images.SetKeyName(12, "Vypustka.png");
            this.symbolyImageList.Images.SetKeyName(13, "Spojnice.png");
            // 
            // blokyImageList
            // 
            this.blokyImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("blokyImageList.ImageStream")));
            this.blokyImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.blokyImageList.Images.SetKeyName(0, "cyklus_podminka_konec.png");
            this.blokyImageList.Images.SetKeyName(1, "cyklus_podminka_zacatek.png");
            this.blokyImageList.Images.SetKeyName(2, "cyklus_podminka_znamy_pocet_opakovani.png");
            this.blokyImageList.Images.SetKeyName(3, "neuplne_vetveni.png");
            this.blokyImageList.Images.SetKeyName(4, "posloupnost.png");
            this.blokyImageList.Images.SetKeyName(5, "posloupnost_3prvky.png");
            this.blokyImageList.Images.SetKeyName(6, "uplne_vetveni.png");
            this.blokyImageList.Images.SetKeyName(7, "vicenasobne_vetveni.png");
            // 
            // UserControlKomponenty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.labelSymboly);
            this.Controls.Add(this.tabControlSymboly);
            this.Name = "UserControlKomponenty";
            this.Size = new System.Drawing.Size(208, 387);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlSymboly;
        private System.Windows.Forms.Label labelSymboly;
        private System.Windows.Forms.ImageList symbolyImageList;
        private System.Windows.Forms.ImageList blokyImageList;
    }
}
