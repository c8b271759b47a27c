using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace QuaraNor.WsRefCoupons {
    /// <summary>
    /// Promotions types.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "EPromotionsType", Namespace = "http://paybridge-services.example/")]
    internal enum EPromotionsType : int {

        /// <summary>
        /// Manual amount promotion.
        /// </summary>
        [EnumMemberAttribute()]
        MANUAL_AMOUNT = 0,

        /// <summary>
        /// Manual discount promotion.
        /// </summary>
        [EnumMemberAttribute()]
        MANUAL_DISCOUNT = 1,

        /// <summary>
        /// Manual fixed promotion.
        /// </summary>
        [EnumMemberAttribute()]
        MANUAL_FIXED = 2,

        /// <summary>
        /// Loyalty promotion.
        /// </summary>
        [EnumMemberAttribute()]
        LOYALTY = 3,
    }
}
