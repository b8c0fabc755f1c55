using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    /// <summary>
    /// Blok, který může obsahovat více blokových komponent
    /// </summary>
    [Serializable]
    class BlokPosloupnosti : Blok, IBlokPosloupnost
    {
        /// <summary>
        /// universalni list, u ktereho lze prolezt vsechny bloky v nasem seznamu bloku vcetne primitivnich a posloupnostnich bloku
        /// </summary>
        [Serializable]
        private class blokyList : IList<IBlok>
        {
            /// <summary>
            /// Insert and Add put a block at the same index in posloupnost and vlozeneBloky, so
            /// both lists keep the same length.
            /// </summary>
            BlokPosloupnosti blokPosloupnosti;

            List<IBlok> posloupnost;    //list vnorenych bloku uvnitr nasi instance
            List<IBlok> vlozeneBloky;   //list vlozenych bloku uvnitr nasi instance

            public IEnumerable<IBlok> VlozeneBlokyVPoradi
            {
                get { return vlozeneBloky; }
            }

            public IEnumerable<IBlok> Posloupnost
            {
                get { return posloupnost; }
            }

            /// <summary>
            /// nastavi rodice, diagram a vstupni hranici nove vlozeneho bloku
            /// </summary>
            /// <param name="blok">Nově vložený blok</param>
            private void nastavit(IBlok blok)
            {
                // Every added block starts with the sequence's own boundary; aktualizaceHranice
                // later bounds every block but the first by the block above it.
                blok.RodicovskyBlok = blokPosloupnosti;
                blok.VyvojovyDiagram = blokPosloupnosti.VyvojovyDiagram;

                ((Blok)blok).Hranice = blokPosloupnosti.Hranice;
                ((Blok)blok).SmerHranice = blokPosloupnosti.SmerHranice;
            }

            public int IndexOf(IBlok item)
            {
                return posloupnost.IndexOf(item);
            }

            public void Insert(int index, IBlok item)
            {
                posloupnost.Insert(index, item);
                vlozeneBloky.Insert(index, item);
                nastavit(item);
                // The area is recomputed before the event, so handlers see the new size.
                blokPosloupnosti.AktualizujOblast();
                blokPosloupnosti.OnBlokPridan(new BlokPridanEventArgs(item));
            }

            public void RemoveAt(int index)
            {
                IBlok blok = posloupnost[index];
                posloupnost.RemoveAt(index);
                vlozeneBloky.RemoveAt(index);
                blokPosloupnosti.OnBlokOdebran(new BlokOdebranEventArgs(blok));
            }

            public IBlok this[int index]
            {
                get
                {
                    return posloupnost[index];
                }
                set
                {
                    posloupnost[index] = value;
                }
            }

            public void Add(IBlok item)
            {
                posloupnost.Add(item);
                vlozeneBloky.Add(item);
                nastavit(item);
                blokPosloupnosti.AktualizujOblast();
                blokPosloupnosti.OnBlokPridan(new BlokPridanEventArgs(item));
            }

            public void Clear()
            {
                posloupnost.Clear();
                vlozeneBloky.Clear();
            }

            public bool Contains(IBlok item)
            {
                return posloupnost.Contains(item);
            }

            public int Count
            {
                get { return posloupnost.Count; }
            }

            public bool Remove(IBlok item)
            {
                vlozeneBloky.Remove(item);
                bool vysledek = posloupnost.Remove(item);
                // The event is raised even when the item was not in the list; the return value
                // tells the two cases apart.
                blokPosloupnosti.OnBlokOdebran(new BlokOdebranEventArgs(item));
                return vysledek;
            }

            public IEnumerator<IBlok> GetEnumerator()
            {
                return posloupnost.GetEnumerator();
            }

            public void CopyTo(IBlok[] array, int arrayIndex)
            {
                posloupnost.CopyTo(array, arrayIndex);
            }

            public blokyList(BlokPosloupnosti blokPosloupnosti)
            {
                posloupnost = new List<IBlok>();
                vlozeneBloky = new List<IBlok>();
                this.blokPosloupnosti = blokPosloupnosti;
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion
        }

        public event BlokPridanEventHandler BlokPridan;
        public event BlokOdebranEventHandler BlokOdebran;

        private blokyList bloky;        //instance blokyList v rámci BlokPosloupnosti

        RectangleComparerObsah rcomp = new RectangleComparerObsah();

        public BlokPosloupnosti()
        {
            //kazda posloupnost s sebou nese lisf svych bloku
            bloky = new blokyList(this);
        }

        public IBlok this[int index]
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public override IBlok NajdiBlokObsahujici(ISymbol symbol)
        {

            Blok blok = null;

            // Returns the first block found, searching nested blocks in sequence order, or null
            // for an empty sequence or no match. Each element must be a Blok, or the cast throws.
            foreach(Blok b in bloky)
            {
                blok = b.NajdiBlokObsahujici(symbol) as Blok;

                if (blok != null) return blok;
            }

            return blok;
        }

        public override IBlokKodu Zpracuj(IPrevadeni prevodnik)
        {
            List<IBlokKodu> prvky = new List<IBlokKodu>();
            // The code blocks keep the order of the sequence.
            foreach(IBlok blok in bloky.Posloupnost)
            {
                prvky.Add(blok.Zpracuj(prevodnik));
            }
            return prevodnik.PrevedBlokPosloupnosti(prvky);
        }

        public override IEnumerable<IBlok> MeBlokyVPoradiVlozeni
        {
            get
            {
                return bloky.VlozeneBlokyVPoradi;
            }
        }

        protected override void VytvorSpoje()
        {
            base.VytvorSpoje();
            // Links each block to the next one; three blocks give links 0-1 and 1-2, while zero or
            // one block gives none.
            for (int i = 0; i < bloky.Count - 1; i++)
            {
                SpojeniBloku(bloky[i], bloky[i + 1]);
            }
        }

        public void SpojeniBloku(IBlok prvni, IBlok druhy)
        {
            this.ManazerSpojovani.Spoj(prvni, druhy);
        }

        /// <summary>
        /// Must be called after the block was added as the last one, so that Count - 2 is its
        /// predecessor; needs at least two blocks.
        /// </summary>
        public virtual void PripojeniBlokuNaKonec(IBlok blok)
        {
            //blok vlozime na konec spojenim s predchozim blokem
            SpojeniBloku(bloky[bloky.Count - 2], blok);
            /**POZOR!!!
             * - metoda nepoužitelná pro tělo cyklů v některých variantách a to s ohledem na verifikaci správného propojení
             * **/
        }

        /// <summary>
        /// Must be called after the block was inserted at index 0, so that index 1 holds the former
        /// first block.
        /// </summary>
        public virtual void PripojeniBlokuNaZacatek(IBlok blok)
        {
            //blok vlozime na zacatek spojenim s dalsim blokem
            SpojeniBloku(blok, bloky[1]);

            /**POZOR!!!
             * - metoda nepoužitelná pro tělo cyklů v některých variantách a to s ohledem na verifikaci správného propojení
             * **/
        }

        public virtual void PripojeniBlokuMezi(IBlok blok, IBlok prvni, IBlok druhy)
        {
            //mezi dany blok a dalsi blok vlozime nas
            SpojeniBloku(prvni, blok);
            // The old link between prvni and druhy has to be removed beforehand; VlozBlok does
            // that.
            SpojeniBloku(blok, druhy);

            /**POZOR!!!
             * - metoda NEPOUŽITELNÁ v některých variantách využití a pro některé používané metody
             * **/
        }

        /// <summary>
        /// Inserts after the first block of the link. If that block is not a direct member of this
        /// sequence, nothing is inserted.
        /// </summary>
        public override void VlozBlok(ISpoj spoj, IBlok blok)
        {
            foreach(IBlok b in bloky)
            {
                if(spoj.Prvni == b)
                {
                    VlozBlokZa(blok, b);
                    break;
                }
            }
        }

        public virtual void VlozBlokNaZacatek(IBlok blok)
        {
            if (bloky.Contains(blok)) throw new ArgumentException("Posloupnost již blok obsahuje.", "blok");

            //musime nove vloz blok nejdrive umistit, a teprve 
            //potom jej oznacit za soucast posloupnosti a pripojit k diagramu
            umistiBlokNaZacatek(blok);

            //posloupnost obsahuje bloky
            bloky.Insert(0, blok);

            //pokud uz posloupnost obsahovala blok, propojim jej
            if (bloky.Count > 1) PripojeniBlokuNaZacatek(blok);

            // Runs after the insert because aktualizaceHranice looks the block up by its index.
            initializeBlok(blok);
        }

        public virtual void VlozBlokNaKonec(IBlok blok)
        {
            if (bloky.Contains(blok)) throw new ArgumentException("Posloupnost již blok obsahuje.", "blok");

            //musime nove vloz blok nejdrive umistit, a teprve 
            //potom jej oznacit za soucast posloupnosti a pripojit k diagramu

            if (bloky.Count == 0)
                umistiBlokNaZacatek(blok);
            else
                umistiBlokNaKonec(blok);

            //posloupnost obsahuje bloky
            bloky.Add(blok);

            //pokud uz posloupnost obsahovala blok, propojim jej
            if (bloky.Count > 1) PripojeniBlokuNaKonec(blok);

            initializeBlok(blok);
        }

        public virtual void VlozBlokZa(IBlok blok, IBlok za)
        {
            // If za is not in the sequence, IndexOf gives -1 and the block goes to the start.
            int index = bloky.IndexOf(za);
            VlozBlok(blok, index + 1);
        }

        public virtual void VlozBlokPred(IBlok blok, IBlok pred)
        {
            // If pred is not in the sequence, the index is -1 and VlozBlok throws
            // ArgumentOutOfRangeException.
            int index = bloky.IndexOf(pred);
            VlozBlok(blok, index);
        }

        public virtual void VlozBlok(IBlok blok, int index)
        {
            if (bloky.Contains(blok)) throw new ArgumentException("Posloupnost již blok obsahuje.", "blok");
            if (index < 0) throw new ArgumentOutOfRangeException("index");

            // In the middle branch the link between the neighbours must be found and removed while
            // they still sit at index - 1 and index. After the insert, the former bloky[index]
            // moves to index + 1.
            if (index == 0)
                VlozBlokNaZacatek(blok);
            else if (index == bloky.Count)
                VlozBlokNaKonec(blok);
            else
            {
                //pokud se blok vklada uprostred, je treba umistit blok pod prislusny podblok
                ISpoj spojStred = this.ManazerSpojovani.NajitSpoj(bloky[index - 1], bloky[index]);

                //odstranim spoj mezi dvema bloky, ktere tento blok rozdeli
                this.ManazerSpojovani.OdstranSpoj(spojStred);

                //umisteni blok pod daným blokem
                umistitBlok(blok, bloky[index - 1]);

                //vlozeni bloku na index
                bloky.Insert(index, blok);

                //vytvorit spoj pomoci IManSpojovani
                PripojeniBlokuMezi(blok, bloky[index - 1], bloky[index + 1]);

                initializeBlok(blok);
            }
        }

        public int IndexBloku(IBlok blok)
        {
            return bloky.IndexOf(blok);
        }

        private Point hranice(int index)
        {
            // Only Y carries meaning here: index -1 gives the sequence's top edge, and otherwise
            // the bottom of that block, so a bottom of 120 gives (0, 120).
            if (index < 0) return new Point(0, Oblast.Top);
            else return new Point(0, bloky[index].Oblast.Bottom);
        }

        public override void AktualizaceHranic()
        {
            foreach (Blok blok in bloky)
            {
                aktualizaceHranice(blok);
            }
        }

        private void aktualizaceHranice(IBlok blok)
        {
            int index = bloky.IndexOf(blok);

            Blok aktBlok;
            // The first block takes the sequence's own boundary and direction; every later one is
            // bounded from above by the bottom of its predecessor.
            if (index != 0)
            {
                aktBlok = (Blok)bloky[index];
                aktBlok.Hranice = hranice(index - 1);
                aktBlok.SmerHranice = Smer.OsaYMinus;
            }
            else
            {
                aktBlok = (Blok)blok;
                aktBlok.Hranice = this.Hranice;
                aktBlok.SmerHranice = this.SmerHranice;
            }
        }

        /// <summary>
        /// Metoda pro umístění bloku nad první podblok v posloupnosti
        /// </summary>
        private void umistiBlokNaZacatek(IBlok blok)
        {
            // When the sequence is empty, p is the sequence's input minus the block's input; with
            // (100, 50) and (20, 0) it is (80, 50).
            Point p;
            //Implicitní pozice k umístění nového bloku je nad tělem nadřízeného bloku a na jeho horní hranu
            //Horni pozice lze takto vypočítat jen pro blok jež posloupnost neobsahuje, protože pokud
            //posloupnost obsahuje blky, tak je tento implicitní výpočet přepisován offsetem umístění
            //v nasledujících metodách for aplikování offsetu na vysledny posun bloku

            if (bloky.Count == 0)
            {
                //posloupnost jesste nic neobsahuje
                p = Point.Subtract(this.Vstup, new Size(blok.Vstup.X, blok.Vstup.Y));
            }
            else
            {
                //posloupnost obsahuje neco => umistime pred prvni blok v posounovosti
                p = new Point();
                if (bloky.Count > 0)
                {
                    // Here this.Vstup is the input of the current first block. Only X is aligned,
                    // using the new block's output, and Y stays 0.
                    p.X = this.Vstup.X - blok.Vystup.X;
                }
            }

            blok.ZmenitPozici(p.X, p.Y);
        }

        private void initializeBlok(IBlok blok)
        {
            // ResKolize gets a list that holds only this sequence.
            var zasilatele = new List<IBlok>();
            zasilatele.Add(this);
            aktualizaceHranice(blok);
            ResKolize(zasilatele);
        }

        private void umistiBlokNaKonec(IBlok blok)
        {
            umistitBlok(blok, bloky[bloky.Count - 1]);
        }

        private void umistitBlok(IBlok umistit, IBlok pod)
        {
            Point vys = pod.Vystup;
            // The block's input is put below the output of pod, lower by ImpMezera. With output
            // (100, 80) and input (30, 10) the offset is (70, 70 + ImpMezera).
            Point offset = new Point(vys.X - umistit.Vstup.X, vys.Y - umistit.Vstup.Y + KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram.ManazerSpojovani.ImpMezera);
            umistit.ZmenitPozici(offset.X, offset.Y);

        }

        public virtual void OdeberBlok(IBlok blok)
        {
            int index = bloky.IndexOf(blok);

            // Links are collected first and removed afterwards, so nothing is removed from
            // SpojeBezUmelych while it is being enumerated.
            List<ISpoj> spojePropojujiciBlok = new List<ISpoj>();

            foreach (ISpoj spoj in this.ManazerSpojovani.SpojeBezUmelych)
            {
                if (spoj.Prvni == blok || spoj.Druhy == blok) spojePropojujiciBlok.Add(spoj);
            }

            for (int i = 0; i < spojePropojujiciBlok.Count; i++)
            {
                this.ManazerSpojovani.OdstranSpoj(spojePropojujiciBlok[i]);
            }

            //pokud rusime mezi dvema cestami, propojime objekty
            if (index > 0 && index < bloky.Count - 1)
            {
                // Only a block with neighbours on both sides is bridged; removing the first, the
                // last or a block not in the sequence adds no link.
                this.ManazerSpojovani.Spoj(bloky[index - 1], bloky[index + 1]);
                this.ManazerSpojovani.VytvorSpoje();
            }


            // Removed last, because the indexes used above need the block still in the list.
            bloky.Remove(blok);
        }

        public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            // The sequence is always outlined in green, whatever pen is passed in; an empty
            // sequence is drawn as a block of its own.
            base.Kresli(grfx, Pens.Green, stetec);

            if (bloky.Count == 0)
            {
                Blok.KresliBlok(grfx, Pens.Green, null, this);
            }
        }

        private Point vstup()
        {
            // An empty sequence uses the top point of its own area; otherwise the input is the
            // first block's input.
            if (bloky.Count == 0) return Point.Add(KnihovnaVyvojovehoDiagramuProgramu.Mrizka.HorniBod(this.Oblast), new Size(0, 0));
            else return bloky[0].Vstup;
        }

        private Point vystup()
        {
            // An empty sequence uses the bottom point of its own area; otherwise the output is the
            // last block's output.
            if (bloky.Count == 0) return Point.Add(KnihovnaVyvojovehoDiagramuProgramu.Mrizka.DolniBod(this.Oblast), new Size(0, 0));
            else return bloky[bloky.Count - 1].Vystup;
        }

        public override Point Vstup
        {
            get
            {
                return vstup();
            }
        }

        public override Point Vystup
        {
            get
            {
                return vystup();
            }
        }

        private void konstrukce()
        {
            for (int i = 0; i < bloky.Count - 1; i++)
            {
                this.ManazerSpojovani.Spoj(bloky[i], bloky[i + 1]);
            }
        }

        protected virtual void OnBlokPridan(BlokPridanEventArgs e)
        {
            // Raised only when a handler is attached.
            if (BlokPridan != null) BlokPridan(this, e);
        }

        protected virtual void OnBlokOdebran(BlokOdebranEventArgs e)
        {
            if (BlokOdebran != null) BlokOdebran(this, e);
        }

        /// <summary>
        /// Počet bloků v posloupnosti
        /// </summary>
        public int PocetBloku
        {
            get { return bloky.Count; }
        }

        /// <summary>
        /// Posloupnost, kterou uzavíra instance blickPosloupnost
        /// </summary>
        public IEnumerable<IBlok> Posloupnost
        {
            get { return bloky.Posloupnost; }
        }

        protected BlokPosloupnosti(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            bloky = (blokyList)info.GetValue("bloky", typeof(blokyList));
            // The comparer is not serialized, so it is created again on load.
            rcomp = new RectangleComparerObsah();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("bloky", this.bloky);
        }
    }
}
