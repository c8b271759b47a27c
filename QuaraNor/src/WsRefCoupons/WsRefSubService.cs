#pragma warning disable 1591

namespace QuaraNor.WsRefCoupons
{

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal class GetReportRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefCoupons.SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string report_id;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.DateTime> date_from;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.DateTime> date_to;
        
        public GetReportRequestBody()
        {
        }
        
        public GetReportRequestBody(QuaraNor.WsRefCoupons.SIdentity identity, string report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to)
        {
            this.identity = identity;
            this.report_id = report_id;
            this.date_from = date_from;
            this.date_to = date_to;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal class IssueVoucherRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefCoupons.SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<int> pattern_id;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<int> coupon_amount;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<int> amount_multiplier;
        
        public IssueVoucherRequestBody()
        {
        }
        
        public IssueVoucherRequestBody(QuaraNor.WsRefCoupons.SIdentity identity, System.Nullable<int> pattern_id, System.Nullable<int> coupon_amount, System.Nullable<int> amount_multiplier)
        {
            this.identity = identity;
            this.pattern_id = pattern_id;
            this.coupon_amount = coupon_amount;
            this.amount_multiplier = amount_multiplier;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal class IssueVoucherResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefCoupons.SResponse IssueVoucherResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string rrn;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public QuaraNor.WsRefCoupons.SVoucherDetails voucher_details;
        
        public IssueVoucherResponseBody()
        {
        }
        
        public IssueVoucherResponseBody(QuaraNor.WsRefCoupons.SResponse IssueVoucherResult, string rrn, QuaraNor.WsRefCoupons.SVoucherDetails voucher_details)
        {
            this.IssueVoucherResult = IssueVoucherResult;
            this.rrn = rrn;
            this.voucher_details = voucher_details;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal class UseVoucherResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefCoupons.SResponse UseVoucherResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string rrn;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public QuaraNor.WsRefCoupons.SVoucherDetails voucher_details;
        
        public UseVoucherResponseBody()
        {
        }
        
        public UseVoucherResponseBody(QuaraNor.WsRefCoupons.SResponse UseVoucherResult, string rrn, QuaraNor.WsRefCoupons.SVoucherDetails voucher_details)
        {
            this.UseVoucherResult = UseVoucherResult;
            this.rrn = rrn;
            this.voucher_details = voucher_details;
        }
    }
}
