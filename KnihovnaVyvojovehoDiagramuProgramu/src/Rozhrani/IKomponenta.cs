using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní komponentů vývojového diagramu.
	/// </summary>
	public interface IKomponenta : IKresleny, IUrceniPolohy, ITransformacni
	{
		/// <summary>
		/// Naplní kontextové menu instancí ContextMenuStrip.
		/// </summary>
		/// <param name="menu">Objekt pro naplnění, buď inicializován.</param>
		void NaplnMenu(ContextMenuStrip menu);
	}
}
