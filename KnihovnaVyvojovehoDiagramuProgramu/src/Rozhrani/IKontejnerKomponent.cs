using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní kontejneru komponent.
	/// </summary>
	public interface IKontejnerKomponent<T>
	{
		T PosledniKdeJeBodUvnitr(Point p, bool mrizka, params T[] vynechane);
	}
}
