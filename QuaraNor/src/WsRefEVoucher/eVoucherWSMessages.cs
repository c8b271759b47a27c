// Message contracts of the service (svcutil layout): the request/response wrappers, their bodies and
// the event arguments of the event-based async calls, with the members CouponsServiceSoapClient,
// LoyaltyWSSoapClient and eVoucherWSSoapClient use.
#pragma warning disable 1591

namespace QuaraNor.WsRefEVoucher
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
        public QuaraNor.WsRefEVoucher.SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        public ConnectionTestRequestBody()
        {
        }
        
        public ConnectionTestRequestBody(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid)
        {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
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
        public QuaraNor.WsRefEVoucher.SResponse ConnectionTestResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public QuaraNor.WsRefEVoucher.STrxDetails trx_details;
        
        public ConnectionTestResponseBody()
        {
        }
        
        public ConnectionTestResponseBody(QuaraNor.WsRefEVoucher.SResponse ConnectionTestResult, QuaraNor.WsRefEVoucher.STrxDetails trx_details)
        {
            this.ConnectionTestResult = ConnectionTestResult;
            this.trx_details = trx_details;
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
        
        public QuaraNor.WsRefEVoucher.STrxDetails trx_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.STrxDetails)(this.results[0]));
            }
        }
        
        public QuaraNor.WsRefEVoucher.SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SResponse)(this.results[1]));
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
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class IssueVoucherRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefEVoucher.SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string barcode;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public QuaraNor.WsRefEVoucher.EPaymentMethod payment_method;
        
        public IssueVoucherRequestBody()
        {
        }
        
        public IssueVoucherRequestBody(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, string barcode, QuaraNor.WsRefEVoucher.EPaymentMethod payment_method)
        {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
            this.barcode = barcode;
            this.payment_method = payment_method;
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
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class IssueVoucherResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefEVoucher.SResponse IssueVoucherResult;
        
        public IssueVoucherResponseBody()
        {
        }
        
        public IssueVoucherResponseBody(QuaraNor.WsRefEVoucher.SResponse IssueVoucherResult)
        {
            this.IssueVoucherResult = IssueVoucherResult;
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
        
        public QuaraNor.WsRefEVoucher.SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SResponse)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class ConfirmRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Confirm", Namespace="http://paybridge-services.example/", Order=0)]
        public ConfirmRequestBody Body;
        
        public ConfirmRequest()
        {
        }
        
        public ConfirmRequest(ConfirmRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class ConfirmRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefEVoucher.SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        public ConfirmRequestBody()
        {
        }
        
        public ConfirmRequestBody(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid)
        {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class ConfirmResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConfirmResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public ConfirmResponseBody Body;
        
        public ConfirmResponse()
        {
        }
        
        public ConfirmResponse(ConfirmResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class ConfirmResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefEVoucher.SResponse ConfirmResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public QuaraNor.WsRefEVoucher.STrxDetails[] trx_details;
        
        public ConfirmResponseBody()
        {
        }
        
        public ConfirmResponseBody(QuaraNor.WsRefEVoucher.SResponse ConfirmResult, QuaraNor.WsRefEVoucher.STrxDetails[] trx_details)
        {
            this.ConfirmResult = ConfirmResult;
            this.trx_details = trx_details;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class ConfirmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public ConfirmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public QuaraNor.WsRefEVoucher.STrxDetails[] trx_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.STrxDetails[])(this.results[0]));
            }
        }
        
        public QuaraNor.WsRefEVoucher.SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SResponse)(this.results[1]));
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
        public QuaraNor.WsRefEVoucher.SIdentity identity;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        public CancelRequestBody()
        {
        }
        
        public CancelRequestBody(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid)
        {
            this.identity = identity;
            this.trx_uuid = trx_uuid;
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
        public QuaraNor.WsRefEVoucher.SResponse CancelResult;
        
        public CancelResponseBody()
        {
        }
        
        public CancelResponseBody(QuaraNor.WsRefEVoucher.SResponse CancelResult)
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
        
        public QuaraNor.WsRefEVoucher.SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SResponse)(this.results[0]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetPrepaidKeyRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPrepaidKey", Namespace="http://paybridge-services.example/", Order=0)]
        public GetPrepaidKeyRequestBody Body;
        
        public GetPrepaidKeyRequest()
        {
        }
        
        public GetPrepaidKeyRequest(GetPrepaidKeyRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetPrepaidKeyRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefEVoucher.SIdentity identity;
        
        public GetPrepaidKeyRequestBody()
        {
        }
        
        public GetPrepaidKeyRequestBody(QuaraNor.WsRefEVoucher.SIdentity identity)
        {
            this.identity = identity;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetPrepaidKeyResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetPrepaidKeyResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public GetPrepaidKeyResponseBody Body;
        
        public GetPrepaidKeyResponse()
        {
        }
        
        public GetPrepaidKeyResponse(GetPrepaidKeyResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetPrepaidKeyResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefEVoucher.SResponse GetPrepaidKeyResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pos_key;
        
        public GetPrepaidKeyResponseBody()
        {
        }
        
        public GetPrepaidKeyResponseBody(QuaraNor.WsRefEVoucher.SResponse GetPrepaidKeyResult, string pos_key)
        {
            this.GetPrepaidKeyResult = GetPrepaidKeyResult;
            this.pos_key = pos_key;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class GetPrepaidKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public GetPrepaidKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public string pos_key
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        
        public QuaraNor.WsRefEVoucher.SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SResponse)(this.results[1]));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class SetPrepaidKeyEnabledRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetPrepaidKeyEnabled", Namespace="http://paybridge-services.example/", Order=0)]
        public SetPrepaidKeyEnabledRequestBody Body;
        
        public SetPrepaidKeyEnabledRequest()
        {
        }
        
        public SetPrepaidKeyEnabledRequest(SetPrepaidKeyEnabledRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class SetPrepaidKeyEnabledRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefEVoucher.SIdentity identity;
        
        public SetPrepaidKeyEnabledRequestBody()
        {
        }
        
        public SetPrepaidKeyEnabledRequestBody(QuaraNor.WsRefEVoucher.SIdentity identity)
        {
            this.identity = identity;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class SetPrepaidKeyEnabledResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SetPrepaidKeyEnabledResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public SetPrepaidKeyEnabledResponseBody Body;
        
        public SetPrepaidKeyEnabledResponse()
        {
        }
        
        public SetPrepaidKeyEnabledResponse(SetPrepaidKeyEnabledResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class SetPrepaidKeyEnabledResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public QuaraNor.WsRefEVoucher.SResponse SetPrepaidKeyEnabledResult;
        
        public SetPrepaidKeyEnabledResponseBody()
        {
        }
        
        public SetPrepaidKeyEnabledResponseBody(QuaraNor.WsRefEVoucher.SResponse SetPrepaidKeyEnabledResult)
        {
            this.SetPrepaidKeyEnabledResult = SetPrepaidKeyEnabledResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class SetPrepaidKeyEnabledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public SetPrepaidKeyEnabledCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public QuaraNor.WsRefEVoucher.SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SResponse)(this.results[0]));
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
        public QuaraNor.WsRefEVoucher.SIdentity identity;
        
        public GetReportListRequestBody()
        {
        }
        
        public GetReportListRequestBody(QuaraNor.WsRefEVoucher.SIdentity identity)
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
    internal partial class GetReportListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public GetReportListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public QuaraNor.WsRefEVoucher.SReportList[] report_list
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SReportList[])(this.results[0]));
            }
        }
        
        public QuaraNor.WsRefEVoucher.SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SResponse)(this.results[1]));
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
        public QuaraNor.WsRefEVoucher.SResponse GetReportResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public QuaraNor.WsRefEVoucher.ArrayOfString report_lines;
        
        public GetReportResponseBody()
        {
        }
        
        public GetReportResponseBody(QuaraNor.WsRefEVoucher.SResponse GetReportResult, QuaraNor.WsRefEVoucher.ArrayOfString report_lines)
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
        
        public QuaraNor.WsRefEVoucher.ArrayOfString report_lines
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.ArrayOfString)(this.results[0]));
            }
        }
        
        public QuaraNor.WsRefEVoucher.SResponse Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((QuaraNor.WsRefEVoucher.SResponse)(this.results[1]));
            }
        }
    }
}
