using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, který mění svoji velikost.
	/// </summary>
	public interface IMeniciVelikost
	{
		event ZmenaVelikostiEventHandler ZmenaVelikosti;
		Rectangle Oblast { get; set; }
	}
}
