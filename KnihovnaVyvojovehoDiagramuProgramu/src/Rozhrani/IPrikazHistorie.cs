namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní příkazu historie, který lze vrátit a opakovat.
	/// </summary>
	public interface IPrikazHistorie
	{
		void Vratit();
		void Opakovat();
		string Popis { get; }
	}
}
