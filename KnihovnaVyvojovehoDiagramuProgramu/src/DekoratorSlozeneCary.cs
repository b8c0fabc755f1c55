/*
 * Wraps another polyline connection and passes every property, method and event of ISlozenaCara
 * and IBodoveUrceniSpojeni straight through to it, adding no behaviour of its own. Most members
 * are virtual, so a subclass can override chosen ones while the rest keep delegating. VlozitBody,
 * Oblast, Protina and VzdalenostOdBodu are not virtual and cannot be overridden. The wrapped line
 * is the wrapper's only state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable]
    internal class DekoratorSlozeneCary : ISlozenaCara, IBodoveUrceniSpojeni, ICloneable
    {
        /// <summary>
        /// The wrapped polyline that every member reads or writes. Because the class is
        /// [Serializable], it is serialized with the wrapper, so the inner object must be
        /// serializable too.
        /// </summary>
        ISlozenaCara slozenaCara;

        /// <summary>
        /// The argument is not checked for null. A null line only shows up as a
        /// NullReferenceException on the first forwarded call.
        /// </summary>
        public DekoratorSlozeneCary(ISlozenaCara slozenaCara)
        {
            this.slozenaCara = slozenaCara;
        }

        #region ICloneable Members

        /// <summary>
        /// Returns a clone of the inner polyline, not of this wrapper, so the result is not a
        /// DekoratorSlozeneCary.
        /// </summary>
        public object Clone()
        {
            return slozenaCara.Clone();
        }

        #endregion

        #region ISlozenaCara Members

        /// <summary>
        /// Setting either end point writes straight into the inner line, so the change is also seen
        /// by any code that holds the inner line directly.
        /// </summary>
        public virtual PointF KoncovyBod
        {
            get
            {
                return slozenaCara.KoncovyBod;
            }
            set
            {
                slozenaCara.KoncovyBod = value;
            }
        }

        public virtual PointF PocatecniBod
        {
            get
            {
                return slozenaCara.PocatecniBod;
            }
            set
            {
                slozenaCara.PocatecniBod = value;
            }
        }

        public virtual int PocetBodu
        {
            get { return slozenaCara.PocetBodu; }
        }

        public virtual void PridatSmer()
        {
            slozenaCara.PridatSmer();
        }

        public virtual void PridatSmer(int indexBodu)
        {
            slozenaCara.PridatSmer(indexBodu);
        }

        public virtual void VymazSmer()
        {
            slozenaCara.VymazSmer();
        }

        public virtual GraphicsPath SlozenaCaraPath
        {
            get { return slozenaCara.SlozenaCaraPath; }
        }

        /// <summary>
        /// The indexer is read-only here, and the valid index range is whatever the inner line
        /// allows.
        /// </summary>
        public virtual PointF this[int index]
        {
            get { return slozenaCara[index]; }
        }

        public virtual void Transform(Matrix m)
        {
            slozenaCara.Transform(m);
        }

        public virtual void VymazatPrebytecneBody()
        {
            slozenaCara.VymazatPrebytecneBody();
        }

        public virtual void Vytvorit()
        {
            slozenaCara.Vytvorit();
        }

        /// <summary>
        /// Handlers are attached to the inner line itself, so the wrapper keeps no list of
        /// subscribers. Removing a handler through the wrapper detaches it from the inner line.
        /// </summary>
        public event ZmenaEventHandler Zmena
        {
            add { slozenaCara.Zmena += value; }
            remove { slozenaCara.Zmena -= value; }
        }

        #endregion

        #region IBodoveUrceniSpojeni Members

        public virtual Point Konec
        {
            get { return slozenaCara.Konec; }
        }

        public virtual Point Pocatek
        {
            get { return slozenaCara.Pocatek; }
        }

        #endregion

        #region ISlozenaCara Members

        /// <summary>
        /// This member is not virtual, so a subclass cannot change how points are inserted. It
        /// always goes to the inner line.
        /// </summary>
        public void VlozitBody(int index, System.Collections.Generic.IEnumerable<System.Drawing.PointF> body)
        {
            slozenaCara.VlozitBody(index, body);
        }

        #endregion

        #region IBodoveUrceniSpojeni Members


        public Rectangle Oblast
        {
            get { return slozenaCara.Oblast; }
        }

        #endregion

        #region IBodoveUrceniSpojeni Members


        public bool Protina(Rectangle oblast)
        {
            return slozenaCara.Protina(oblast);
        }

        #endregion


        #region IBodoveUrceniSpojeni Members


        public int VzdalenostOdBodu(Point p)
        {
            return slozenaCara.VzdalenostOdBodu(p);
        }

        #endregion
    }
}
