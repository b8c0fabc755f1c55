using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Argumenty udalosti zmena
    /// </summary>
    public class ZmenaEventArgs : EventArgs
    {
		/// <summary>
		/// konstruktor
		/// </summary>
        public ZmenaEventArgs()
        {
        }
    }
}
