namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní kontextu připojení.
	/// </summary>
	public interface IKontext
	{
	}
}
