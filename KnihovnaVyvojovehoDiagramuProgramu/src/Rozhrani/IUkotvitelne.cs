using System.Collections.Generic;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, ke kterému lze ukotvit jiné objekty.
	/// </summary>
	public interface IUkotvitelne
	{
		IEnumerable<IUkotvujici> Ukotvene { get; }
		void AktualizujUkotveni();
		void ZrusUkotveni(IUkotvujici p);
		void Ukotvi(IUkotvujici p);
		bool JeKotvici(IBodMrizky bod);
	}
}
