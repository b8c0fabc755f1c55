using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using KnihovnaVyvojovehoDiagramuProgramu.Udalosti;

namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
	/// <summary>
	/// Definuje rozhraní pro třídu VyvojovyDiagram.
	/// </summary>
	public interface IBuilder
	{
		/// <summary>
		/// Přidá primitivní blokže na pozici.
		/// </summary>
		/// <param name="prvek">Prvek bloku programu.</param>
		/// <param name="pozice">Pozice bloku primitivniho.</param>
		/// <returns>Primitivní blok</returns>
		IPrimitivniBlok Pridat(Norma.Symboly prvek, Point pozice);
		/// <summary>
		/// Přidá primitivní blok na specifikovaný spoj.
		/// </summary>
		/// <param name="prvek">Prvek bloku programu.</param>
		/// <param name="spoj">Spoj.</param>
		/// <returns>Primitivní blok</returns>
		IPrimitivniBlok Pridat(Norma.Symboly prvek, ISpoj spoj);
		/// <summary>
		/// Přidá blok struktury diagramu na určitou pozici.
		/// </summary>
		/// <param name="struktura">Struktura bloku.</param>
		/// <param name="pozice">Pozice bloku.</param>
		/// <returns>Blok diagramu.</returns>
		IBlok Pridat(StrukturyDiagramu struktura, Point pozice);
		/// <summary>
		/// Přidá kopii bloku na určitý spoj.
		/// </summary>
		/// <param name="struktura">Struktura bloku.</param>
		/// <param name="spoj">Spoj pro umístění bloku.</param>
		/// <returns>Vrací blok (blok diagramu)</returns>
		IBlok Pridat(StrukturyDiagramu struktura, ISpoj spoj);
		/// <summary>
		/// Vloží blok na určité místo.
		/// </summary>
		/// <param name="vlozit">Blok pro vložení.</param>
		/// <param name="cil">Cílový blok.</param>
		void VlozBlok(IBlok vlozit, IBlok cil);
		/// <summary>
		/// Vloží blok na určitý spoj.
		/// </summary>
		/// <param name="vlozit">Blok pro vložení.</param>
		/// <param name="cil">Umístění bloku.</param>
		void VlozBlok(IBlok vlozit, ISpoj cil);
		/// <summary>
		/// Vrací volnou oblast pro blok s danou strukturou na dané pozici
		/// </summary>
		/// <param name="struktura">Struktura bloku</param>
		/// <param name="pozice">Pozice bloku</param>
		/// <returns>Oblast, která je využita blokem</returns>
		Rectangle Prostor(StrukturyDiagramu struktura, Point pozice);
		/// <summary>
		/// Přidá komentář do diagramu.
		/// </summary>
		/// <param name="blok">Blok, ke kterému bude anotace připojena.</param>
		/// <returns>Anotace (komentář)</returns>
		IAnotace PridatKomentar(IBlok blok);
		/// <summary>
		/// Odebere komentář z diagramu.
		/// </summary>
		/// <param name="komentar">Komentář k odebrání.</param>
		void OdebratKomentar(IAnotace komentar);
		/// <summary>
		/// Odstraní blok z diagramu.
		/// </summary>
		/// <param name="blok">Blok k odstranění.</param>
		void OdstranBlok(IBlok blok);
		/// <summary>
		/// Kopíruje blok z určitého místa na konkrétní cíl
		/// </summary>
		/// <param name="blok">Kopírovaný blok</param>
		/// <param name="cilovyBlok">Cíl, kam je blok kopírován</param>
		void KopirujBlok(IBlok blok, IBlok cilovyBlok);
		/// <summary>
		/// Kopíruje blok z určitého místa na konkrétní cíl
		/// </summary>
		/// <param name="blok">Kopírovaný blok</param>
		/// <param name="spoj">Cíl, kam je blok kopírován</param>
		void KopirujBlok(IBlok blok, ISpoj spoj);
		/// <summary>
		/// Vrací kopii bloku.
		/// </summary>
		/// <param name="blok">Blok ke kopírování</param>
		/// <returns>vrací kopii bloku</returns>
		IBlok VytvorKopii(IBlok blok);
		/// <summary>
		/// Přesouvá blok z konkrétního místa na konkrétní cíl
		/// </summary>
		/// <param name="blok">Blok, přesouvaný na nové místo</param>
		/// <param name="spoj">Cíl, kam se blok přemístí</param>
		void PresunBlok(IBlok blok, ISpoj spoj);
		/// <summary>
		/// Přesouvá blok z konkrétního místa na konkrétní cíl
		/// </summary>
		/// <param name="blok">Blok, přesouvaný na nové místo</param>
		/// <param name="cilovyBlok">Cíl, kam se blok přemístí</param>
		void PresunBlok(IBlok blok, IBlok cilovyBlok);
		/// <summary>
		/// Vymění 2 bloky.
		/// </summary>
		/// <param name="b1">První blok.</param>
		/// <param name="b2">Druhý blok.</param>
		void VymenBloky(IBlok b1, IBlok b2);
		/// <summary>
		/// Vrací blok podle pozice.
		/// </summary>
		/// <param name="pozice">Pozice bloku</param>
		/// <returns>Blok</returns>
		IBlok VyberBlokNaPozici(Point pozice);
		/// <summary>
		/// Vrací prostor pro primitivní blok na pozici.
		/// </summary>
		/// <param name="prvek">Prvek pro umístění bloku.</param>
		/// <param name="pozice">Pozice pro primitivní blok.</param>
		Rectangle Prostor(Norma.Symboly prvek, Point pozice);
		/// <summary>
		/// Vrací spoje diagramu.
		/// </summary>
		IEnumerable<ISpoj> Spoje { get; }
		/// <summary>
		/// Vrací nejbližší spoj k bodu v dané oblasti.
		/// </summary>
		/// <param name="p">Bod, ke kterému se spoj hledá.</param>
		/// <param name="oblast">Oblast hledání.</param>
		/// <returns>Nalezený spoj.</returns>
		ISpoj NajdiNejblizsiSpoj(Point p, Rectangle oblast);
		/// <summary>
		/// Vrací kód vytvořený z diagramu.
		/// </summary>
		IBlokKodu Kod { get; }
		/// <summary>
		/// Vrací nebo nastavuje modul převádění bloků na programovací jazyk.
		/// </summary>
		IPrevadeni ModulPrevadeni { get; set; }
	}
}
