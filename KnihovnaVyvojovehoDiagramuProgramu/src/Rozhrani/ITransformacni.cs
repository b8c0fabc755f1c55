using System.Drawing.Drawing2D;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, který lze transformovat maticí.
	/// </summary>
	public interface ITransformacni
	{
		void Transform(Matrix m);
	}
}
