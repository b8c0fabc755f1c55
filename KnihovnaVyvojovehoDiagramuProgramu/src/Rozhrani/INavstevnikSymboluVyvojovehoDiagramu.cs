/*
 * Visitor over the concrete GUI symbol classes, with one Navstiv overload per symbol type, where
 * param carries input and the object return carries a result.
 */
using KnihovnaVyvojovehoDiagramuProgramu.Symboly;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní návštěvníka symbolů vývojového diagramu.
	/// </summary>
	internal interface INavstevnikSymboluVyvojovehoDiagramu
	{
		/// <summary>
		/// The overload is chosen from the static type of the argument. A call therefore reaches
		/// the matching overload only when the symbol is passed as its concrete class.
		/// </summary>
		object Navstiv(AnotaceGUI symbol, object param);
		object Navstiv(DataGUI symbol, object param);
		object Navstiv(MezCykluDolniGUI symbol, object param);
		object Navstiv(MezCykluHorniGUI symbol, object param);
		object Navstiv(MezniZnackaGUI symbol, object param);
		object Navstiv(ParalelniRezimGUI symbol, object param);
		object Navstiv(PreddefinovaneZpracovaniGUI symbol, object param);
		object Navstiv(PrerusovanaCaraGUI symbol, object param);
		object Navstiv(PripravaGUI symbol, object param);
		object Navstiv(RozhodovaniGUI symbol, object param);
		object Navstiv(SpojkaGUI symbol, object param);
		object Navstiv(SpojniceGUI symbol, object param);
		object Navstiv(VypustkaGUI symbol, object param);
		object Navstiv(ZpracovaniGUI symbol, object param);
	}
}
