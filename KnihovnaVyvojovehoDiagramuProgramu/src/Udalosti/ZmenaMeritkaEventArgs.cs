using System;

namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
	/// <summary>
	/// Události pro změnu měřítka.
	/// </summary>
	public class ZmenaMeritkaEventArgs : EventArgs
	{
		/// <summary>
		/// Vrací měřítko
		/// </summary>
		public float Meritko { get; private set; }
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="meritko">Nové měřítko</param>
		public ZmenaMeritkaEventArgs(float meritko)
		{
			// The value is stored as given, with no range check.
			Meritko = meritko;
		}
	}
}
