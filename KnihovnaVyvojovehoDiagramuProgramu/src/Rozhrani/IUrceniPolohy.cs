using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, u kterého lze určit, zda bod leží uvnitř.
	/// </summary>
	public interface IUrceniPolohy
	{
		bool JeBodUvnitr(Point point);
	}
}
