using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní kreslitelného objektu.
	/// </summary>
	public interface IKresleny
	{
		void Kresli(Graphics grfx, Pen pero, Brush stetec);
	}
}
