namespace Nova.DMLayer.Object
{
    /// <summary>
    /// A receiver card: its fixed capabilities and its variable settings.
    /// </summary>
    public class ReceiverCard
    {
        public ReceiverCardConstData ConstData { get; set; } = new ReceiverCardConstData();

        public ReceiverCardVarData VarData { get; set; } = new ReceiverCardVarData();
    }

    /// <summary>
    /// The card's fixed data.
    /// </summary>
    public class ReceiverCardConstData
    {
        public CapabilityParam CapabilityParam { get; set; } = new CapabilityParam();
    }

    /// <summary>
    /// What the card can do.
    /// </summary>
    public class CapabilityParam
    {
        /// <summary>
        /// Gray depth in bits.
        /// </summary>
        public int GrayDepth { get; set; }

        /// <summary>
        /// Max gamma value (up to 65536).
        /// </summary>
        public int MaxGamma { get; set; }
    }

    /// <summary>
    /// The card's variable data.
    /// </summary>
    public class ReceiverCardVarData
    {
        public DisplayParam DisplayParam { get; set; } = new DisplayParam();
    }

    /// <summary>
    /// Display settings.
    /// </summary>
    public class DisplayParam
    {
        public GammaParam Gamma { get; set; } = new GammaParam();
    }

    /// <summary>
    /// Gamma settings per color.
    /// </summary>
    public class GammaParam
    {
        public GammaInfo RGammaInfo { get; set; } = new GammaInfo();
    }

    /// <summary>
    /// One color's gamma.
    /// </summary>
    public class GammaInfo
    {
        /// <summary>
        /// The gamma value, e.g. 2.8.
        /// </summary>
        public double Value { get; set; }
    }
}
