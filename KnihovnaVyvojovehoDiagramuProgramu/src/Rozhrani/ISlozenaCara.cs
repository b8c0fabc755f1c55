/*
 * Contract for a polyline connector, with start, end and indexed bend points and a GraphicsPath
 * for drawing. It also covers adding or removing direction segments, inserting or pruning points,
 * matrix transforms, hit tests, and a Zmena event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní složené čáry.
	/// </summary>
	public interface ISlozenaCara : IBodoveUrceniSpojeni, ICloneable
	{
		event ZmenaEventHandler Zmena;
		PointF PocatecniBod { get; set; }
		PointF KoncovyBod { get; set; }
		int PocetBodu { get; }
		PointF this[int index] { get; }
		GraphicsPath SlozenaCaraPath { get; }
		Rectangle Oblast { get; }
		void PridatSmer();
		void PridatSmer(int indexBodu);
		void VymazSmer();
		void Transform(Matrix m);
		void VymazatPrebytecneBody();
		void Vytvorit();
		void VlozitBody(int index, IEnumerable<PointF> body);
		bool Protina(Rectangle oblast);
		int VzdalenostOdBodu(Point p);
	}
}
