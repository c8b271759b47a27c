using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace QuaraNor.WsRefEVoucher {
    /// <summary>
    /// Payment method.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "EPaymentMethod", Namespace = "http://paybridge-services.example/")]
    internal enum EPaymentMethod : int {
        
        /// <summary>
        /// Pay by cash desk.
        /// </summary>
        [EnumMemberAttribute()]
        PAYMENT_CASH = 0,
        
        /// <summary>
        /// Pay by credit/debit card.
        /// </summary>
        [EnumMemberAttribute()]
        PAYMENT_CARD = 1,
    }
}
