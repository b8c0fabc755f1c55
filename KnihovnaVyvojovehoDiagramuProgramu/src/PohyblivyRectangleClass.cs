using System;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
	/// <summary>
	/// Pohyblivý rectangle generovaný pře potažném myší
	/// </summary>
	[Serializable]
	public class PohyblivyRectangleClass : Rozhrani.IKresleny
	{
        /// <summary>
        /// Výsledný odchycený Rectangle
        /// </summary>
        public Rectangle PohyblivyRectangle { get; private set; }
        
		/// <summary>
		/// Počáteční bod, kde začíná výběr, relativně k prvku, který jej kresli
		/// </summary>
		public Point Pocatek { get; set; }

        /// <summary>
        /// Vymaže výsledný Rectangle
        /// </summary>
        public void Vymazat()
        {
			// Nastaví se na prázdný rectangle
            PohyblivyRectangle = Rectangle.Empty;
        }

        /// <summary>
        /// Aktualizuje velikost a pozici rectanglu podle toho kam se bod posunul.
        /// </summary>
        /// <param name="doBodu">Bod do kterého je Rectangle zaznamenáván</param>
        public void Aktualizovat(Point doBodu)
        {
            // The four branches normalise the drag so the rectangle always has a non-negative size
            // and starts at its top-left corner, whichever way the mouse moved. Example: start
            // (50,40), mouse at (20,70) gives location (20,40) and size 30x30.
            Size velikost = new Size();
            // Bod, ze kterého se začíná kreslit
            Point zacatek = new Point();
            
			// Equal X falls into the left branch, giving width zero rather than a negative width.
			if (doBodu.X > Pocatek.X) // Pokud se je odchytávaný bod vpravo od počátečního bodu
            {
                velikost.Width = doBodu.X - Pocatek.X;

                // Equal Y takes the upper branch, so the height becomes zero.
                if (doBodu.Y > Pocatek.Y) // a dole 
                {
					// Kresli se od počátečního bodu
                    zacatek = Pocatek;
                    velikost.Height = doBodu.Y - Pocatek.Y;
                }
                else                      // a nahoře
                {
					// Kresli se od počátečního X, ale Y se nastaví na druhý bod
                    zacatek.X = Pocatek.X; 
                    zacatek.Y = doBodu.Y;

                    velikost.Height = Pocatek.Y - doBodu.Y;
                }
            }
            else                        // Pokud se je odchytávaný bod vlevo od počátečního bodu
            {
                velikost.Width = Pocatek.X - doBodu.X; 
                
				if (doBodu.Y > Pocatek.Y)   // a dole
                {
					// Kresli se od počátečního Y, ale X se nastaví na druhý bod
                    zacatek.X = doBodu.X;
                    zacatek.Y = Pocatek.Y;
                    
					velikost.Height = doBodu.Y - Pocatek.Y;
                }
                else                        // a nahoře 
                {
					// Kresli se od druhého bodu
                    zacatek = doBodu;
                    
					velikost.Height = Pocatek.Y - doBodu.Y;
                }
            }

			// Vytvoření kompletního rectanglu
            PohyblivyRectangle = new Rectangle(zacatek, velikost);
        }

        #region IKresleny Members

        /// <summary>
        /// Zkreslí obsah pohyblivého rectanglu
        /// </summary>
        /// <param name="grfx">Grafika prvku, který jej vykresluje</param>
        /// <param name="pero">Pero prvku</param>
        /// <param name="stetec">Štětec prvku</param>
        public void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            // After Vymazat this draws an empty rectangle at the origin; the caller decides
            // whether to draw at all.
            grfx.DrawRectangle(pero, PohyblivyRectangle);
        }

        /// <summary>
        /// Metoda pro zvýraznění obsahu svého rectanglu
        /// </summary>
        /// <param name="grfx">Grafika prvku, který jej má vykreslovat</param>
        /// <param name="barva">Barva pera</param>
        public void Zvyrazni(Graphics grfx, Color barva)
        {
			// Vytvoření dočasného pera
            using (Pen pero = new Pen(barva))
            {
                // The pen is disposed right after drawing because it is created on every highlight
                // call.
                grfx.DrawRectangle(pero, PohyblivyRectangle);
            }
        }

        #endregion

	}
}
