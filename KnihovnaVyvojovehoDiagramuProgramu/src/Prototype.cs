/*
 * Provides two ways to copy an instance as T: a shallow copy whose reference fields point at the
 * same objects as the original, and a deep copy made by binary-serializing the whole object graph
 * into memory and reading it back.
 */
using KnihovnaVyvojovehoDiagramuProgramu.Rozhrani;
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// BinaryFormatter requires this attribute, and it is not inherited, so each derived type and
    /// every referenced type must also carry it.
    /// </summary>
    [Serializable()]
    public class Prototype<T> : IPrototype<T>
    {
        public T Clone()
        {
            return (T)this.MemberwiseClone();
        }

        public T DeepCopy()
        {
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            BinaryFormatter binaryFormatter = new BinaryFormatter();

            binaryFormatter.Serialize(memoryStream, this);
            // Serialize leaves the position at the end, so rewinding is needed for Deserialize to
            // read the data just written.
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

            T result = (T)binaryFormatter.Deserialize(memoryStream);
            memoryStream.Close();

            return result;
        }
    }
}
