using System;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Drawing.Drawing2D;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Drawn text that may shrink its font until the whole text fits inside its area.
    /// </summary>
    [Serializable]
    //Objekt reprezentující text.
    class TextovePole : IKresleny, ITextove, IDisposable, ITransformacni
    {
        /// <summary>
        /// Shared default font; Dispose and PromennaVelikostTextu keep it from being disposed.
        /// </summary>
        static Font vychoziFont;
        static TextovePole()
        {
            TextovyFormat = new StringFormat();
            TextovyFormat.Alignment = StringAlignment.Center;
            TextovyFormat.LineAlignment = StringAlignment.Center;
            vychoziFont = new Font(FontFamily.GenericMonospace, 12f, GraphicsUnit.Pixel);
        }
        float emsize = 12f;//velikost fontu
        bool prizpusobovatText;
        int padding = 5;//odsazení od kraje nadřezaného bloku

        /// <summary>
        /// Určuje formát textu.
        /// </summary>
        public static StringFormat TextovyFormat { get; private set; }

        public Font Font { get; private set; }
        /// <summary>
        /// Umístění textu.
        /// </summary>
        public Rectangle UmisteniTextu { get; set; }

        /// <summary>
        /// Text zadaný uživatelem.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Konstruuje nové textové pole.
        /// </summary>
        public TextovePole()
        {
            this.Text = "";
            this.Font = vychoziFont;
        }

        //Metoda zjišťující zdali text v daném poli je celý viditelný.
        bool jeCelyTextViditelny(Graphics grfx)
        {
            //Změření velikosti oblasti.
            RectangleF oblast = new RectangleF(UmisteniTextu.Location, new Size(UmisteniTextu.Width, UmisteniTextu.Height));
            //Odsazení od kraje.
            oblast.Inflate(-padding, -padding);
            //Výpočet velikosti obdélníka textu.
            int charactersFitted;
            int linesFilled;

            // The area is already reduced by padding on every side, so text keeps 5 px from the
            // edges.
            grfx.MeasureString(this.Text, Font, oblast.Size, TextovyFormat, out charactersFitted, out linesFilled);

            //Pokud se nevešel celý text, je pole menší, než je text velký.
            if (charactersFitted == Text.Length) return true;
            else return false;
        }

        /// <summary>
        /// Zajišťuje nastavení fontu textu podle velikosti bloku.
        /// </summary>
        /// <param name="grfx"></param>
        public void NastavFont(Graphics grfx)
        {
            // Starts again from the chosen size each call, so text can also grow back when the
            // area gets larger; the previous font is released unless it is the shared default.
            Font predchozi = Font;
            Font = new Font(predchozi.FontFamily, emsize);
            if (predchozi != vychoziFont) predchozi.Dispose();

            float velikostFontu = Font.SizeInPoints;

            //Dokud nelze dostatečně zmenšit text, zmenšuj ho.
            while (!jeCelyTextViditelny(grfx))
            {
                // Steps down 0.5 at a time; e.g. from 12 the loop tries 11.5, 11, and so on until
                // the text fits.
                velikostFontu = velikostFontu - 0.5f;
                //Pokud je velikost už menší, než 0, nelze zmenšit.
                if (velikostFontu <= 0) return;
                Font.Dispose();
                Font = new Font(this.Font.FontFamily, velikostFontu, GraphicsUnit.Point);
            }
        }
        /// <summary>
        /// Vykresluje textové pole.
        /// </summary>
        /// <param name="grfx"></param>
        /// <param name="pero"></param>
        /// <param name="stetec"></param>
        public void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {

            //Pokud je povolena maximalizace textu
            if (PromennaVelikostTextu) NastavFont(grfx);
            grfx.DrawString(Text, Font, Brushes.Black, UmisteniTextu, TextovyFormat);
        }

        /// <summary>
        /// Zvýrazňuje textové pole.
        /// </summary>
        /// <param name="grfx"></param>
        /// <param name="barva"></param>
        public void Zvyrazni(Graphics grfx, Color barva)
        {
        }

        /// <summary>
        /// Zpojující velikost textu s blokem. 
        /// </summary>
        public bool PromennaVelikostTextu
        {
            get
            {
                return prizpusobovatText;
            }
            set
            {
                prizpusobovatText = value;
                // Turning fitting off goes back to the shared default font, not the size set in
                // VelikostTextu.
                if (!value) Font = vychoziFont;
            }
        }

        /// <summary>
        /// Velikost textu.
        /// </summary>
        public float VelikostTextu
        {
            get
            {
                return emsize;
            }
            set
            {
                // Zero or negative sizes are rejected because a font cannot be built from them.
                if (value <= 0) throw new ArgumentOutOfRangeException("value");
                emsize = value;
                Font = new Font(this.Font.FontFamily, emsize);
            }
        }

        //Uvolní prostředky.
        public void Dispose()
        {
            // The shared default font is skipped, because other fields still use it.
            if (Font != null && Font != vychoziFont) Font.Dispose();
        }

        public void Transform(System.Drawing.Drawing2D.Matrix m)
        {
        }
    }
}
