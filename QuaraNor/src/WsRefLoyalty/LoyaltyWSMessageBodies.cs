namespace QuaraNor.WsRefLoyalty {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class AddPointsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string pan;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int amount;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string receipt;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<int> manual_points;
        
        public AddPointsRequestBody() {
        }
        
        public AddPointsRequestBody(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, System.Nullable<int> manual_points) {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
            this.pan = pan;
            this.amount = amount;
            this.receipt = receipt;
            this.manual_points = manual_points;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class CorrectPointsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string pan;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int amount;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string receipt;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int points_redeemed;
        
        public CorrectPointsRequestBody() {
        }
        
        public CorrectPointsRequestBody(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, int points_redeemed) {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
            this.pan = pan;
            this.amount = amount;
            this.receipt = receipt;
            this.points_redeemed = points_redeemed;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetCardDetailsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string pan;
        
        public GetCardDetailsRequestBody() {
        }
        
        public GetCardDetailsRequestBody(SIdentity identity, System.Guid trx_uuid, string pan) {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
            this.pan = pan;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class AwardRedemptionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string pan;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string award_symbol;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<int> award_quantity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<int> award_points;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string award_external_id;
        
        public AwardRedemptionRequestBody() {
        }
        
        public AwardRedemptionRequestBody(SIdentity identity, System.Guid trx_uuid, string pan, string award_symbol, System.Nullable<int> award_quantity, System.Nullable<int> award_points, string award_external_id) {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
            this.pan = pan;
            this.award_symbol = award_symbol;
            this.award_quantity = award_quantity;
            this.award_points = award_points;
            this.award_external_id = award_external_id;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetAwardListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse GetAwardListResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SAwardList[] award_list;
        
        public GetAwardListResponseBody() {
        }
        
        public GetAwardListResponseBody(SResponse GetAwardListResult, SAwardList[] award_list) {
            this.GetAwardListResult = GetAwardListResult;
            this.award_list = award_list;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetReportListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse GetReportListResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SReportList[] report_list;
        
        public GetReportListResponseBody() {
        }
        
        public GetReportListResponseBody(SResponse GetReportListResult, SReportList[] report_list) {
            this.GetReportListResult = GetReportListResult;
            this.report_list = report_list;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetReportRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int report_id;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.DateTime> date_from;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.DateTime> date_to;
        
        public GetReportRequestBody() {
        }
        
        public GetReportRequestBody(SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to) {
            this.identity = identity;
            this.report_id = report_id;
            this.date_from = date_from;
            this.date_to = date_to;
        }
    }
}
