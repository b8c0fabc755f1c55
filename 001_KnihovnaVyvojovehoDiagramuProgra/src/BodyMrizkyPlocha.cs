using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
	/// <summary>
	/// Specifikuje typ tolerance přichytávání
	/// </summary>
	[Serializable]
	enum Prizpusobeni
	{
		/// <summary>
		/// The English and Czech names are aliases of the same five values, so either spelling
		/// converts the same way.
		/// </summary>
		None,
		Up,
		Down,
		Left,
		Right,
		Zadny = None,
		Horni = Up,
		Dolni = Down,
		Levy = Left,
		Pravy = Right
	}

	/// <summary>
	/// Specifikuje specifické kotevní body GUI symbolu ve vývojovém diagramu, které slouží pro přichycení a jiné specifikace
	/// </summary>
	[Serializable]
	enum BodyMrizkyPlocha
	{
		/// <summary>
		/// Specifikuje žádný kotevní bod GUI symbolu ve vývojovém diagramu
		/// </summary>
		Zadny,
		/// <summary>
		/// Specifikuje horní kotevní bod GUI symbolu ve vývojovém diagramu
		/// </summary>
		HorniKotva,
		/// <summary>
		/// Specifikuje pravý kotevní bod GUI symbolu ve vývojovém diagramu
		/// </summary>
		PravaKotva,
		/// <summary>
		/// Specifikuje dolní kotevní bod GUI symbolu ve vývojovém diagramu
		/// </summary>
		DolniKotva,
		/// <summary>
		/// Specifikuje levý kotevní bod GUI symbolu ve vývojovém diagramu
		/// </summary>
		LevaKotva
	}

	[Serializable]
	static class BodyConverter
	{
		/// <summary>
		/// Maps each anchor to the snapping direction on the same side; Zadny maps to Zadny.
		/// </summary>
		public static Prizpusobeni Convert(BodyMrizkyPlocha bod)
		{
			switch (bod)
			{
				case BodyMrizkyPlocha.HorniKotva: return Prizpusobeni.Horni;
				case BodyMrizkyPlocha.PravaKotva: return Prizpusobeni.Pravy;
				case BodyMrizkyPlocha.DolniKotva: return Prizpusobeni.Dolni;
				case BodyMrizkyPlocha.LevaKotva: return Prizpusobeni.Levy;
				case BodyMrizkyPlocha.Zadny: return Prizpusobeni.Zadny;
				// Any value outside the defined members throws.
				default: throw new Exception();
			}
		}

		/// <summary>
		/// Inverse of the conversion above, so a round trip returns the starting value.
		/// </summary>
		public static BodyMrizkyPlocha Convert(Prizpusobeni bod)
		{
			switch (bod)
			{
				case Prizpusobeni.Zadny: return BodyMrizkyPlocha.Zadny;
				case Prizpusobeni.Horni: return BodyMrizkyPlocha.HorniKotva;
				case Prizpusobeni.Pravy: return BodyMrizkyPlocha.PravaKotva;
				case Prizpusobeni.Dolni: return BodyMrizkyPlocha.DolniKotva;
				case Prizpusobeni.Levy: return BodyMrizkyPlocha.LevaKotva;

				default: throw new Exception();
			}
		}
	}
}
