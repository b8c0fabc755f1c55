/*
 * Contract for a symbol's grid of handle points, which can be drawn, anchored, and transformed by
 * a matrix either as a whole or one point at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní mřížky symbolu.
	/// </summary>
	public interface IMrizka : IKresleny, IUrceniPolohy, IUkotvitelne
	{
		IEnumerable<IBodMrizky> BodyMrizky { get; }
		IBodMrizky AktualniBod { get; }
		bool JeZvetsovaci(IBodMrizky bod);
		void Transform(Matrix m);
		void Transform(IBodMrizky bod, Matrix m);
		IBodMrizky Nejblizsi(Point bod, Func<IBodMrizky, bool> predikat);
	}
}
