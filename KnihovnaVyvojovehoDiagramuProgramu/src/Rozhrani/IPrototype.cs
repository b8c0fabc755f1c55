namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní prototypu, který umí vytvořit svoji kopii.
	/// </summary>
	public interface IPrototype<T>
	{
		T Clone();
		T DeepCopy();
	}
}
