namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
	/// <summary>
	/// Specifikuje druh editace diagramu.
	/// </summary>
	public enum DruhEditace
	{
		PridaniBloku,
		OdebraniBloku,
		PresunBloku,
		VymenaBloku,
		JinaManipulaceBloku
	}
}
