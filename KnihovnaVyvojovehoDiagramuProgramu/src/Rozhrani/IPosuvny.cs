using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní posuvného objektu.
	/// </summary>
	public interface IPosuvny
	{
		event ZmenaPoziceEventHandler ZmenaPozice;
		Point Pozice { get; set; }
		void ZmenitPozici(int dx, int dy);
	}
}
