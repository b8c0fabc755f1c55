using System;
using System.Collections.Generic;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Továrna.
    /// </summary>
    /// <typeparam name="T">typ identifikátoru vytvářeného prvku</typeparam>
    /// <typeparam name="V">typ vytvářeného prvku</typeparam>
    [Serializable]
    class Tovarna<T, V> where V : class
    {
        /// <summary>
        /// Slovník obsahující identifikátory a pro ně definované tvůrce.
        /// </summary>
        Dictionary<T, Func<V>> tovarna = new Dictionary<T, Func<V>>();

        /// <summary>
        /// Zaregistruje metodu pro vytvoření předmětu dané identifikátorem.
        /// </summary>
        /// <param name="id">identifikátor</param>
        /// <param name="tvoric">tvůrce</param>
        public void Zaregistruj(T id, Func<V> tvoric)
        {
            // A duplicate id makes Add throw, and the exception is swallowed. The first registered
            // creator stays and later registrations for that id are ignored silently.
            try
            {
                tovarna.Add(id, tvoric);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Zruší registraci pro vytvoření předmětu dané identifikátorem.
        /// </summary>
        /// <param name="id">identifikátor</param>
        public void ZrusRegistraci(T id)
        {
            tovarna.Remove(id);
        }

        /// <summary>
        /// Vytvoří předmět dané identifikátorem.
        /// </summary>
        /// <param name="id">identifikátor</param>
        /// <returns>vytvořený předmět</returns>
        public V Vytvor(T id)
        {
            try
            {
                // An unregistered id throws KeyNotFoundException. It is reported through Hlaseni,
                // and the caller gets null instead of an exception, so callers must check the
                // result for null.
                return tovarna[id]();
            }
            catch(Exception ex)
            {
                Hlaseni.Chyba("Nelze vytvorit.(" + ex.Message + ")");
                return default(V);
            }
        }
    }
}
