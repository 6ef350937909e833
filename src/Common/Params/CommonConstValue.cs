using Nova.DMLayer.Object;

namespace Common.Params
{
    /// <summary>
    /// Singleton holding the receiver card whose values the caller fills in.
    /// </summary>
    public class CommonConstValue
    {
        public static readonly CommonConstValue Instance = new CommonConstValue();

        /// <summary>
        /// The current receiver card.
        /// </summary>
        public ReceiverCard ReceiverCardInstance { get; set; } = new ReceiverCard();
    }
}
