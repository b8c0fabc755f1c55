/*
 * Contract for a message listener that can be started and stopped, reports whether it is running,
 * and raises events when it starts or stops.
 */
using KnihovnaVyvojovehoDiagramuProgramu.Posluchace;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní posluchače zpráv.
	/// </summary>
	public interface IPosluchacZprav
	{
		void Start();
		void Stop();
		bool Bezi { get; }
		event PosluchacSpustenEventHandler PosluchacSpusten;
		event PosluchacZastavenEventHandler PosluchacZastaven;
	}
}
