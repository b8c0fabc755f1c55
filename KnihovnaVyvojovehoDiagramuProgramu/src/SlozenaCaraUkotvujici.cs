/*
 * Ties the two ends of a grid polyline to grid points of other objects and routes the line through
 * right-angled bends between them. Ukotvi records the target point for the start or end and calls
 * the anchored item's own Ukotvi with this object; ZrusUkotveni undoes both steps. Aktualizuj
 * copies each anchored point's Ukotveni() into the line's start or end. Once both ends are
 * anchored, Prizpusobit turns each anchor's Urceni into a side and calls a static routine. That
 * routine picks a quadrant from the end-minus-start offset and inserts bends after the first
 * point, so the ends should be refreshed first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Under binary serialization every field is walked, so the wrapped line, both anchored items,
    /// both anchor points and the scratch list must all be serializable for a save of this object
    /// to succeed.
    /// </summary>
    [Serializable]
    class SlozenaCaraUkotvujici : IUkotvujici, ISpojujici<IUkotvitelne>, IBodoveUrceniSpojeni
    {
        /// <summary>
        /// The item tied to the start. Ukotvi sets it after registering this object with it,
        /// ZrusUkotveni(bod) tells it when the start is freed, and it is exposed as
        /// ISpojujici.Prvni.
        /// </summary>
        IUkotvitelne prvni;
        /// <summary>
        /// The item tied to the end; it is handled by the same code paths as prvni, through the
        /// Koncovy cases.
        /// </summary>
        IUkotvitelne druhy;

        /// <summary>
        /// The line whose start and end this object moves and into which bends are inserted; within
        /// this class only the constructor assigns it.
        /// </summary>
        SlozenaCaraSMrizkou slozenaCara;

        /// <summary>
        /// The grid point the start is tied to, or null while the start is free. JeUkotven,
        /// Aktualizuj and PrizpusobitPoUkotveni all branch on this null test, and
        /// PrizpusobitPoUkotveni casts its Urceni to BodyMrizkyPlocha.
        /// </summary>
        IBodMrizky prvniKotevniBod = null; // POZOR: Někdy se jako kotevní body mřížky navážou i Body plochy - nyní nejsou odděleny

        /// <summary>
        /// The end's counterpart of prvniKotevniBod; null means the end is free.
        /// </summary>
        IBodMrizky druhyKotevniBod = null; // POZOR: Někdy se jako kotevní body mřížky navážou i Body plochy - nyní nejsou odděleny

        /// <summary>
        /// Both ends start free. Nothing here checks s for null, so a null line first fails on a
        /// later member that dereferences it, such as LzeUkotvit, ZrusUkotveni() or Aktualizuj with
        /// an anchored end.
        /// </summary>
        public SlozenaCaraUkotvujici(SlozenaCaraSMrizkou s)
        {
            this.SlozenaCaraSMrizkou = s;
        }

        /// <summary>
        /// Because the setter is private and only the constructor uses it, the wrapped line stays
        /// the same object for this instance's whole life.
        /// </summary>
        public SlozenaCaraSMrizkou SlozenaCaraSMrizkou
        {
            get
            {
                return slozenaCara;
            }

            private set
            {
                slozenaCara = value;
            }
        }

        /// <summary>
        /// Reroutes only when both ends are anchored; with one or no anchor the line is left
        /// untouched. The same check is made again inside PrizpusobitPoUkotveni, so both entry
        /// points do nothing on a half-anchored line.
        /// </summary>
        public void Prizpusobit()
        {
            if (PrvniKotevniBodMrizky != null && DruhyKotevniBodMrizky != null)
                PrizpusobitPoUkotveni();
        }

        /// <summary>
        /// Scratch list shared by every reroute of this object. The static routine clears it first
        /// and then fills it with the bends it inserts, so after a reroute it holds only that
        /// call's points.
        /// </summary>
        List<PointF> vlozeneBody = new List<PointF>(); 

        /// <summary>
        /// Reroutes from the anchors' current sides and returns at once when either end is free, so
        /// it can be called directly as well as through Prizpusobit. It calls the four-argument
        /// overload, so the width-based minimum run of the six-argument overload does not apply
        /// here.
        /// </summary>
        public void PrizpusobitPoUkotveni()
        {
            if (PrvniKotevniBodMrizky == null || DruhyKotevniBodMrizky == null)
                return;

            // The start anchor's side goes first and the end anchor's second, matching how the
            // routine reads them: prvni for the side at the line's first point, druhy for the side
            // at its last. The wrapped line itself is passed as the ISlozenaCara to edit, so the
            // bends go straight into it.
            Prizpusobit(BodyConverter.Convert((BodyMrizkyPlocha)PrvniKotevniBodMrizky.Urceni),
                BodyConverter.Convert((BodyMrizkyPlocha)DruhyKotevniBodMrizky.Urceni), this.SlozenaCaraSMrizkou, vlozeneBody);
        }

        /// <summary>
        /// Only Ukotvi and ZrusUkotveni assign this, through the private setter, so every change of
        /// the start anchor passes their anchored or not-anchored checks.
        /// </summary>
        public IBodMrizky PrvniKotevniBodMrizky
        {
            get
            {
                return prvniKotevniBod;
            }

            private set
            {
                prvniKotevniBod = value;
            }
        }

        /// <summary>
        /// Same rule as for the start: only Ukotvi and ZrusUkotveni change the end anchor.
        /// </summary>
        public IBodMrizky DruhyKotevniBodMrizky
        {
            get
            {
                return druhyKotevniBod;
            }

            private set
            {
                druhyKotevniBod = value;
            }
        }

        /// <summary>
        /// Pulls each anchored point's current position into the line: PocatecniBod takes the start
        /// anchor's Ukotveni(), KoncovyBod the end anchor's. A free end is left where it is, so a
        /// line with one anchor follows its item only at that end. Ukotvi moves no points itself,
        /// so this is the step that brings the ends to the anchors. The bend routine measures its
        /// deltas from the line's first and last stored points.
        /// </summary>
        public void Aktualizuj()
        {
            if (PrvniKotevniBodMrizky != null)
                SlozenaCaraSMrizkou.PocatecniBod = this.PrvniKotevniBodMrizky.Ukotveni();

            if (DruhyKotevniBodMrizky != null)
                SlozenaCaraSMrizkou.KoncovyBod = this.DruhyKotevniBodMrizky.Ukotveni();

        }

        /// <summary>
        /// Ties one end of the line to the grid point pripojitKe and remembers ukotvitelne as the
        /// item at that end. Which end is chosen only by bod.Urceni: Pocatecni selects the start
        /// and Koncovy the end. bod is not checked against the line's grid here; LzeUkotvit makes
        /// that check.
        /// </summary>
        public void Ukotvi(IBodMrizky bod, IBodMrizky pripojitKe, IUkotvitelne ukotvitelne)
        {
            // An end that is already anchored throws a plain Exception rather than being replaced,
            // so callers must free it with ZrusUkotveni(bod) first. JeUkotven also throws for an
            // Urceni that is neither end, so the switch below only ever sees its two handled
            // values.
            if (JeUkotven(bod))
                throw new Exception();

            switch ((BodyMrizkyBezPlochy)bod.Urceni)
            {
                case BodyMrizkyBezPlochy.Pocatecni:
                    PrvniKotevniBodMrizky = pripojitKe;
                    // The anchor is stored before ukotvitelne.Ukotvi(this) runs, so that call
                    // already finds this end anchored through JeUkotven. The item is remembered
                    // only after its Ukotvi returns, so if that call throws, the anchor stays set
                    // while the field keeps its earlier value.
                    ukotvitelne.Ukotvi(this);
                    this.prvni = ukotvitelne;
                    break;
                case BodyMrizkyBezPlochy.Koncovy:
                    DruhyKotevniBodMrizky = pripojitKe;
                    ukotvitelne.Ukotvi(this);
                    this.druhy = ukotvitelne;
                    break;
            }
        }

        /// <summary>
        /// Unties the end chosen by bod.Urceni. Freeing an end that is not anchored throws a plain
        /// Exception, and so does an Urceni that is neither end, which throws from JeUkotven.
        /// </summary>
        public void ZrusUkotveni(IBodMrizky bod)
        {
            if (!JeUkotven(bod))
                throw new Exception();

            switch ((BodyMrizkyBezPlochy)bod.Urceni)
            {
                case BodyMrizkyBezPlochy.Pocatecni:
                    PrvniKotevniBodMrizky = null;
                    // The anchor is cleared before the recorded item is told, so inside its
                    // ZrusUkotveni the item already sees this end as free.
                    this.prvni.ZrusUkotveni(this);
                    break;
                case BodyMrizkyBezPlochy.Koncovy:
                    DruhyKotevniBodMrizky = null;
                    this.druhy.ZrusUkotveni(this);
                    break;
            }
        }

        /// <summary>
        /// Frees whichever ends are anchored: first the line's PocatecniBodMrizky, then its
        /// KoncovyBodMrizky, with each point's Urceni deciding which end it frees. Each is tested
        /// first, so on a line with no anchors this does nothing and never reaches the not-anchored
        /// exception.
        /// </summary>
        public void ZrusUkotveni()
        {
            if (JeUkotven(SlozenaCaraSMrizkou.PocatecniBodMrizky))
                ZrusUkotveni(SlozenaCaraSMrizkou.PocatecniBodMrizky);
            if (JeUkotven(SlozenaCaraSMrizkou.KoncovyBodMrizky))
                ZrusUkotveni(SlozenaCaraSMrizkou.KoncovyBodMrizky);
        }

        /// <summary>
        /// Answers for the end named by bod.Urceni, not for bod itself: any grid point whose Urceni
        /// is Pocatecni reports the start anchor. Any other Urceni throws a plain Exception, which
        /// Ukotvi and ZrusUkotveni pass on to their callers.
        /// </summary>
        public bool JeUkotven(IBodMrizky bod)
        {
            switch ((BodyMrizkyBezPlochy)bod.Urceni)
            {
                case BodyMrizkyBezPlochy.Pocatecni:
                    return PrvniKotevniBodMrizky != null;
                case BodyMrizkyBezPlochy.Koncovy:
                    return DruhyKotevniBodMrizky != null;
            }
            throw new Exception();
        }

        /// <summary>
        /// True when at least one end is anchored, so a line tied only at its start already counts,
        /// even though Prizpusobit needs both ends.
        /// </summary>
        public bool JeUkotven()
        {
            return PrvniKotevniBodMrizky != null || DruhyKotevniBodMrizky != null;
        }

        /// <summary>
        /// A point from another line's grid gives false here even if its Urceni names an end.
        /// Whether that end is already anchored is not checked, so true here does not guarantee
        /// that Ukotvi will succeed.
        /// </summary>
        public bool LzeUkotvit(IBodMrizky bod)
        {
            if (!SlozenaCaraSMrizkou.Mrizka.BodyMrizky.Contains(bod))
                return false;

            // An Urceni that is neither Pocatecni nor Koncovy gives false here, whereas JeUkotven
            // throws for the same point.
            return ((BodyMrizkyBezPlochy)bod.Urceni) == BodyMrizkyBezPlochy.Pocatecni || ((BodyMrizkyBezPlochy)bod.Urceni) == BodyMrizkyBezPlochy.Koncovy;
        }

        /// <summary>
        /// Adds right-angled bends to smerovaFunkce, in path order from the start. The line leaves
        /// the first shape on side prvni and enters the second on side druhy. smerovaFunkce is
        /// changed in place, and vlozeneBody is left holding the inserted points.
        /// </summary>
        public static void Prizpusobit(Prizpusobeni prvni, Prizpusobeni druhy,
            System.Drawing.Size prvniPridruzena, System.Drawing.Size druhaPridruzena,
            ISlozenaCara smerovaFunkce, List<PointF> vlozeneBody)
        {
            // The list is cleared even when no case below matches, so it never carries bends from
            // an earlier call into this one.
            vlozeneBody.Clear();
            
            // The deltas are the offset from the first point to the last. For example, start
            // (40,30) and end (10,90) give -30 and 60. The line needs at least one point because
            // index PocetBodu - 1 is read; with exactly one point both deltas are 0.
            float deltaX = smerovaFunkce[smerovaFunkce.PocetBodu - 1].X - smerovaFunkce[0].X;
            float deltaY = smerovaFunkce[smerovaFunkce.PocetBodu - 1].Y - smerovaFunkce[0].Y;

            // First quadrant: the end is at equal or greater X and equal or greater Y than the
            // start. The four tests pair >= 0 with < 0 on each delta, so every finite offset falls
            // into exactly one branch, and a zero delta counts as non-negative. A NaN delta
            // matches none of them, and no bend is added. Case examples below use start (0,0), end
            // (100,50) and ImpMezera 20.
            if (smerovaFunkce[smerovaFunkce.PocetBodu - 1].X - smerovaFunkce[0].X >= 0 && smerovaFunkce[smerovaFunkce.PocetBodu - 1].Y - smerovaFunkce[0].Y >= 0)
            {
                // The outer switch chooses the side the line leaves the start by, the inner one
                // the side it enters the end by. In every case of both overloads the first bend
                // never lies back across the start's side: Horni never gives it larger Y, Pravy
                // never smaller X, Dolni never smaller Y, Levy never larger X. For a same-side
                // pair the shared run sits ImpMezera beyond whichever point lies further toward
                // that side.
                switch (prvni)
                {
                    case Prizpusobeni.Horni:

                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Horni to Horni: one run at ImpMezera short of the start's Y,
                                // which is the smaller Y here, then across to the end's X; bends
                                // (0,-20), (100,-20).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF((smerovaFunkce[0].X + deltaX), smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Horni to Pravy: goes ImpMezera past the end's X and comes back
                                // at the end's Y, so the last segment reaches the end moving
                                // toward smaller X; bends (0,-20), (120,-20), (120,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Horni to Dolni: four bends, turning at half of deltaX and
                                // passing ImpMezera beyond the end's Y before coming back; bends
                                // (0,-20), (50,-20), (50,70), (100,70).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Horni to Levy: turns at half of deltaX and meets the end's Y
                                // there, so the last segment runs toward larger X into the end;
                                // bends (0,-20), (50,-20), (50,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Pravy:

                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Pravy to Horni: a single corner at the end's X on the start's Y,
                                // forming an L; bend (100,0).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y));
                                break;
                            case Prizpusobeni.Pravy:
                                // Pravy to Pravy: runs ImpMezera past the end's X, the larger X
                                // here, and turns back; bends (120,0), (120,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Pravy to Dolni: crosses at half of deltaX, then passes ImpMezera
                                // beyond the end's Y; bends (50,0), (50,70), (100,70).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Pravy to Levy: a Z through half of deltaX; bends (50,0),
                                // (50,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Dolni:

                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Dolni to Horni: a Z through half of deltaY instead of deltaX;
                                // bends (0,25), (100,25).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Pravy:
                                // Dolni to Pravy: crosses at half of deltaY, then goes ImpMezera
                                // past the end's X; bends (0,25), (120,25), (120,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Dolni to Dolni: the shared run sits ImpMezera beyond the end's
                                // Y, the larger Y here; bends (0,70), (100,70).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Dolni to Levy: a single corner at the start's X on the end's Y;
                                // bend (0,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Levy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Levy to Horni: steps ImpMezera to smaller X, runs to ImpMezera
                                // short of the end's Y, then across; bends (-20,0), (-20,30),
                                // (100,30).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Levy to Pravy: the longest detour here, out past both X values;
                                // bends (-20,0), (-20,25), (120,25), (120,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Levy to Dolni: out to smaller X, then past the end's Y by
                                // ImpMezera; bends (-20,0), (-20,70), (100,70).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Levy to Levy: the shared run sits ImpMezera short of the start's
                                // X, the smaller X here; bends (-20,0), (-20,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                }
            }
            else if (smerovaFunkce[smerovaFunkce.PocetBodu - 1].X - smerovaFunkce[0].X < 0 && smerovaFunkce[smerovaFunkce.PocetBodu - 1].Y - smerovaFunkce[0].Y < 0)
            {
                switch (prvni)
                {
                    case Prizpusobeni.Horni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Horni to Horni: the shared run sits ImpMezera short of the end's
                                // Y, now the smaller one; bends (100,30), (0,30).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Horni to Pravy: a single corner at the start's X on the end's Y;
                                // bend (100,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Horni to Dolni: a Z through half of deltaY; bends (100,75),
                                // (0,75).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Levy:
                                // Horni to Levy: crosses at half of deltaY to ImpMezera past the
                                // end's X; bends (100,75), (-20,75), (-20,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Pravy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Pravy to Horni: steps ImpMezera to larger X, then climbs past
                                // the end's Y; bends (120,100), (120,30), (0,30).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Pravy to Pravy: the shared run sits ImpMezera past the start's
                                // X, the larger X here; bends (120,100), (120,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Pravy to Dolni: four bends, the last ImpMezera from the end on
                                // the larger-Y side; bends (120,100), (120,75), (0,75), (0,70).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Pravy to Levy: out past the start's X, across at half of deltaY,
                                // then past the end's X; bends (120,100), (120,75), (-20,75),
                                // (-20,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Dolni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Dolni to Horni: steps ImpMezera to larger Y, crosses at half of
                                // deltaX, then passes the end's Y; bends (100,120), (50,120),
                                // (50,30), (0,30).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Dolni to Pravy: bends (100,120), (50,120), (50,50), so the last
                                // segment runs toward smaller X into the end.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Dolni to Dolni: bends (100,120), (50,120), (0,120). All three
                                // share one Y, so the middle point adds no turn, and the last
                                // segment runs from Y 120 to the end.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Dolni to Levy: bends (100,120), (50,120), (-20,120), (-20,50),
                                // approaching the end toward larger X.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Levy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Levy to Horni: bends (80,100), (80,30), (0,30), climbing
                                // ImpMezera past the end's Y before crossing.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Levy to Pravy: a Z through half of deltaX; bends (50,100),
                                // (50,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Levy to Dolni: bends at the end's X, (0,100) and then (0,50),
                                // the second of which equals the end point.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Levy:
                                // Levy to Levy: the shared run sits ImpMezera short of the end's
                                // X, now the smaller X; bends (-20,100), (-20,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera + deltaX, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera + deltaX, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                }
            }
            else if (smerovaFunkce[smerovaFunkce.PocetBodu - 1].X - smerovaFunkce[0].X < 0 && smerovaFunkce[smerovaFunkce.PocetBodu - 1].Y - smerovaFunkce[0].Y >= 0)
            {
                switch (prvni)
                {
                    case Prizpusobeni.Horni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Horni to Horni: bends (100,-20), (0,-20), the run sitting
                                // ImpMezera short of the start's Y.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Horni to Pravy: bends (100,-20), (50,-20), (50,50), turning at
                                // half of the negative deltaX.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Horni to Dolni: bends (100,-20), (50,-20), (50,70), (0,70).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Horni to Levy: bends (100,-20), (-20,-20), (-20,50), so the last
                                // segment runs toward larger X into the end.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Pravy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Pravy to Horni: bends (120,0), (120,25), (0,25), crossing at
                                // half of deltaY.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Pravy:
                                // Pravy to Pravy: bends (120,0), (120,50), ImpMezera past the
                                // start's X, which is the larger X here.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Pravy to Dolni: bends (120,0), (120,70), (0,70).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Pravy to Levy: bends (120,0), (120,25), (-20,25), (-20,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Dolni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Dolni to Horni: a Z through half of deltaY; bends (100,25),
                                // (0,25).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Pravy:
                                // Dolni to Pravy: a single corner at the start's X on the end's Y;
                                // bend (100,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Dolni to Dolni: bends (100,70), (0,70), ImpMezera past the end's
                                // Y.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Dolni to Levy: bends (100,25), (-20,25), (-20,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Levy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Levy to Horni: a single corner at the end's X on the start's Y;
                                // bend (0,0).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y));
                                break;
                            case Prizpusobeni.Pravy:
                                // Levy to Pravy: a Z through half of deltaX; bends (50,0),
                                // (50,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Levy to Dolni: bends (50,0), (50,70), (0,70).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Levy to Levy: bends (-20,0), (-20,50), ImpMezera short of the
                                // end's X.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                }
            }
            else if (smerovaFunkce[smerovaFunkce.PocetBodu - 1].X - smerovaFunkce[0].X >= 0 && smerovaFunkce[smerovaFunkce.PocetBodu - 1].Y - smerovaFunkce[0].Y < 0)
            {
                switch (prvni)
                {
                    case Prizpusobeni.Horni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Horni to Horni: bends (0,30), (100,30), ImpMezera short of the
                                // end's Y.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Horni to Pravy: bends (0,75), (120,75), (120,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Horni to Dolni: a Z through half of deltaY; bends (0,75),
                                // (100,75).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Levy:
                                // Horni to Levy: a single corner at the start's X on the end's Y;
                                // bend (0,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Pravy:

                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Pravy to Horni: bends (50,100), (50,30), (100,30).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Pravy to Pravy: bends (120,100), (120,50), ImpMezera past the
                                // end's X.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Pravy to Dolni: a single corner at the end's X on the start's Y;
                                // bend (100,100).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y));
                                break;
                            case Prizpusobeni.Levy:
                                // Pravy to Levy: a Z through half of deltaX; bends (50,100),
                                // (50,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Dolni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Dolni to Horni: bends (0,120), (50,120), (50,30), (100,30).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Dolni to Pravy: bends (0,120), (50,120), (50,50), turning at
                                // half of deltaX; the four-argument overload routes this pair
                                // differently.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Dolni to Dolni: bends (0,120), (100,120), ImpMezera past the
                                // start's Y, which is the larger Y here.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                // deltaX2 keeps the first horizontal run at least
                                // prvniPridruzena.Width / 2 + ImpMezera long. Width is an int, so
                                // Width / 2 rounds down before the gap is added. Example: start
                                // (100,200), end (200,120), Width 81, ImpMezera 20 gives max(50,
                                // 40 + 20) = 60, so the bends are (100,220), (160,220), (160,120).
                                // With Width 41 the floor is 40, and half of deltaX (50) is used
                                // instead.
                                var deltaX2 = System.Math.Max(deltaX / 2, prvniPridruzena.Width / 2 + ManazerSpojovani.ImpMezera);
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX2, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Levy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // Levy to Horni: bends (-20,100), (-20,30), (100,30).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Levy to Pravy: bends (-20,100), (-20,75), (120,75), (120,50).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // Levy to Dolni: bends (-20,100), (-20,75), (100,75).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Levy:
                                // Levy to Levy: bends (-20,100), (-20,50), ImpMezera short of the
                                // start's X.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                }
            }

            // Insertion at index 1 puts the bends right after the start, so any points already
            // between start and end come after them. When no case matched, the list passed here is
            // empty.
            smerovaFunkce.VlozitBody(1, vlozeneBody);
        }

        /// <summary>
        /// Produces the same bends as the six-argument overload for every quadrant and side pair,
        /// with two exceptions in the last quadrant: Dolni to Pravy goes ImpMezera past the end's
        /// X, and Dolni to Levy always turns at half of deltaX. This is the overload that
        /// PrizpusobitPoUkotveni calls.
        /// </summary>
        public static void Prizpusobit(Prizpusobeni prvni, Prizpusobeni druhy,
            ISlozenaCara smerovaFunkce, List<PointF> vlozeneBody)
        {
            // Clearing happens before any branch, so a call that matches no case leaves the list
            // empty.
            vlozeneBody.Clear();

            // Unlike the six-argument overload, the quadrant tests below reuse these two values.
            // For example, start (10,10) and end (10,10) give 0 and 0, which takes the first
            // branch, and every side pair there still adds its bends around that single spot.
            float deltaX = smerovaFunkce[smerovaFunkce.PocetBodu - 1].X - smerovaFunkce[0].X;
            float deltaY = smerovaFunkce[smerovaFunkce.PocetBodu - 1].Y - smerovaFunkce[0].Y;

            // With start (0,0), end (200,100) and ImpMezera 10, Pravy to Horni gives the single
            // corner (200,0), and Levy to Pravy gives (-10,0), (-10,50), (210,50), (210,100).
            if (deltaX >= 0 && deltaY >= 0)
            {
                switch (prvni)
                {
                    case Prizpusobeni.Horni:
                        switch (druhy)
                        {
                            // With the same numbers as above, the bends are (0,-10) and (200,-10).
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Pravy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Dolni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                // With the same numbers as above, the bends are (0,50) and
                                // (200,50), crossing at half of deltaY.
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Levy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                }
            }
            else if (deltaX < 0 && deltaY < 0)
            {
                switch (prvni)
                {
                    case Prizpusobeni.Horni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // With the numbers above, this is the single corner (200,0).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Pravy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // With the numbers above, the bends are (210,100) and (210,0).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Dolni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Levy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Levy:
                                // With the numbers above, X - ImpMezera + deltaX is -10, giving
                                // (-10,100) and (-10,0).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera + deltaX, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera + deltaX, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                }
            }
            else if (deltaX < 0 && deltaY >= 0)
            {
                switch (prvni)
                {
                    case Prizpusobeni.Horni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Pravy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Pravy:
                                // With the numbers above, the bends are (210,0) and (210,100).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Dolni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                // With the numbers above, the bends are (200,110) and (0,110).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Levy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                }
            }
            else if (deltaX >= 0 && deltaY < 0)
            {
                switch (prvni)
                {
                    case Prizpusobeni.Horni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Pravy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // With the numbers above, the bends are (110,200) and (110,100).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y));
                                break;
                            case Prizpusobeni.Levy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Dolni:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                // Goes ImpMezera past the end's X before coming back, and no width
                                // enters the result. With the numbers above, the bends are
                                // (0,210), (110,210), (110,100).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Levy:
                                // Turns at half of deltaX with no minimum taken from a shape's
                                // width. With the numbers above, the bends are (0,210), (50,210),
                                // (50,100).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX / 2, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                    case Prizpusobeni.Levy:
                        switch (druhy)
                        {
                            case Prizpusobeni.Horni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY - ManazerSpojovani.ImpMezera));
                                break;
                            case Prizpusobeni.Pravy:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX + ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                            case Prizpusobeni.Dolni:
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY / 2));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X + deltaX, smerovaFunkce[0].Y + deltaY / 2));
                                break;
                            case Prizpusobeni.Levy:
                                // With the numbers above, the bends are (-10,200) and (-10,100).
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y));
                                vlozeneBody.Add(new PointF(smerovaFunkce[0].X - ManazerSpojovani.ImpMezera, smerovaFunkce[0].Y + deltaY));
                                break;
                        }
                        break;
                }
            }

            // As in the other overload, the bends go in directly after the first point, ahead of
            // any points already in the middle.
            smerovaFunkce.VlozitBody(1, vlozeneBody);
        }

        /// <summary>
        /// Read straight from the wrapped line on every access, so it reflects the latest
        /// Aktualizuj with nothing cached here.
        /// </summary>
        public Point Pocatek
        {
            get
            {
                return this.SlozenaCaraSMrizkou.Pocatek;
            }
        }

        /// <summary>
        /// Same as Pocatek, for the line's end.
        /// </summary>
        public Point Konec
        {
            get
            {
                return this.SlozenaCaraSMrizkou.Konec;
            }
        }

        /// <summary>
        /// Reachable only through an ISpojujici&lt;IUkotvitelne&gt; reference. Returns the item
        /// passed to the last Ukotvi on the start, or null if the start was never anchored.
        /// </summary>
        IUkotvitelne ISpojujici<IUkotvitelne>.Prvni
        {
            get
            {
                return prvni;
            }
        }

        /// <summary>
        /// The end's counterpart: the item from the last Ukotvi on the end, or null if that never
        /// happened.
        /// </summary>
        IUkotvitelne ISpojujici<IUkotvitelne>.Druhy
        {
            get
            {
                return druhy;
            }
        }
    }
}
