namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
	/// <summary>
	/// Definuje delegáta přidání bloku.
	/// </summary>
	public delegate void BlokPridanEventHandler(object sender, BlokPridanEventArgs e);
}
