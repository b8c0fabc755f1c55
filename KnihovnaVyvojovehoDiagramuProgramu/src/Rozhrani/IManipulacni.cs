namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, se kterým lze manipulovat myší.
	/// </summary>
	public interface IManipulacni
	{
		IManipulator VytvorManipulator();
	}
}
