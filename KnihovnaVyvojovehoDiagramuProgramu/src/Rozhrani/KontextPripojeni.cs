namespace KnihovnaVyvojovehoDiagramuProgramu.Rozhrani
{
    /// <summary>
    /// Reprezentuje kontext k danému připojení.
    /// </summary>
    public class KontextPripojeni
    {

        /// <summary>
        /// Holds no state at present.
        /// </summary>
        public KontextPripojeni()
        {
        }

    }
}
