namespace CYTEVIO.Blitz.Strategy.Symphony.HFTJobbingX4
{
    /// <summary>
    /// Contains all indicator variable names related to Jobbing
    /// </summary>
    public static class IVNames
    {
        /// <summary>
        /// Name under which the indicator values are grouped for the instrument.
        /// </summary>
        public const string IVObjectName = "Instrument";
    }
}
