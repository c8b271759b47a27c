using System.Runtime.Serialization;

namespace QuaraNor.WsRefLoyalty {
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EResponseCode", Namespace="http://paybridge-services.example/")]
    internal enum EResponseCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OK = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GENERAL_SYSTEM_ERROR = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TRANSACTION_NOT_FOUND = 2,
    }
}
