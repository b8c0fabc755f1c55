namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, který se ukotvuje k jiným objektům.
	/// </summary>
	public interface IUkotvujici
	{
		void Ukotvi(IBodMrizky bod, IBodMrizky pripojitKe, IUkotvitelne ukotvitelne);
		void ZrusUkotveni(IBodMrizky bod);
		bool JeUkotven(IBodMrizky bod);
		bool LzeUkotvit(IBodMrizky bod);
		void Aktualizuj();
	}
}
