namespace KnihovnaVyvojovehoDiagramuProgramu.VyvojovyDiagram
{
	/// <summary>
	/// Definuje delegáta odebrání bloku.
	/// </summary>
	public delegate void BlokOdebranEventHandler(object sender, BlokOdebranEventArgs e);
}
