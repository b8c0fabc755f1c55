/*
 * Converts between grid anchor points and fitting sides, in both directions. Each of the four
 * anchors maps to the side of the same name, and Zadny maps to Zadny. Any other value, such as a
 * grid point that is not an anchor, throws a plain Exception.
 */
using System;

namespace KnihovnaVyvojovehoDiagramuProgramu
{
	[Serializable]
	static class BodyConverter
	{
		public static Prizpusobeni Convert(BodyMrizkyPlocha bod)
		{
			switch (bod)
			{
				case BodyMrizkyPlocha.HorniKotva: return Prizpusobeni.Horni;
				case BodyMrizkyPlocha.PravaKotva: return Prizpusobeni.Pravy;
				case BodyMrizkyPlocha.DolniKotva: return Prizpusobeni.Dolni;
				case BodyMrizkyPlocha.LevaKotva: return Prizpusobeni.Levy;
				case BodyMrizkyPlocha.Zadny: return Prizpusobeni.Zadny;
				default: throw new Exception();
			}
		}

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
