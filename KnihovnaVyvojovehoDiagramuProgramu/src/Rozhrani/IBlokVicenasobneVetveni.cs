using System.Collections.Generic;
using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní bloku vícenásobné větvení.
	/// </summary>
	public interface IBlokVicenasobneVetveni : IBlok
	{
		/// <summary>
		/// Text of the condition whose value selects the branch.
		/// </summary>
		string Text { get; set; }
		/// <summary>
		/// Vrací pocet bloku použitych v bloku vícenásobné větvení.
		/// </summary>
		int Pocet { get; }
		/// <summary>
		/// Vrací posloupnost bloků používaných v bloku vícenásobné větvení
		/// </summary>
		IEnumerable<IBlokPosloupnost> Posloupnosti { get; }
		/// <summary>
		/// Branch values in the same order as Posloupnosti.
		/// </summary>
		IEnumerable<string> Hodnoty { get; }
		/// <summary>
		/// Reads or assigns the case value belonging to the given branch sequence.
		/// </summary>
		string this[IBlokPosloupnost blok] { get; set; }
		/// <summary>
		/// Vrací bloky používané v bloku vícenásobné větvení na určitém indexu.
		/// </summary>
		IBlokPosloupnost this[int index] { get; }
		/// <summary>
		/// Vrací zdali je blok vícenásobné větvení vertikální.
		/// </summary>
		bool VariantaVertikalni { get; set; }

	}
}
