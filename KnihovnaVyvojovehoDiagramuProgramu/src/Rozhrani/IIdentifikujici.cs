using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Rozhraní poskytuje funkce pro identifikaci bloku
	/// </summary>
	public interface IIdentifikujici
	{
		/// <summary>
		/// Identifier text displayed with the block.
		/// </summary>
		string Identifikator { get; set; }
		/// <summary>
		/// Area where the identifier is drawn.
		/// </summary>
		Rectangle UmisteniIdentifikatoru { get; }
	}
}
