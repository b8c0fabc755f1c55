using System.Drawing;
using KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní aktivního připojování symbolu.
	/// </summary>
	public interface IAktivniPripojovani<T> where T : ISymbol
	{
		/// <summary>
		/// Připojí symbol k bodu mřížky.
		/// </summary>
		/// <param name="bodMrizky">Bod mřížky, ke kterému budu symbol připojen.</param>
		/// <param name="symbol">Symbol, který bude připojen k bodu mřížky.</param>
		/// <param name="bod">Bod pro vložení bloku.</param>
		void Pripoj(IBodMrizky bodMrizky, T symbol, Point bod);
		/// <summary>
		/// Odpojuje symbol z bodu mřížky.
		/// </summary>
		/// <param name="bodMrizky">Bod mřížky, ze kterého má být symbol odpojeny.</param>
		void Odpoj(IBodMrizky bodMrizky);
		/// <summary>
		/// Zjišťuje zda se symbol může připojit k bodu mřížky.
		/// </summary>
		/// <param name="bodMrizky">Bod mřížky, ke kterému se pokoušíme připojit symbol.</param>
		/// <returns>True když se symbol může připojit k bodu mřížky; false vpřípadě zaplnění bodu mřížky novým symbolem.</returns>
		bool LzePripojit(IBodMrizky bodMrizky);
		/// <summary>
		/// Zjišťuje zda je se symbol připojen do bodu mřížky.
		/// </summary>
		/// <param name="bodMrizky">Bod mřížky ke zjištění.</param>
		/// <returns>True když je symbol připojen k bodu mřížky jinak false.</returns>
		bool JePripojen(IBodMrizky bodMrizky);
	}
}
