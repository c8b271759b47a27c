namespace QuaraNor.WsRefEVoucher {
    /// <summary>
    ///   Represents a service response.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal class GetReportListResponseBody {
        /// <summary>
        /// Field describing result of the service's operation.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse GetReportListResult;
        
        /// <summary>
        /// List of available reports.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SReportList[] report_list;
        
        public GetReportListResponseBody() {
        }
        
        public GetReportListResponseBody(SResponse GetReportListResult, SReportList[] report_list) {
            this.GetReportListResult = GetReportListResult;
            this.report_list = report_list;
        }
    }
    
    /// <summary>
    ///   Represents a service request.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal class GetReportRequestBody {
        
        /// <summary>
        /// Object describing data used to identify client of a service.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        /// <summary>
        /// Report ID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int report_id;
        
        /// <summary>
        /// Optional. Start date.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.DateTime> date_from;
        
        /// <summary>
        /// Optional. End date.
        /// </summary>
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
