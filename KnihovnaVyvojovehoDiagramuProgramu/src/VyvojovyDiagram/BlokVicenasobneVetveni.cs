/*
 * Models a multi-way branch block in the flowchart: one decision symbol on top feeds a list of
 * sequence blocks, and each sequence is paired by index with a case value string. The constructor
 * builds the decision block and three empty sequences, then builds connectors and resolves
 * collisions. The VariantaVertikalni flag chooses between a vertical and a horizontal layout.
 * VlozBlok matches a dropped block against the connectors stored in posledniSpoj and
 * vkladaciSpoje, which decides whether the block starts a new branch or goes to the end of an
 * existing one. Code generation passes the decision text, the values and the converted sequences
 * to the converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Runtime.Serialization;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    [Serializable]
    class BlokVicenasobneVetveni : Blok, IBlokVicenasobneVetveni
    {
        /// <summary>
        /// Decision block whose symbol text is the branch expression; its lower point starts
        /// posledniSpoj.
        /// </summary>
        PrimitivniBlok blokRozhodovani;
        /// <summary>
        /// Connector from the decision's lower point to zb3; a block inserted here becomes a new
        /// branch.
        /// </summary>
        ISpoj posledniSpoj;

        /// <summary>
        /// True stacks the branches one gap apart vertically. False places each branch to the right
        /// of the previous one.
        /// </summary>
        public bool VariantaVertikalni { get; set; }

        /// <summary>
        /// Casts the decision symbol to IRozhodovani, so the symbol made by the factory must
        /// implement it.
        /// </summary>
        public string Text
        {
            get { return ((IRozhodovani)blokRozhodovani.Symbol).Text; }
            set { ((IRozhodovani)blokRozhodovani.Symbol).Text = value; }
        }

        /// <summary>
        /// posloupnosti and hodnoty are parallel lists: hodnoty[i] is the case value for branch i,
        /// so every add or remove must change both.
        /// </summary>
        List<IBlokPosloupnost> posloupnosti = new List<IBlokPosloupnost>();
        public int Pocet { get { return posloupnosti.Count; } }
        /// <summary>
        /// Holds one insertion connector per branch, rebuilt by VytvorSpoje in branch order so that
        /// index i matches posloupnosti[i].
        /// </summary>
        List<ISpoj> vkladaciSpoje = new List<ISpoj>();
        List<String> hodnoty = new List<String>();

        public IBlokPosloupnost this[int index]
        {
            get { return posloupnosti[index]; }
        }

        /// <summary>
        /// Finds the branch by reference. For a block not in the list IndexOf gives -1, and
        /// indexing hodnoty with -1 throws ArgumentOutOfRangeException.
        /// </summary>
        public String this[IBlokPosloupnost blok]
        {
            get { return hodnoty[posloupnosti.IndexOf(blok)]; }
            set { hodnoty[posloupnosti.IndexOf(blok)] = value; }
        }

        public IEnumerable<IBlokPosloupnost> Posloupnosti { get { return posloupnosti; } }
        public IEnumerable<String> Hodnoty { get { return hodnoty; } }

        public BlokVicenasobneVetveni()
        {
            // The decision output is turned to the lower side and given this block as parent
            // before any layout runs.
            blokRozhodovani = (PrimitivniBlok)VyvojovyDiagramGUI.TovarnaStruktury.VytvorPrimitivniBlok(VyvojovyDiagramGUI.TovarnaSymboly.Vytvor(Norma.Symboly.Rozhodovani));
            blokRozhodovani.OtocVystupNa(Prizpusobeni.Dolni);
            blokRozhodovani.RodicovskyBlok = this;

            // Starts with three branches, each with an empty value; three is also the minimum that
            // the remove menu item keeps.
            for (int i = 0; i < 3; i++)
            {
                BlokPosloupnosti pos = (BlokPosloupnosti)VyvojovyDiagramGUI.TovarnaStruktury.VytvorBlokPosloupnosti();
                pos.RodicovskyBlok = this;
                posloupnosti.Add(pos);
                hodnoty.Add(string.Empty);
            }
            // Connectors are built first; ResKolize then runs with this block as the only sender.
            VytvorSpoje();
            List<IBlok> zasilatele = new List<IBlok>();
            zasilatele.Add(this);
            VariantaVertikalni = false;
            ResKolize(zasilatele);
        }

        private Point zb1()
        {
            return blokRozhodovani.Dolni;
        }

        /// <summary>
        /// Meeting point above the branches, on the entry's X. In the vertical variant it sits at
        /// exit height. Otherwise it lies one gap above the highest branch top, where Min throws if
        /// there are no branches.
        /// </summary>
        private Point zb3()
        {
            if (VariantaVertikalni)
                return new Point(Vstup.X, vystup().Y);
            return new Point(Vstup.X, posloupnosti.Min(x => x.Oblast.Top) - ManazerSpojovani.ImpMezera);
        }

        /// <summary>
        /// Appends a branch with an empty value and attaches it to this diagram, then reruns
        /// ResKolize with this block as sender.
        /// </summary>
        private void pridejNaKonec(IBlokPosloupnost blok)
        {
            blok.VyvojovyDiagram = VyvojovyDiagram;
            posloupnosti.Add(blok);
            hodnoty.Add(string.Empty);
            List<IBlok> zasilatele = new List<IBlok>();
            zasilatele.Add(this);
            ResKolize(zasilatele);
        }

        /// <summary>
        /// Drops the last branch and its value together so the parallel lists stay aligned. There
        /// is no count check here; the menu handler does it.
        /// </summary>
        private void odeberZKonce()
        {
            int posledni = Pocet - 1;
            posloupnosti.RemoveAt(posledni);
            hodnoty.RemoveAt(posledni);
        }

        /// <summary>
        /// Both variants first build posledniSpoj and then one four-point connector per branch:
        /// from the decision output to a bend point, across to the branch entry's X, then down to
        /// the entry. Only the horizontal variant also adds connectors from each branch exit down
        /// to the exit level and across to Vystup.
        /// </summary>
        protected override void VytvorSpoje()
        {
            if (VariantaVertikalni)
            {
                posledniSpoj = ManazerSpojovani.Spoj(new Point[] { blokRozhodovani.Dolni, zb3() });

                vkladaciSpoje.Clear();
                Point[] pole = new Point[4];

                for (int i = 0; i < posloupnosti.Count; i++)
                {
                    // Vertical bend point is on the entry's X, one gap above branch i's entry, so
                    // each branch gets its own horizontal run.
                    Point bodyZalomeni = vlozenyBodVariantaVertikalni(i);
                    pole[0] = blokRozhodovani.Vystup;
                    pole[1] = bodyZalomeni;
                    pole[2] = new Point(posloupnosti[i].Vstup.X, bodyZalomeni.Y);
                    pole[3] = posloupnosti[i].Vstup;

                    vkladaciSpoje.Add(ManazerSpojovani.Spoj(pole));
                }
            }
            else
            {
                posledniSpoj = ManazerSpojovani.Spoj(new Point[] { blokRozhodovani.Dolni, zb3() });

                vkladaciSpoje.Clear();
                Point[] pole = new Point[4];

                for (int i = 0; i < posloupnosti.Count; i++)
                {
                    // The horizontal bend point is zb3 for every branch, so all branches share one
                    // run above them.
                    Point bodyZalomeni = vlozenyBodVariantaHorizontalni(i);
                    pole[0] = blokRozhodovani.Vystup;
                    pole[1] = bodyZalomeni;
                    pole[2] = new Point(posloupnosti[i].Vstup.X, bodyZalomeni.Y);
                    pole[3] = posloupnosti[i].Vstup;
                    vkladaciSpoje.Add(ManazerSpojovani.Spoj(pole));
                }
                pole = new Point[3];
                for (int i = 0; i < posloupnosti.Count; i++)
                {
                    pole[0] = posloupnosti[i].Vystup;
                    pole[1] = new Point(pole[0].X, Vystup.Y);
                    pole[2] = Vystup;
                    // These connectors are flagged UmelySpoj and are not stored in vkladaciSpoje,
                    // so VlozBlok can never match them.
                    ManazerSpojovani.Spoj(pole).UmelySpoj = true;
                }
            }
        }

        private Point hraniceR()
        {
            return blokRozhodovani.Dolni;
        }

        private void konstrukceHranic()
        {
            AktualizaceHranic();
        }

        public override IBlokKodu Zpracuj(IPrevadeni prevodnik)
        {
            // Converts each branch in list order and passes hodnoty alongside, which relies on the
            // two lists staying index-aligned.
            return prevodnik.PrevedVicenasobneVetveni(((IRozhodovani)blokRozhodovani.Symbol).Text, hodnoty, posloupnosti.Select(x => x.Zpracuj(prevodnik)));
        }

        public override Point Vstup
        {
            get { return blokRozhodovani.Vstup; }
        }

        /// <summary>
        /// Exit lies on the entry's X, one gap below the lowest branch bottom. With no branches it
        /// falls back to one gap below the decision.
        /// </summary>
        private Point vystup()
        {
            if (posloupnosti.Count == 0)
                return new Point(Vstup.X, blokRozhodovani.Oblast.Bottom + ManazerSpojovani.ImpMezera);
            return new Point(Vstup.X, posloupnosti.Max(x => x.Oblast.Bottom) + ManazerSpojovani.ImpMezera);
        }

        public override Point Vystup
        {
            get { return vystup(); }
        }

        private void umistitBlokNaKonec(IBlok blok)
        {
            blok.Pozice = Vystup;
        }

        private void umistiBlokNaZacatek(IBlok blok)
        {
            blok.Pozice = new Point(blokRozhodovani.Oblast.Right, blokRozhodovani.Oblast.Bottom);
        }

        /// <summary>
        /// A block dropped on posledniSpoj becomes the first block of a new branch appended at the
        /// end. A block dropped on branch i's insertion connector goes to the end of that branch.
        /// Any other connector is ignored.
        /// </summary>
        public override void VlozBlok(ISpoj spoj, IBlok blok)
        {
            if (posledniSpoj == spoj)
            {
                IBlokPosloupnost pos = VyvojovyDiagramGUI.TovarnaStruktury.VytvorBlokPosloupnosti();
                pos.RodicovskyBlok = this;
                pos.VlozBlokNaZacatek(blok);
                pridejNaKonec(pos);
            }
            else
            {
                for (int i = 0; i < vkladaciSpoje.Count; i++)
                    if (spoj == vkladaciSpoje[i])
                        posloupnosti[i].VlozBlokNaKonec(blok);
            }
        }

        private Point vlozenyBodVariantaVertikalni(int indexPosloupnosti)
        {
            return new Point(Vstup.X, posloupnosti[indexPosloupnosti].Vstup.Y - ManazerSpojovani.ImpMezera);
        }

        private Point vlozenyBodVariantaHorizontalni(int indexPosloupnosti)
        {
            return zb3();
        }

        /// <summary>
        /// Boundary for the branch after index: on the decision's lower X, one gap below that
        /// branch's bottom.
        /// </summary>
        private Point hraniceVariantaVertikalni(int index)
        {
            return new Point(blokRozhodovani.Dolni.X, posloupnosti[index].Oblast.Bottom + ManazerSpojovani.ImpMezera);
        }

        /// <summary>
        /// Boundary for the branch after index: one gap right of that branch and one gap below the
        /// decision.
        /// </summary>
        private Point hraniceVariantaHorizontalni(int index)
        {
            return new Point(
                posloupnosti[index].Oblast.Right + ManazerSpojovani.ImpMezera,
                blokRozhodovani.Oblast.Bottom + ManazerSpojovani.ImpMezera);
        }

        /// <summary>
        /// Gives each branch a boundary point with direction NahoruDoleva, taken from its
        /// predecessor, so the branches chain one after another. The first branch is anchored to
        /// the decision or to this block.
        /// </summary>
        public override void AktualizaceHranic()
        {
            foreach (Blok blok in posloupnosti)
            {
                if (VariantaVertikalni)
                    aktualizaceHraniceVariantaVertikalni(blok);
                else
                    aktualizaceHraniceVariantaHorizontalni(blok);
            }
        }

        private void aktualizaceHraniceVariantaVertikalni(IBlok blok)
        {
            // The cast requires every branch to be a BlokPosloupnosti.
            int index = posloupnosti.IndexOf((BlokPosloupnosti)blok);
            Blok aktBlok;
            if (index > 0)
            {
                aktBlok = (Blok)posloupnosti[index];
                aktBlok.Hranice = hraniceVariantaVertikalni(index - 1);
                aktBlok.SmerHranice = Smer.NahoruDoleva;
            }
            else
            {
                aktBlok = (Blok)blok;
                // The first vertical branch is bounded one gap below the decision, on the X of its
                // lower point.
                aktBlok.Hranice = new Point(blokRozhodovani.Dolni.X, blokRozhodovani.Oblast.Bottom + ManazerSpojovani.ImpMezera);
                aktBlok.SmerHranice = Smer.NahoruDoleva;
            }
        }

        private void aktualizaceHraniceVariantaHorizontalni(IBlok blok)
        {
            int index = posloupnosti.IndexOf((BlokPosloupnosti)blok);
            Blok aktBlok;
            if (index == 0)
            {
                aktBlok = (Blok)posloupnosti[index];
                // The first horizontal branch is bounded at this block's left edge, one gap below
                // the decision.
                aktBlok.Hranice = new Point(Oblast.Left, blokRozhodovani.Oblast.Bottom + ManazerSpojovani.ImpMezera);
                aktBlok.SmerHranice = Smer.NahoruDoleva;
            }
            else
            {
                aktBlok = (Blok)posloupnosti[index];
                aktBlok.Hranice = hraniceVariantaHorizontalni(index - 1);
                aktBlok.SmerHranice = Smer.NahoruDoleva;
            }
        }

        /// <summary>
        /// Checks the decision symbol first, then searches the branches in order, returning the
        /// first block found or null.
        /// </summary>
        public override IBlok NajdiBlokObsahujici(ISymbol symbol)
        {
            if (blokRozhodovani.Symbol == symbol) return this;
            foreach (IBlokPosloupnost posloupnost in posloupnosti)
            {
                IBlok blok = posloupnost.NajdiBlokObsahujici(symbol);
                if (blok != null) return blok;
            }
            return null;
        }

        /// <summary>
        /// Lists the decision block first, then each branch in order.
        /// </summary>
        public override IEnumerable<IBlok> MeBlokyVPoradiVlozeni
        {
            get
            {
                List<IBlok> seznam = new List<IBlok>();
                seznam.Add(blokRozhodovani);
                foreach (IBlok blok in posloupnosti)
                {
                    seznam.Add(blok);
                }
                return seznam;
            }
        }

        public override void Kresli(Graphics grfx, Pen pero, Brush stetec)
        {
            base.Kresli(grfx, pero, stetec);

            // With no branches, KresliBlok also runs for this block with a green pen.
            if (posloupnosti.Count == 0)
                KresliBlok(grfx, Pens.Green, null, this);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            // Each value is drawn in a strip above its branch that is as wide as the branch and
            // one default-font line high.
            int posunNadPosloupnosti = SystemFonts.DefaultFont.Height;
            for (int i = 0; i < Pocet; i++)
            {
                Rectangle oblastPosloupnosti = posloupnosti[i].Oblast;

                Rectangle umisteni = new Rectangle(
                    new Point(oblastPosloupnosti.Left, oblastPosloupnosti.Top - posunNadPosloupnosti),
                    new Size(oblastPosloupnosti.Width, posunNadPosloupnosti));

                // An empty value is drawn as two quote marks so the case stays visible.
                if (hodnoty[i] == "")
                    grfx.DrawString("\"\"", SystemFonts.DefaultFont, Brushes.Black, umisteni, sf);
                else
                    grfx.DrawString(hodnoty[i], SystemFonts.DefaultFont, Brushes.Black, umisteni, sf);
            }
            sf.Dispose();
        }

        public override void NaplnMenu(ContextMenuStrip menu)
        {
            base.NaplnMenu(menu);

            menu.Items.Add("Přidat na konec", null, delegate(Object sender, EventArgs e)
            {
                IBlokPosloupnost pos = VyvojovyDiagramGUI.TovarnaStruktury.VytvorBlokPosloupnosti();
                pos.RodicovskyBlok = this;
                // pridejNaKonec also adds the matching empty value and reruns ResKolize.
                this.pridejNaKonec(pos);
            });
            menu.Items.Add("Odebrat poslední", null, delegate(Object sender, EventArgs e)
            {
                // At least three branches must remain; removing below that shows a message.
                if (Pocet > 3)
                {
                    odeberZKonce();
                    // After removal, ResKolize runs with an empty sender list.
                    ResKolize(new List<IBlok>());
                }
                else
                    Hlaseni.Chyba("Počet musí být alespoň 3.");
            });
            menu.Items.Add("Hodnoty", null, delegate(Object x, EventArgs y)
            {
                // The dialog edits this block's values and is disposed when it closes.
                using (FormHodnotyVicenasobneVetveni form = new FormHodnotyVicenasobneVetveni())
                {
                    form.VicenasobneVetveni = this;
                    form.ShowDialog();
                }
            });
            // Toggle that switches to the horizontal layout and reruns ResKolize; it shows as
            // checked while the vertical variant is off.
            ToolStripButton horizontalni = new ToolStripButton();
            horizontalni.Text = "Horizontalní vzhled";
            horizontalni.Click += delegate(object sender, EventArgs e)
            {
                VariantaVertikalni = false;
                ResKolize(new List<IBlok>());
            };
            horizontalni.Checked = !VariantaVertikalni;
            menu.Items.Add(horizontalni);
        }

        /// <summary>
        /// Restores the same six fields that GetObjectData writes, keyed by nameof, so renaming a
        /// field changes its key and data saved under the old name no longer loads.
        /// </summary>
        protected BlokVicenasobneVetveni(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            blokRozhodovani = (PrimitivniBlok)info.GetValue(nameof(blokRozhodovani), typeof(PrimitivniBlok));
            posloupnosti = (List<IBlokPosloupnost>)info.GetValue(nameof(posloupnosti), typeof(List<IBlokPosloupnost>));
            posledniSpoj = (ISpoj)info.GetValue(nameof(posledniSpoj), typeof(ISpoj));
            vkladaciSpoje = (List<ISpoj>)info.GetValue(nameof(vkladaciSpoje), typeof(List<ISpoj>));
            hodnoty = (List<String>)info.GetValue(nameof(hodnoty), typeof(List<String>));
            VariantaVertikalni = info.GetBoolean(nameof(VariantaVertikalni));
        }

        /// <summary>
        /// Writes the base data first, then the six fields that the serialization constructor reads
        /// back under the same keys.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(blokRozhodovani), blokRozhodovani);
            info.AddValue(nameof(posloupnosti), posloupnosti);
            info.AddValue(nameof(posledniSpoj), posledniSpoj);
            info.AddValue(nameof(vkladaciSpoje), vkladaciSpoje);
            info.AddValue(nameof(hodnoty), hodnoty);
            info.AddValue(nameof(VariantaVertikalni), VariantaVertikalni);
        }
    }
}
