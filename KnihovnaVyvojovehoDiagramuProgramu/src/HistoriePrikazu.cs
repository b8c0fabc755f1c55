/*
 * Keeps undo and redo history for diagram commands in two stacks. Pridat pushes a new command,
 * empties the redo stack and raises PolozkaHistoriePridana. Zpet and Vpred move the top command
 * between the stacks, call Vratit or Opakovat, and raise their own events. Marks set by
 * NastavZarazku record the undo count. SjednotitOdZarazky later folds every command added since
 * the newest mark into one SlozenyPrikaz, so a multi-step edit undoes as one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable]
    class HistoriePrikazu : IHistorie
    {
        #region Atributy
        /// <summary>
        /// The top of zasobnikZpet is the next command to undo, and the top of zasobnikVpred is the
        /// next to redo.
        /// </summary>
        private Stack<IPrikazHistorie> zasobnikZpet = new Stack<IPrikazHistorie>();
        private Stack<IPrikazHistorie> zasobnikVpred = new Stack<IPrikazHistorie>();

        /// <summary>
        /// Holds the undo counts saved by NastavZarazku, used last-in first-out so marks can nest.
        /// </summary>
        private List<int> zarazky = new List<int>(); 
        #endregion Atributy
        public HistoriePrikazu()
        {            
            MaxPocet = 50;
        }
        #region IHistorie
        public event PolozkaHistoriePridanaEventHandler PolozkaHistoriePridana;
        public event EventHandler<HistorieZpetEventArgs> HistorieZpet;
        public event EventHandler<HistorieVpredEventArgs> HistorieVpred;
        public int MaxPocet { get; set; }
        ///<summary>Počet akcí, které lze zpět vrátit</summary>
        public int PocetZpet { get { return zasobnikZpet.Count; } }
        ///<summary>Počet akcí, které jsou převrátitelné</summary>
        public int PocetVpred { get { return zasobnikVpred.Count; } }

        ///<summary>Přidá další položku do historie</summary>
        ///<param name="prikaz">Položka, která vyjadřuje akci ve schopném na vrácení</param>
        public void Pridat(IPrikazHistorie prikaz)
        {
            
            // At the limit the oldest entry is dropped, so at most MaxPocet commands stay.
            if (zasobnikZpet.Count >= MaxPocet) zasobnikZpet = new Stack<IPrikazHistorie>(zasobnikZpet.Take(MaxPocet - 1).Reverse());
            // Take on a stack yields newest first, so the Reverse keeps the newest on top of the
            // rebuilt stack. For example, MaxPocet 50 with 50 stored keeps the newest 49, and this
            // push makes 50 again.
            zasobnikZpet.Push(prikaz);
            // A new command invalidates anything undone, so the redo history is discarded.
            zasobnikVpred.Clear();
            OnPolozkaHistoriePridana(new PolozkaHistoriePridanaEventArgs());
            
        }
        ///<summary>Vrátí poslední akci</summary>
        public void Zpet()
        {
            // With nothing to undo this throws, so callers should check PocetZpet first.
            if (zasobnikZpet.Count == 0) throw new Exception();
            else
            {
                IPrikazHistorie prikaz = zasobnikZpet.Pop();
                // The command moves to the redo stack before Vratit runs, and the event fires only
                // after it.
                zasobnikVpred.Push(prikaz);                
                prikaz.Vratit();                
                if (HistorieZpet != null) HistorieZpet(this, new HistorieZpetEventArgs(this));
            }
        }
        ///<summary>Vrátí v historii dopředu</summary>
        public void Vpred()
        {
            if (zasobnikVpred.Count == 0) throw new Exception();
            else
            {
                IPrikazHistorie prikaz = zasobnikVpred.Pop();
                zasobnikZpet.Push(prikaz);
                prikaz.Opakovat();                
                if (HistorieVpred != null) HistorieVpred(this, new HistorieVpredEventArgs(this));
            }
        }

        public void VymazPosledniPrikaz()
        {
            // Drops the newest command without undoing it and raises no event. The redo stack and
            // the marks are left untouched. On an empty stack Pop throws
            // InvalidOperationException.
            zasobnikZpet.Pop();
        }

        ///<summary>Vymaže historii</summary>
        public void Vymaz()
        {
            // The marks in zarazky are kept, and no event is raised.
            zasobnikVpred.Clear();
            zasobnikZpet.Clear();
        }

        public void NastavZarazku()
        {
            zarazky.Add(PocetZpet);
        }
        public void SjednotitOdZarazky()
        {
            if (zarazky.Count > 0)
            {
                // Example: a mark at count 3 and four later commands give count 7, so 7 - 3 = 4
                // commands become one, leaving 4 entries. The merge goes through Pridat, so the
                // redo history is cleared and PolozkaHistoriePridana fires.
                sjednotitPoslednich(PocetZpet - zarazky.Last());
                zarazky.RemoveAt(zarazky.Count - 1);
            }
            else throw new Exception();
        }
        public string PosledniPopisZpet
        {
            get {
                // First on a Stack returns its top, so this is the description of the command Zpet
                // would undo next, or an empty string when there is none.
                if (PocetZpet > 0) return zasobnikZpet.First().Popis;
                else return "";                     }
        }
        public string PosledniPopisVpred
        {
            get
            {
                if (PocetVpred > 0) return zasobnikVpred.First().Popis;
                else return ""; 
            }
        }
        #endregion IHistorie
        private void sjednotitPoslednich(int pocet)
        {
            // Asking for more commands than are stored throws before anything is popped.
            if(zasobnikZpet.Count < pocet) throw new Exception();
            SlozenyPrikaz slozenyPrikaz = new SlozenyPrikaz();

            foreach (IPrikazHistorie prikaz in zasobnikZpet.Take(pocet).Reverse().ToArray())
            {
                // The newest pocet are popped and added oldest first, so undo runs newest first and
                // redo in the original order.
                zasobnikZpet.Pop();
                slozenyPrikaz.Pridat(prikaz);
            }
            Pridat(slozenyPrikaz);
        }

        protected virtual void OnPolozkaHistoriePridana(PolozkaHistoriePridanaEventArgs e)
        {
            if (PolozkaHistoriePridana != null)
            {
                PolozkaHistoriePridana(this, e);
            }
        }

        public void ZaznamenatStav()
        {
            throw new NotImplementedException();
        }
    }
}
