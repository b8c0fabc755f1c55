using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Mřížka do symbolů, umožňuje editovat polohu a měnit velikost symbolu.
    /// </summary>
    [Serializable]
    abstract class Mrizka : IMrizka, IKresleny, IUrceniPolohy, IUkotvitelne
    {
        public static readonly int SirkaBoduMm = 1;

        private int sirkaBodu;
        private List<IBodMrizky> bodyMrizky = new List<IBodMrizky>();
        private List<IUkotvujici> seznamUkotvujicich = new List<IUkotvujici>();
        private IBodMrizky aktualniBod;
        private bool zobrazovatMrizku;

        /// <summary>
        /// Metoda sloužící k výběru bodu mřížky, podle daného předaného parametru
        /// </summary>
        /// <param name="o">Libovolný parametr, ze kterého MŮŽE metoda vybrat/organizovat spojené body</param>
        /// <returns></returns>
        protected abstract IBodMrizky vyberBodMrizky(object o);

        /// <summary>
        /// Zjistí zdaje daný bod zvětšovací 
        /// </summary>
        /// <param name="bod">KOnkrétní bod mřížky, jenž chceme otestovat</param>
        /// <returns>True pokud daný bod je zvětšovací</returns>
        public abstract bool JeZvetsovaci(IBodMrizky bod);
        /// <summary>
        /// Zjistí zda je daný bod kotvící 
        /// </summary>
        /// <param name="bod">Bod mřížky, jenž chceme otestovat</param>
        /// <returns>True pokud je daný bod kotvící</returns>
        public abstract bool JeKotvici(IBodMrizky bod);

        /// <summary>
        /// Vrací aktuální seznam bodů mřížky
        /// </summary>
        public List<IBodMrizky> BodyMrizky
        {
            get
            {
                return bodyMrizky;
            }
        }

        /// <summary>
        /// Šířka vykreslovaného bodu mřížky
        /// </summary>
        public int SirkaBodu
        {
            get
            {
                return sirkaBodu;
            }
            set
            {
                sirkaBodu = value;
            }
        }

        /// <summary>
        /// Nastavuje počáteční body mřížky. Dědící třída by přes tuto metodu měla nastavit body mřížky.
        /// </summary>
        public virtual void Inicializuj()
        {
            ((IUkotvitelne)this).AktualizujUkotveni();
        }

        public Mrizka()
        {
            ZobrazovatMrizku = true;
        }


        #region IURceniPolohy

        /// <summary>
        /// Vymaže aktuálně vybraný bod mřížky
        /// </summary>
        public void VymazAktualni()
        {
            AktualniBod = null;
        }

        /// <summary>
        /// Aktualizuje aktuální bod mřížky. 
        /// </summary>
        /// <param name="p">Metoda vybere z mřížky bod mřížky, jenž je umístěn na bodu p</param>
        public void AktualizujAktualniBod(Point p)
        {
            // The previous selection is cleared first, so a point that hits no grip leaves nothing
            // selected.
            AktualniBod = null;

            foreach (IBodMrizky bod in bodyMrizky)
            {
                if (bod.JeBodUvnitr(p))
                {
                    // The first grip containing the point wins when grips overlap.
                    AktualniBod = bod;
                    break;
                }
            }
        }

        /// <summary>
        /// Zjišťuje zda je aktuální bod mřížky kotvící.
        /// </summary>   
        public bool AktualniJeKotvici()
        {
            return JeKotvici(AktualniBod);
        }

        /// <summary>
        /// Zjišťuje zda je aktuální bod mřížky zvětšovací.
        /// </summary>    
        public bool AktualniJeZvetsovaci()
        {
            return JeZvetsovaci(AktualniBod);
        }

        /// <summary>
        /// Vrací aktuální bod mřížky
        /// </summary>
        public IBodMrizky AktualniBod
        {
            get
            {
                return aktualniBod;
            }
            protected set
            {
                aktualniBod = value;
            }
        }

        #endregion
        /// <summary>
        /// Pokud si i nadále chce programátor nastavit vlastní vykreslování, doporučuji v metodě pro vykreslování funkce base.Kreslo použít
        /// Metoda vykreslí zdědněné vlastnosti mřížky
        /// </summary>
        /// <param name="grfx">Plátno na které se bude symbol vykreslovat</param>
        /// <param name="pero">Barva a šířka éra, kterým se obrys symbolu načrtne</param>
        private void kresli(Graphics grfx, Pen pero)
        {

        }

        public virtual void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            if (ZobrazovatMrizku)
            {
                foreach (IBodMrizky p in bodyMrizky)
                {
                    p.Kresli(grfx, pero, stetec);
                }

                // The selected grip is drawn again on top in green when anchoring and blue
                // otherwise, so it stands out from the rest.
                if (AktualniBod != null)
                {
                    if (AktualniJeKotvici())
                        AktualniBod.Kresli(grfx, pero, Brushes.Green);
                    else
                        AktualniBod.Kresli(grfx, pero, Brushes.Blue);
                }
            }

        }

        /// <summary>
        /// Moves every grip point by the matrix; points are reassigned, as their Pozice is read and
        /// written as a value.
        /// </summary>
        public void Transform(Matrix m)
        {
            foreach (IBodMrizky bod in BodyMrizky)
            {
                bod.Pozice = Matika.AplikujTransformacniMaticiNaBod(m, bod.Pozice);
            }
        }


        public IBodMrizky this[object index]
        {
            get
            {
                return vyberBodMrizky(index);
            }
        }

        public bool JeBodUvnitr(Point p)
        {
            foreach (IBodMrizky bod in BodyMrizky)
            {
                if (bod.JeBodUvnitr(p)) return true;
            }
            return false;
        }

        IEnumerable<IBodMrizky> IMrizka.BodyMrizky
        {
            get { return BodyMrizky; }
        }



        /// <summary>
        /// Transforms one given grip point only, leaving the rest of the grid unchanged.
        /// </summary>
        public virtual void Transform(IBodMrizky bod, Matrix m)
        {
            bod.Pozice = Matika.AplikujTransformacniMaticiNaBod(m, bod.Pozice);
        }

        /// <summary>
        /// Není implementováno, v konstruktoru lze nastavit pro zdědněný symbol pomocí ZobrazovatMrizku zda je správne fungující
        /// </summary>
        /// <param name="point">Libovolný bod</param>
        /// <returns></returns>
        public bool JeBodNaObrysu(Point point)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Z konstruktoru lze nastavit, zda dědící symbol chce, nebo nechce, zobrazovat svou mřížku (podle toho zda má metoda implementováno, nebo ne, implementováno)
        /// </summary>
        public bool ZobrazovatMrizku
        {
            get
            {
                return zobrazovatMrizku;
            }
            set
            {
                zobrazovatMrizku = value;
            }
        }





        #region IUkotvitelne

        /// <summary>
        /// Aktualizuje aktuální bod mřížky. 
        /// </summary>
        /// <remarks>Pokud bod není z aktuální mřížky, nemůže byt vybrán!</remarks>
        /// <param name="bod">Bod který je vybrán jako aktuální</param>
        public void AktualizujAktualniBod(IBodMrizky bod)
        {
            // Only points belonging to this grid may become the selected one.
            if (!BodyMrizky.Contains(bod))
                throw new ArgumentException();
            else
                AktualniBod = bod;
        }

        IEnumerable<IUkotvujici> IUkotvitelne.Ukotvene
        {
            get { return seznamUkotvujicich; }
        }

        void IUkotvitelne.AktualizujUkotveni()
        {
            foreach (IUkotvujici p in seznamUkotvujicich)
            {
                p.Aktualizuj();
            }
        }

        void IUkotvitelne.ZrusUkotveni(IUkotvujici p)
        {
            seznamUkotvujicich.Remove(p);
            // The removed object is notified after removal so it can react to being detached.
            p.Aktualizuj();
        }

        void IUkotvitelne.Ukotvi(IUkotvujici p)
        {
            seznamUkotvujicich.Add(p);
            // The new object is notified at once so it takes its position immediately.
            p.Aktualizuj();
        }
        #endregion
        /// <summary>
        /// Metoda zjišťuje k zadanému bodu nejbližší bod mřížky z parametru danému delegátem.
        /// </summary>
        /// <param name="bod">Libovolný bod, zpravidla ten vybraný kurzorem myši</param>
        /// <param name="predikat">Bod mřížky na něj se zeptá, zdali je pro zvolené bodové akce, vhodný (jenž chce i nadále vrátit)</param>
        /// <returns></returns>
        public IBodMrizky Nejblizsi(Point bod, Func<IBodMrizky, bool> predikat)
        {
            // Starting at int.MaxValue means any matching point wins; with no matches or an empty
            // grid null is returned.
            int nejmensiVzdalenost = int.MaxValue;
            IBodMrizky nejblizsi = null;

            foreach (IBodMrizky p in BodyMrizky)
            {
                if (predikat(p))
                {
                    // The distance is rounded to whole pixels, so on a tie the earlier point in
                    // the list is kept, as the comparison is strict.
                    int vzdalenost = (int)(Math.Round(Math.Sqrt(Math.Pow(p.Pozice.X - bod.X, 2) + Math.Pow(p.Pozice.Y - bod.Y, 2))));

                    if (vzdalenost < nejmensiVzdalenost)
                    {
                        nejmensiVzdalenost = vzdalenost;
                        nejblizsi = p;
                    }
                }
            }

            return nejblizsi;
        }

        /// <summary>
        /// Pomocná statická metoda, v horní polovině výšky dělí šířku na poloviny.
        /// </summary>
        /// <param name="r">Obdélník jehož vnitřní body se organizují</param>
        /// <returns></returns>
        public static Point HorniBod(Rectangle r)
        {
            // Example: for Left 10, Width 41, Top 5 it returns (30, 5); integer division rounds
            // odd widths down.
            return new Point(r.Left + r.Width / 2, r.Top);
        }

        /// <summary>
        /// Pomocná statická metoda, v dolní polovině výšky dělí šířku na poloviny.
        /// </summary>
        /// <param name="r">Obdélník jehož vnitřní body se organizují</param>
        /// <returns></returns>
        public static Point DolniBod(Rectangle r)
        {
            return new Point(r.Left + r.Width / 2, r.Bottom);
        }

        /// <summary>
        /// Pomocná statická metoda, v levé polovině šířky dělí výšku na poloviny
        /// </summary>
        /// <param name="r">Obdélník jehož vnitřní body se organizují</param>
        /// <returns></returns>
        public static Point LevyBod(Rectangle r)
        {
            return new Point(r.Left, r.Top + r.Height / 2);
        }

        /// <summary>
        /// Pomocná statická metoda, v pravé polovině šířky dělí výšku na poloviny
        /// </summary>
        /// <param name="r">Obdélník jehož vnitřní body se organizují</param>
        /// <returns></returns>
        public static Point PravyBod(Rectangle r)
        {
            return new Point(r.Right, r.Top + r.Height / 2);
        }
    }
}
