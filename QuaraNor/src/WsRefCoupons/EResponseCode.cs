using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace QuaraNor.WsRefCoupons {
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "EResponseCode", Namespace = "http://paybridge-services.example/")]
    internal enum EResponseCode : int {

        [EnumMemberAttribute()]
        OK = 0,

        [EnumMemberAttribute()]
        GENERAL_SYSTEM_ERROR = 1,

        [EnumMemberAttribute()]
        TRANSACTION_NOT_FOUND = 2,
    }
}
