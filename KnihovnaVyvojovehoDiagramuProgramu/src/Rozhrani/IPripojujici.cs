using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, který se připojuje k jiným objektům.
	/// </summary>
	public interface IPripojujici
	{
		void Pripoj(IBodMrizky bodMrizky, Point bod, IPripojitelne pripojitelne);
		void ZrusPripojeni(IBodMrizky bod);
		bool JePripojen(IBodMrizky bod);
		void Aktualizuj(IBodMrizky bodMrizky, Point bod);
		bool LzePripojit(IBodMrizky bod);
	}
}
