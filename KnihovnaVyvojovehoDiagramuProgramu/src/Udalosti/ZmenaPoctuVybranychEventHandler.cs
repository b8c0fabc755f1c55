namespace KnihovnaVyvojovehoDiagramuProgramu.Udalosti
{
	/// <summary>
	/// Definuje delegáta události ZmenaPoctuVybranych.
	/// </summary>
	public delegate void ZmenaPoctuVybranychEventHandler(object sender, ZmenaPoctuVybranychEventArgs e);
}
