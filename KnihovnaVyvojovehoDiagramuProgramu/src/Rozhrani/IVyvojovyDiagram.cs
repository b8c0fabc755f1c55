using System;
using System.Collections.Generic;
using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní vývojového diagramu.
	/// </summary>
	public interface IVyvojovyDiagram : IBuilder, IKresleny
	{
		int PocetAktivnich { get; }
		IEnumerable<ISymbol> Aktivni { get; }
		/// <summary>
		/// Velikost diagramu; její změnu hlásí událost ZmenaVelikosti.
		/// </summary>
		Size RozmerDiagramu { get; }
		Point Pozice { get; set; }
		event ZmenaVelikostiEventHandler ZmenaVelikosti;
		event EventHandler<EditaceDiagramuEventArgs> EditaceDiagramu;
		/// <summary>
		/// Obdélník výběru symbolů; jeho Pocatek se nastaví při začátku výběru.
		/// </summary>
		PohyblivyRectangleClass Vyber { get; }
		void AktualizovatVyber(Point location);
		void UkoncitVyber(bool vymazat);
	}
}
