/*
 * Holds one connection of a connector to a symbol: the connector, the connector's grid point, and
 * the point where it attached. Subclasses turn that point into a fraction in SpocitejProcento and
 * turn the fraction back into a point in SpocitejBod. The first three values are set only by the
 * constructor; only subclasses may set Procento.
 */
using System;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable]
    abstract class PripojujiciPomocnik
    {
        private IBodMrizky bodMrizky;
        private Point bod;
        private IPripojujici p;
        /// <summary>
        /// Position along the symbol as computed by SpocitejProcento; it stays zero until that
        /// method is called.
        /// </summary>
        private float procento;
        public abstract void SpocitejProcento();

        /// <summary>
        /// Spočítá bod k danému procentu
        /// </summary>
        /// <returns></returns>
        public abstract Point SpocitejBod();

        public PripojujiciPomocnik(Point bod, IPripojujici p, IBodMrizky bodMrizky)
        {
            Pripojujici = p;
            Bod = bod;
            BodMrizky = bodMrizky;
        }

        public IBodMrizky BodMrizky
        {
            get
            {
                return bodMrizky;
            }
            private set
            {
                bodMrizky = value;
            }
        }

        public Point Bod
        {
            get
            {
                return bod;
            }
            private set
            {
                bod = value;
            }
        }

        public IPripojujici Pripojujici
        {
            get
            {
                return p;
            }
            private set
            {
                p = value;
            }
        }

        public float Procento
        {
            get
            {
                return procento;
            }
            protected set
            {
                procento = value;
            }
        }
    }
}
