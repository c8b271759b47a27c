// Message contracts of the service (svcutil layout): the request/response wrappers, their bodies and
// the event arguments of the event-based async calls, with the members CouponsServiceSoapClient,
// LoyaltyWSSoapClient and eVoucherWSSoapClient use.
#pragma warning disable 1591

namespace QuaraNor.WsRefCoupons
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class ConnectionTestRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConnectionTest", Namespace="http://paybridge-services.example/", Order=0)]
        public ConnectionTestRequestBody Body;
        
        public ConnectionTestRequest()
        {
        }
        
        public ConnectionTestRequest(ConnectionTestRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class ConnectionTestRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        public ConnectionTestRequestBody()
        {
        }
        
        public ConnectionTestRequestBody(SIdentity identity)
        {
            this.identity = identity;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class ConnectionTestResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConnectionTestResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public ConnectionTestResponseBody Body;
        
        public ConnectionTestResponse()
        {
        }
        
        public ConnectionTestResponse(ConnectionTestResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class ConnectionTestResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse ConnectionTestResult;
        
        public ConnectionTestResponseBody()
        {
        }
        
        public ConnectionTestResponseBody(SResponse ConnectionTestResult)
        {
            this.ConnectionTestResult = ConnectionTestResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class ConnectionTestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public ConnectionTestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class IssueVoucher2Request
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IssueVoucher2", Namespace="http://paybridge-services.example/", Order=0)]
        public IssueVoucher2RequestBody Body;
        
        public IssueVoucher2Request()
        {
        }
        
        public IssueVoucher2Request(IssueVoucher2RequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class IssueVoucher2RequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<int> pattern_id;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<int> coupon_amount;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<int> amount_multiplier;
        
        public IssueVoucher2RequestBody()
        {
        }
        
        public IssueVoucher2RequestBody(SIdentity identity, System.Guid trx_uuid, System.Nullable<int> pattern_id, System.Nullable<int> coupon_amount, System.Nullable<int> amount_multiplier)
        {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
            this.pattern_id = pattern_id;
            this.coupon_amount = coupon_amount;
            this.amount_multiplier = amount_multiplier;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class IssueVoucher2Response
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IssueVoucher2Response", Namespace="http://paybridge-services.example/", Order=0)]
        public IssueVoucher2ResponseBody Body;
        
        public IssueVoucher2Response()
        {
        }
        
        public IssueVoucher2Response(IssueVoucher2ResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class IssueVoucher2ResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse IssueVoucher2Result;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SVoucherDetails voucher_details;
        
        public IssueVoucher2ResponseBody()
        {
        }
        
        public IssueVoucher2ResponseBody(SResponse IssueVoucher2Result, SVoucherDetails voucher_details)
        {
            this.IssueVoucher2Result = IssueVoucher2Result;
            this.voucher_details = voucher_details;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class IssueVoucher2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public IssueVoucher2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SVoucherDetails voucher_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SVoucherDetails)(this.results[0]));
            }
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[1]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class UseVoucher2Request
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UseVoucher2", Namespace="http://paybridge-services.example/", Order=0)]
        public UseVoucher2RequestBody Body;
        
        public UseVoucher2Request()
        {
        }
        
        public UseVoucher2Request(UseVoucher2RequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class UseVoucher2RequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string barcode;
        
        public UseVoucher2RequestBody()
        {
        }
        
        public UseVoucher2RequestBody(SIdentity identity, System.Guid trx_uuid, string barcode)
        {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
            this.barcode = barcode;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class UseVoucher2Response
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UseVoucher2Response", Namespace="http://paybridge-services.example/", Order=0)]
        public UseVoucher2ResponseBody Body;
        
        public UseVoucher2Response()
        {
        }
        
        public UseVoucher2Response(UseVoucher2ResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class UseVoucher2ResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse UseVoucher2Result;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SVoucherDetails voucher_details;
        
        public UseVoucher2ResponseBody()
        {
        }
        
        public UseVoucher2ResponseBody(SResponse UseVoucher2Result, SVoucherDetails voucher_details)
        {
            this.UseVoucher2Result = UseVoucher2Result;
            this.voucher_details = voucher_details;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class UseVoucher2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public UseVoucher2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SVoucherDetails voucher_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SVoucherDetails)(this.results[0]));
            }
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[1]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetPromotionsListRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPromotionsList", Namespace="http://paybridge-services.example/", Order=0)]
        public GetPromotionsListRequestBody Body;
        
        public GetPromotionsListRequest()
        {
        }
        
        public GetPromotionsListRequest(GetPromotionsListRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetPromotionsListRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public EPromotionsType type;
        
        public GetPromotionsListRequestBody()
        {
        }
        
        public GetPromotionsListRequestBody(SIdentity identity, EPromotionsType type)
        {
            this.identity = identity;
            this.type = type;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetPromotionsListResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPromotionsListResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public GetPromotionsListResponseBody Body;
        
        public GetPromotionsListResponse()
        {
        }
        
        public GetPromotionsListResponse(GetPromotionsListResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetPromotionsListResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse GetPromotionsListResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SPromotionsList[] promotions_list;
        
        public GetPromotionsListResponseBody()
        {
        }
        
        public GetPromotionsListResponseBody(SResponse GetPromotionsListResult, SPromotionsList[] promotions_list)
        {
            this.GetPromotionsListResult = GetPromotionsListResult;
            this.promotions_list = promotions_list;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class GetPromotionsListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public GetPromotionsListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SPromotionsList[] promotions_list
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SPromotionsList[])(this.results[0]));
            }
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[1]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetReportListRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReportList", Namespace="http://paybridge-services.example/", Order=0)]
        public GetReportListRequestBody Body;
        
        public GetReportListRequest()
        {
        }
        
        public GetReportListRequest(GetReportListRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetReportListRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        public GetReportListRequestBody()
        {
        }
        
        public GetReportListRequestBody(SIdentity identity)
        {
            this.identity = identity;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetReportListResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReportListResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public GetReportListResponseBody Body;
        
        public GetReportListResponse()
        {
        }
        
        public GetReportListResponse(GetReportListResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetReportListResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse GetReportListResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public SReportList[] report_list;
        
        public GetReportListResponseBody()
        {
        }
        
        public GetReportListResponseBody(SResponse GetReportListResult, SReportList[] report_list)
        {
            this.GetReportListResult = GetReportListResult;
            this.report_list = report_list;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class GetReportListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public GetReportListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SReportList[] report_list
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SReportList[])(this.results[0]));
            }
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[1]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetReportRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReport", Namespace="http://paybridge-services.example/", Order=0)]
        public GetReportRequestBody Body;
        
        public GetReportRequest()
        {
        }
        
        public GetReportRequest(GetReportRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetReportResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetReportResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public GetReportResponseBody Body;
        
        public GetReportResponse()
        {
        }
        
        public GetReportResponse(GetReportResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetReportResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse GetReportResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public ArrayOfString report_lines;
        
        public GetReportResponseBody()
        {
        }
        
        public GetReportResponseBody(SResponse GetReportResult, ArrayOfString report_lines)
        {
            this.GetReportResult = GetReportResult;
            this.report_lines = report_lines;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class GetReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public GetReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public ArrayOfString report_lines
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((ArrayOfString)(this.results[0]));
            }
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[1]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class Cancel2Request
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Cancel2", Namespace="http://paybridge-services.example/", Order=0)]
        public Cancel2RequestBody Body;
        
        public Cancel2Request()
        {
        }
        
        public Cancel2Request(Cancel2RequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class Cancel2RequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        public Cancel2RequestBody()
        {
        }
        
        public Cancel2RequestBody(SIdentity identity, System.Guid trx_uuid)
        {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class Cancel2Response
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Cancel2Response", Namespace="http://paybridge-services.example/", Order=0)]
        public Cancel2ResponseBody Body;
        
        public Cancel2Response()
        {
        }
        
        public Cancel2Response(Cancel2ResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class Cancel2ResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse Cancel2Result;
        
        public Cancel2ResponseBody()
        {
        }
        
        public Cancel2ResponseBody(SResponse Cancel2Result)
        {
            this.Cancel2Result = Cancel2Result;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class Cancel2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public Cancel2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class IssueVoucherRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IssueVoucher", Namespace="http://paybridge-services.example/", Order=0)]
        public IssueVoucherRequestBody Body;
        
        public IssueVoucherRequest()
        {
        }
        
        public IssueVoucherRequest(IssueVoucherRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class IssueVoucherResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IssueVoucherResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public IssueVoucherResponseBody Body;
        
        public IssueVoucherResponse()
        {
        }
        
        public IssueVoucherResponse(IssueVoucherResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class IssueVoucherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public IssueVoucherCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string rrn
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public SVoucherDetails voucher_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SVoucherDetails)(this.results[1]));
            }
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[2]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class UseVoucherRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UseVoucher", Namespace="http://paybridge-services.example/", Order=0)]
        public UseVoucherRequestBody Body;
        
        public UseVoucherRequest()
        {
        }
        
        public UseVoucherRequest(UseVoucherRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class UseVoucherRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string barcode;
        
        public UseVoucherRequestBody()
        {
        }
        
        public UseVoucherRequestBody(SIdentity identity, string barcode)
        {
            this.identity = identity;
            this.barcode = barcode;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class UseVoucherResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UseVoucherResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public UseVoucherResponseBody Body;
        
        public UseVoucherResponse()
        {
        }
        
        public UseVoucherResponse(UseVoucherResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class UseVoucherCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public UseVoucherCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string rrn
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public SVoucherDetails voucher_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SVoucherDetails)(this.results[1]));
            }
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[2]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class CancelRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Cancel", Namespace="http://paybridge-services.example/", Order=0)]
        public CancelRequestBody Body;
        
        public CancelRequest()
        {
        }
        
        public CancelRequest(CancelRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class CancelRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string rrn;
        
        public CancelRequestBody()
        {
        }
        
        public CancelRequestBody(SIdentity identity, string rrn)
        {
            this.identity = identity;
            this.rrn = rrn;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class CancelResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CancelResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public CancelResponseBody Body;
        
        public CancelResponse()
        {
        }
        
        public CancelResponse(CancelResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class CancelResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse CancelResult;
        
        public CancelResponseBody()
        {
        }
        
        public CancelResponseBody(SResponse CancelResult)
        {
            this.CancelResult = CancelResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class CancelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public CancelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SResponse)(this.results[0]));
            }
        }
    }
}
