namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní objektu, který spojuje dva objekty.
	/// </summary>
	public interface ISpojujici<T>
	{
		T Prvni { get; }
		T Druhy { get; }
	}
}
