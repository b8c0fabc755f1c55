using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Computes sizes, bounding areas and divisions of areas for symbols and blocks.
    /// </summary>
    class ManazerProstoru
    {
        /// <summary>
        /// Vrací nebo nastavuje konstantní mezeru mezi dvěma symboly.
        /// </summary>
        public static int ProstorMeziSymboly { get; set; }

        VyvojovyDiagramGUI vd;
        /// <summary>
        /// x-ová souřadnice představuje sloupec, y-ová řádek, hodnota je číslo bloku.
        /// </summary>
        int[,] pole;

        /// <summary>
        /// Vytvoří novou instanci třídy <see cref="ManazerProstoru"/>.
        /// </summary>
        /// <param name="vd">Vývojový diagram, pro který je spravován prostor</param>
        public ManazerProstoru(VyvojovyDiagramGUI vd)
        {
            this.vd = vd;
            this.vd.VymazaniSymbolu += vd_VymazaniSymbolu;
        }

        void vd_VymazaniSymbolu(object sender, VymazaniSymboluEventArgs e)
        {
            
        }

        /// <summary>
        /// Frees every cell held by block number p by setting it to 0.
        /// </summary>
        private void uvolniProstor(int p)
        {
            for (int sloupec = 0; sloupec < pole.GetLength(0); sloupec++)
            {
                for (int i = 0; i < pole.GetLength(1); i++)
                {
                    if (pole[sloupec, i] == p)
                        pole[sloupec, i] = 0;
                }
            }
        }

        public void RozlozSymboly()
        {

        }
        private void rozlozSymboly(Rozlozeni rozlozeni, Rectangle oblast, params ISymbol[][] symboly)
        {
            // For Svisle the widths of the rows add up and the tallest row sets the height; for
            // Vodorovne it is the other way round.
            Rectangle objem, obsazena = new Rectangle();
            for (int i = 0; i < symboly.GetLength(0); i++)
            {
                switch (rozlozeni)
                {
                    case Rozlozeni.Svisle:
                        objem = VypocitejObsazenyProstor(symboly[i], Rozlozeni.Vodorovne);
                        obsazena.Width += objem.Width;
                        obsazena.Height = Math.Max(obsazena.Height, objem.Height);
                        break;
                    case Rozlozeni.Vodorovne:
                        objem = VypocitejObsazenyProstor(symboly[i], Rozlozeni.Svisle);
                        obsazena.Height += objem.Height;
                        obsazena.Width = Math.Max(obsazena.Width, objem.Width);
                        break;
                    default:
                        break;
                }
            }
        }

        private void rozlozSymboly(Pozice p, Rectangle oblast, params ISymbol[] symboly)
        {
            
        }
        public void RozlozSymboly(Pozice p, Rectangle oblast, params ISymbol[] symboly)
        {
        }
        public void RozlozSymboly(Pozice p, Point bodVlozeni, params ISymbol[][] symboly)
        {
        }
        private void umistiSymbolDoProstoru(ISymbol symbol, Rectangle prostor)
        {
            // Puts the symbol's position at the horizontal middle of the top edge; for a space at
            // 10 with width 40 that gives X 30.
            symbol.Pozice = new Point(prostor.Left + (prostor.Right - prostor.Left) / 2, prostor.Top);
        }

        /// <summary>
        /// The gap is added once for each item along the layout; across it the largest item counts.
        /// Three items 10x20 laid out Svisle with gap 5 give height 75 and width 10.
        /// </summary>
        public static Size VypocitejObsazenyProstor(IEnumerable<Size> oblasti, Rozlozeni rozlozeni, int mezera = 0)
        {
            Size size = new Size();
            switch (rozlozeni)
            {
                case Rozlozeni.Svisle:
                    foreach (Size oblast in oblasti)
                    {
                        size.Height += oblast.Height + mezera;
                        size.Width = Math.Max(size.Width, oblast.Width);
                    }
                    break;
                case Rozlozeni.Vodorovne:
                    foreach (Size oblast in oblasti)
                    {
                        size.Width += oblast.Width + mezera;
                        size.Height = Math.Max(size.Height, oblast.Height);
                    }
                    break;
                default:
                    break;
            }
            return size;
        }
        /// <summary>
        /// Svisle treats each inner list as a row laid out Vodorovne, Vodorovne treats each one as
        /// a column laid out Svisle; the results are then joined with no further gap.
        /// </summary>
        public static Size VypocitejObsazenyProstor(IEnumerable<IEnumerable<Size>> oblasti, Rozlozeni rozlozeni, int mezera = 0)
        {
            List<Size> sizes = new List<Size>();
            switch (rozlozeni)
            {
                case Rozlozeni.Svisle:
                    foreach (IEnumerable<Size> radek in oblasti)
                    {
                        sizes.Add(VypocitejObsazenyProstor(radek, Rozlozeni.Vodorovne, mezera));
                    }
                    break;
                case Rozlozeni.Vodorovne:
                    foreach (IEnumerable<Size> sloupec in oblasti)
                    {
                        sizes.Add(VypocitejObsazenyProstor(sloupec, Rozlozeni.Svisle, mezera));
                    }
                    break;
                default:
                    break;
            }
            return VypocitejObsazenyProstor(sizes, rozlozeni, 0);
        }
        /// <summary>
        /// Vypočítá oblast, která pokrývá všechny oblasti.
        /// </summary>
        /// <param name="oblasti">Oblasti k obsazení.</param>
        /// <returns>Nejmenší oblast, která pokrývá všechny oblasti z parametru.</returns>
        public static Rectangle VypocitejObsazenyProstor(IEnumerable<Rectangle> oblasti)
        {
            // An empty input gives an area starting at int.MaxValue.
            int leftMin = int.MaxValue, rightMax = int.MinValue, topMin = int.MaxValue, botMax = int.MinValue;
            foreach (Rectangle oblast in oblasti)
            {
                if (oblast.Left < leftMin) leftMin = oblast.Left;
                if (oblast.Right > rightMax) rightMax = oblast.Right;
                if (oblast.Top < topMin) topMin = oblast.Top;
                if (oblast.Bottom > botMax) botMax = oblast.Bottom;
            }            
            return new Rectangle(leftMin, topMin, rightMax - leftMin, botMax - topMin);
        }
        /// <summary>
        /// Vypočítá oblast, která obsadí součet všech oblastí ve vybraném rozlození.
        /// </summary>
        /// <param name="oblasti">Oblasti k obsazení.</param>
        /// <param name="rozlozeni">Rozložení oblastí.</param>
        /// <param name="mezera">Dodatečná mezera mezi oblastmi.</param>
        /// <returns>Oblasti k obsazení.</returns>
        public static Rectangle VypocitejObsazenyProstor(IEnumerable<Rectangle> oblasti, Rozlozeni rozlozeni, int mezera)
        {
            Rectangle ohraniceni = new Rectangle();
            switch (rozlozeni)
            {
                case Rozlozeni.Svisle:
                    foreach (Rectangle oblast in oblasti)
                    {
                        // Each area adds ProstorMeziSymboly plus the extra gap, so a trailing gap
                        // follows the last area too.
                        ohraniceni.Height += oblast.Height + ManazerProstoru.ProstorMeziSymboly + mezera;
                        ohraniceni.Width = Math.Max(ohraniceni.Width, oblast.Width);
                    }
                    break;
                case Rozlozeni.Vodorovne:
                    foreach (Rectangle oblast in oblasti)
                    {
                        ohraniceni.Width += oblast.Width + ManazerProstoru.ProstorMeziSymboly + mezera;
                        ohraniceni.Height = Math.Max(ohraniceni.Height, oblast.Height);
                    }
                    break;
                default:
                    break;
            }
            return ohraniceni;
        }
        /// <summary>
        /// Vypočítá oblast, která pokrývá všechny symboly.
        /// </summary>
        /// <param name="symboly">Symboly k obsazení.</param>
        /// <returns>Nejmenší oblast, která pokrývá všechny symboly.</returns>
        public static Rectangle VypocitejObsazenyProstor(IEnumerable<ISymbol> symboly)
        {
            // An empty list gives Rectangle.Empty and does not reach the overload that starts from
            // int.MaxValue.
            if (symboly.Count() == 0) return Rectangle.Empty;
            else
            {
                List<Rectangle> oblasti = new List<Rectangle>();
                foreach (ISymbol s in symboly)
                {
                    oblasti.Add(s.Oblast);
                }
                return VypocitejObsazenyProstor(oblasti);
            }
        }
        public static Rectangle VypocitejObsazenyProstor(IEnumerable<ISymbol> symboly, Rozlozeni rozlozeni)
        {
            Rectangle ohraniceni = new Rectangle();
            switch (rozlozeni)
            {
                case Rozlozeni.Svisle:
                    foreach (ISymbol sym in symboly)
                    {
                        Rectangle o = sym.Oblast;
                        // Every symbol adds ProstorMeziSymboly, so a gap also follows the last
                        // one.
                        ohraniceni.Height += o.Height + ManazerProstoru.ProstorMeziSymboly;
                        ohraniceni.Width = Math.Max(ohraniceni.Width, o.Width);
                    }
                    break;
                case Rozlozeni.Vodorovne:
                    foreach (ISymbol sym in symboly)
                    {
                        Rectangle o = sym.Oblast;
                        ohraniceni.Width += o.Width + ManazerProstoru.ProstorMeziSymboly;
                        ohraniceni.Height = Math.Max(ohraniceni.Height, o.Height);
                    }
                    break;
                default:
                    break;
            }
            return ohraniceni;
        }
        /// <summary>
        /// Vypočítá oblast, která pokrývá všechny bloky.
        /// </summary>
        /// <param name="bloky">Bloky k obsazení.</param>
        /// <returns>Nejmenší oblast, která pokrývá všechny bloky.</returns>
        public static Rectangle VypocitejObsazenyProstor(IEnumerable<IBlok> bloky)
        {
            if (bloky.Count() == 0) return Rectangle.Empty;
            else
            {
                List<Rectangle> oblasti = new List<Rectangle>();
                foreach (IBlok b in bloky)
                {
                    oblasti.Add(b.Oblast);
                }
                return VypocitejObsazenyProstor(oblasti);
            }
        }        
        /// <summary>
        /// Vypočítá nejbližší volný prostor v bloku.
        /// </summary>
        /// <param name="nadrazenyBlok">Blok, ve kterém se hledá volný prostor.</param>
        /// <param name="aktualniPozice">Aktuální pozice.</param>
        /// <returns>Volný prostor.</returns>
        public static Rectangle VolnyProstor(IBlok nadrazenyBlok, Point aktualniPozice)
        {
            // The first four nearest blocks in order set the top, right, bottom and left edge of
            // the free space; missing ones keep the parent's edge.
            List<IBlok> bloky = VyvojovyDiagramGUI.NejblizsiOkolo<IBlok>(nadrazenyBlok.BlokyVBloku, aktualniPozice).ToList();
            if (bloky.Count == 0) return nadrazenyBlok.Oblast;
            int x = nadrazenyBlok.Oblast.X, y = nadrazenyBlok.Oblast.Y, width = nadrazenyBlok.Oblast.Width, height = nadrazenyBlok.Oblast.Height;

            if (bloky.Count > 0)
            {
                height -= bloky[0].Oblast.Bottom - y;
                y = bloky[0].Oblast.Bottom;
            }
            if (bloky.Count > 1)
                width = bloky[1].Oblast.Left - x;
            if (bloky.Count > 2)
                height = bloky[2].Oblast.Top - y;
            if (bloky.Count > 3)
            {
                width -= bloky[3].Oblast.Right - x;
                x = bloky[3].Oblast.Right;
            }

            return new Rectangle(x, y, width, height);
        }
        /// <summary>
        /// Rozdělí oblast na množinu stejných obdélníkových prostorů.
        /// </summary>
        /// <param name="radku">Počet řádků dělení.</param>
        /// <param name="sloupcu">Počet sloupců dělení.</param>
        /// <param name="oblast">Oblast, která má být rozdělena.</param>
        /// <param name="mezera">Mezera mezi rozdělenými oblastmi.</param>
        /// <returns>Matice rozdělených oblastí.</returns>
        public static Rectangle[,] RozdelOblast(int radku, int sloupcu, Rectangle oblast, int mezera)
        {
            Rectangle[,] oblasti = new Rectangle[radku, sloupcu];

            // The gap is taken from every cell, and each cell is shifted by half a gap. With width
            // 100, 2 columns and gap 10, cells are 40 wide and start at 5 and 55.
            int x = oblast.X, y = oblast.Y,
                sirka = oblast.Width / sloupcu - mezera,
                vyska = oblast.Height / radku - mezera;

            for (int i = 0; i < radku; i++)
            {
                for (int j = 0; j < sloupcu; j++)
                {
                    ref Rectangle o = ref oblasti[i, j];
                    o = new Rectangle(mezera / 2 + x + j * (sirka + mezera),
                                      mezera / 2 + y + i * (vyska + mezera),
                                      sirka, vyska);
                }
            }
            return oblasti;
        }
        /// <summary>
        /// Rozdělí oblast na množinu stejných obdélníkových prostorů.
        /// </summary>
        /// <param name="radku">Počet řádků dělení.</param>
        /// <param name="sloupcu">Počet sloupců dělení.</param>
        /// <param name="oblast">Oblast, která má být rozdělena.</param>
        /// <returns>Matice rozdělených oblastí.</returns>
        public static Rectangle[,] RozdelOblast(int radku, int sloupcu, Rectangle oblast)
        {
            return RozdelOblast(radku, sloupcu, oblast, 0);
        }
        /// <summary>
        /// Rozdělí oblast na matici oblastí dle maticeRozděleni.
        /// </summary>
        /// <param name="radku">Počet řádků v matici maticeRozděleni.</param>
        /// <param name="sloupcu">Počet sloupců v matici maticeRozděleni.</param>
        /// <param name="delenaOblast">Oblast, která se rozděluje.</param>
        /// <param name="maticeRozdeleni">Matice objemů dělení.</param> 
        /// <returns>Matice <see cref="Rectangle"/>, které reprezentují dělení oblasti.</returns>
        /// <exception cref="Exception">Součet objemů v maticeRozdeleni neodpovídá oblasti, nebo jde o divergenci.</exception>
        public static Rectangle[,] RozdelOblast(int radku, int sloupcu, Rectangle delenaOblast, Size[,] maticeRozdeleni)
        {
            // The matrix size must match radku and sloupcu, or an Exception is thrown.
            if (maticeRozdeleni.GetLength(0) != radku || maticeRozdeleni.GetLength(1) != sloupcu) throw new Exception();
            int wCount = 0;
            int hCount = 0;


            for (int i = 0; i < radku; i++)
            {
                wCount = 0;
                for (int j = 0; j < sloupcu; j++)
                    wCount += maticeRozdeleni[i, j].Width;
                // Every row's widths must add up exactly to the area's width.
                if (wCount > delenaOblast.Width || wCount != delenaOblast.Width) throw new Exception();                    
            }
            for (int i = 0; i < sloupcu; i++)
            {
                hCount = 0;
                for (int j = 0; j < radku; j++)
                    hCount += maticeRozdeleni[j, i].Height;
                // Every column's heights must add up exactly to the area's height.
                if (hCount > delenaOblast.Height || hCount != delenaOblast.Height) throw new Exception();                    
            }

            Rectangle[,] oblasti = new Rectangle[radku, sloupcu];
            int x = delenaOblast.X, y = delenaOblast.Y;
            int w = 0, h = 0;

            for (int i = 0; i < radku; i++)
            {
                for (int j = 0; j < sloupcu; j++)
                {
                    if (i > 0)
                    {
                        h = 0;
                        // The loop includes row i, whose cell in this column has not yet been set
                        // and is still empty.
                        for (int k = i; k >= 0; k--)
                        {
                            h += oblasti[k, j].Height;
                        }
                    }

                    ref Rectangle o = ref oblasti[i, j];
                    o = new Rectangle(x + w, y + h, maticeRozdeleni[i, j].Width, maticeRozdeleni[i, j].Height);

                    // w adds up the widths along the row and is reset to 0 at the end of every
                    // row.
                    w += oblasti[i, j].Width;
                }
                w = 0;
            }
            
            return oblasti;
        }
        /// <summary>
        /// Vrací souřadnici pro umístění druhé oblasti tak, aby její stred byl ve stejném bodě, jako v první oblasti.
        /// </summary>
        /// <param name="oblastUmistovana">Oblast, která se umisťuje.</param>
        /// <param name="oblast">Oblast, na kterou se bude oblastUmistovana sesazovat.</param>
        /// <returns>Souřadnice bodu, který představuje levý horní roh, pro oblastUmistovana</returns>
        public static Point UmisteniOblasti(Rectangle oblastUmistovana, Rectangle oblast)
        {
            // The placed area's corner moves by the difference of the two centres.
            Point pUmistovana = PomocneMetody.Stred(oblastUmistovana), p = PomocneMetody.Stred(oblast);
            return new Point(oblastUmistovana.X + p.X - pUmistovana.X, oblastUmistovana.Y + p.Y - pUmistovana.Y);
        }
        public static void Rozloz(Rectangle vOblasti, int mezera, params Rectangle[] oblasti)
        {
            
        }
    }
}
