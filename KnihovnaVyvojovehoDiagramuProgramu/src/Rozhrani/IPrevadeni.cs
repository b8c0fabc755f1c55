/*
 * Contract for a language module that turns diagram structures into code blocks. Each method takes
 * the structure's condition or command text together with bodies that are already converted, so
 * nested structures must be converted before the structure that contains them.
 */
using System.Collections.Generic;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní jazykového modulu, který převádí struktury diagramu na kód.
	/// </summary>
	public interface IPrevadeni
	{
		IBlokKodu PrevedUplneVetveni(string podminka, IBlokKodu teloLevaCast, IBlokKodu teloPravaCast);
		IBlokKodu PrevedNeuplneVetveni(string podminka, IBlokKodu telo);
		IBlokKodu PrevedCyklusZnamyPocetOpakovani(string pocatecniPodminka, string koncovaPodminka, IBlokKodu telo);
		IBlokKodu PrevedCyklusPodminkaNaKonci(string podminka, IBlokKodu telo);
		IBlokKodu PrevedCyklusPodminkaNaZacatku(string podminka, IBlokKodu telo);
		IBlokKodu PrevedBlokPosloupnosti(IEnumerable<IBlokKodu> bloky);
		IBlokKodu PrevedPrikaz(string prikaz);
		IBlokKodu PrevedVicenasobneVetveni(string podminka, IEnumerable<string> hodnoty, IEnumerable<IBlokKodu> bloky);
	}
}
