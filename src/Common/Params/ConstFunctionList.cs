namespace Common.Params
{
    /// <summary>
    /// Singleton of the function switches that the caller sets and the gamma calculation reads.
    /// </summary>
    public class ConstFunctionList
    {
        public static readonly ConstFunctionList Instance = new ConstFunctionList();

        /// <summary>
        /// Multi-mode high-bit gamma; used only when 18-bit gamma is not supported.
        /// </summary>
        public bool IsMultiModeHighBitGamma { get; set; }

        /// <summary>
        /// Whether the card supports 18-bit gamma.
        /// </summary>
        public bool IsSupport18BitGamma { get; set; }

        /// <summary>
        /// Whether PWM is needed (low gray effect).
        /// </summary>
        public bool Low_effect { get; set; }
    }
}
