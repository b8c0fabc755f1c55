/*
 * Program block: a sequence whose first and last members are fixed start and end primitive blocks.
 * Insertions and removals are checked so nothing goes before the start or after the end and
 * neither can be removed, and inserting directly at the head or tail is not supported. Zpracuj
 * converts the inner blocks in sequence order and hands them to the converter. Start and end are
 * serialized under "start" and "konec" beside the base data.
 */
using System.Linq;
using System.Collections.Generic;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;
using System.Runtime.Serialization;

namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
    [System.Serializable]
    class BlokProgramu : BlokPosloupnosti, IBlokProgramu
    {
        private IPrimitivniBlok _start;
        private IPrimitivniBlok _konec;

        /// <summary>
        /// Uses the base insert because this class's VlozBlokNaKonec throws; the start is added
        /// first so it stays before the end.
        /// </summary>
        public BlokProgramu(IPrimitivniBlok startovni, IPrimitivniBlok koncovy)
        {
            base.VlozBlokNaKonec(startovni);
            base.VlozBlokNaKonec(koncovy);
            Start = startovni;
            Konec = koncovy;
        }

        public override void VlozBlokZa(IBlok blok, IBlok za)
        {
            // Reference comparison: inserting after the end block is rejected.
            if (za == Konec)
                throw new System.ArgumentException("Za daný blok nelze nic vložit.", "za");

            base.VlozBlokZa(blok, za);
        }

        public override void VlozBlokPred(IBlok blok, IBlok pred)
        {
            if (pred == Start)
                throw new System.ArgumentException("Před daný blok nelze nic vložit.", "pred");

            base.VlozBlokPred(blok, pred);
        }

        public override void VlozBlokNaZacatek(IBlok blok)
        {
            throw new System.NotSupportedException();
        }

        public override void VlozBlokNaKonec(IBlok blok)
        {
            throw new System.NotSupportedException();
        }

        public override void OdeberBlok(IBlok blok)
        {
            if (blok == Konec || blok == Start)
                throw new System.ArgumentException("Nelze odebrat.", "blok");

            base.OdeberBlok(blok);
        }

        /// <summary>
        /// After the base resolves collisions, each inner block's connections are refreshed before
        /// this block's area is recomputed and VratZaHranici runs.
        /// </summary>
        public override void ResKolize(List<IBlok> zasilatele)
        {
            base.ResKolize(zasilatele);

            foreach (var item in BlokyVBloku)
            {
                item.AktualizujSpoje();
            }

            AktualizujOblast();
            VratZaHranici();
        }

        public override IBlokKodu Zpracuj(IPrevadeni prevodnik)
        {
            //převést každý blok mezi startovním a koncovým na kód
            List<IBlokKodu> bloky = new List<IBlokKodu>();

            // LINQ Except removes start and end and also any duplicates, and keeps the sequence
            // order otherwise.
            foreach (var item in Posloupnost.Except(new IBlok[] { Start, Konec }))
            {
                bloky.Add(item.Zpracuj(prevodnik));
            }

            return prevodnik.PrevedBlokPosloupnosti(bloky);
        }

        protected BlokProgramu(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Start = (IPrimitivniBlok)info.GetValue("start", typeof(IPrimitivniBlok));
            Konec = (IPrimitivniBlok)info.GetValue("konec", typeof(IPrimitivniBlok));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("start", Start);
            info.AddValue("konec", Konec);
        }

        public IEnumerable<ISpoj> Spoje
        {
            get
            {
                // A new list on each call: this block's connections without the artificial ones,
                // followed by those of each inner block.
                List<ISpoj> spoje = new List<ISpoj>();
                spoje.AddRange(ManazerSpojovani.SpojeBezUmelych);

                foreach (var item in this.BlokyVBloku)
                {
                    spoje.AddRange(item.ManazerSpojovani.SpojeBezUmelych);
                }

                return spoje;
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Starts collision resolution with an empty list of senders.
            ResKolize(new List<IBlok>());
        }

        public IPrimitivniBlok Start
        {
            get { return _start; }
            private set { _start = value; }
        }

        public IPrimitivniBlok Konec
        {
            get { return _konec; }
            private set { _konec = value; }
        }
    }
}
