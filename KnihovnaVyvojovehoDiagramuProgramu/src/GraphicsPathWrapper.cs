/*
 * Lets a GraphicsPath take part in serialization and cloning. The wrapper holds the path and
 * writes it out as its point array and its point-type byte array, and the serialization
 * constructor feeds both back into a new GraphicsPath. Clone copies the wrapper and then clones
 * the path, so the copy and the original hold separate path objects.
 */
using System;
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    [Serializable]
    class GraphicsPathWrapper : ISerializable, ICloneable
    {
        GraphicsPath kresba;

        public GraphicsPathWrapper(GraphicsPath kresba)
        {
            Kresba = kresba;
        }

        public GraphicsPath Kresba
        {
            get { return kresba; }
            // Only the constructors and Clone set this.
            private set { kresba = value; }
        }

        #region ISerializable Members

        /// <summary>
        /// If either value is absent, as for an empty path, Kresba is an empty path; any other
        /// error is passed on.
        /// </summary>
        public GraphicsPathWrapper(SerializationInfo info, StreamingContext context)
        {
            PointF[] body = null;
            byte[] typy = null;

            try
            {           
                body = (PointF[])info.GetValue("body kresby", typeof(PointF[]));
                typy = (byte[])info.GetValue("typy", typeof(byte[]));
                // The point and type arrays are read back as GetObjectData stored them, one type
                // byte per point.
                Kresba = new GraphicsPath(body, typy);
            }
            catch (SerializationException)
            {
                Kresba = new GraphicsPath();
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // An empty path writes nothing, and deserializing that gives an empty path again.
            if (Kresba.PointCount > 0)
            {
                info.AddValue("body kresby", Kresba.PathPoints);
                info.AddValue("typy", Kresba.PathTypes);
            }
        }


        #endregion
        #region ICloneable Members

        public object Clone()
        {
            GraphicsPathWrapper kopie = (GraphicsPathWrapper)this.MemberwiseClone();
            // Without this step, MemberwiseClone would leave both wrappers sharing one
            // GraphicsPath.
            kopie.Kresba = (GraphicsPath)Kresba.Clone();
            return kopie;
        }

        #endregion
    }
}
