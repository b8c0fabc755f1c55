using System.Collections.Generic;
using System.Drawing;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, ke kterému lze připojit jiné objekty.
	/// </summary>
	public interface IPripojitelne
	{
		IEnumerable<IPripojujici> Pripojene { get; }
		void AktualizujPripojeni();
		void Odpoj(IPripojujici p);
		void Pripoj(IPripojujici p, IBodMrizky pripojovanyBod, Point bod);
	}
}
