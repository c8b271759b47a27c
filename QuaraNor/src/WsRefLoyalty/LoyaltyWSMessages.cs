// Message contracts of the service (svcutil layout): the request/response wrappers, their bodies and
// the event arguments of the event-based async calls, with the members CouponsServiceSoapClient,
// LoyaltyWSSoapClient and eVoucherWSSoapClient use.
#pragma warning disable 1591

namespace QuaraNor.WsRefLoyalty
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        public ConnectionTestRequestBody()
        {
        }
        
        public ConnectionTestRequestBody(SIdentity identity, System.Guid trx_uuid)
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
        public SResponse ConnectionTestResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public STrxDetails trx_details;
        
        public ConnectionTestResponseBody()
        {
        }
        
        public ConnectionTestResponseBody(SResponse ConnectionTestResult, STrxDetails trx_details)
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
        
        public STrxDetails trx_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((STrxDetails)(this.results[0]));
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
    internal partial class AddPointsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddPoints", Namespace="http://paybridge-services.example/", Order=0)]
        public AddPointsRequestBody Body;
        
        public AddPointsRequest()
        {
        }
        
        public AddPointsRequest(AddPointsRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class AddPointsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddPointsResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public AddPointsResponseBody Body;
        
        public AddPointsResponse()
        {
        }
        
        public AddPointsResponse(AddPointsResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class AddPointsResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse AddPointsResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public STrxDetails trx_details;
        
        public AddPointsResponseBody()
        {
        }
        
        public AddPointsResponseBody(SResponse AddPointsResult, STrxDetails trx_details)
        {
            this.AddPointsResult = AddPointsResult;
            this.trx_details = trx_details;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class AddPointsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public AddPointsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public STrxDetails trx_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((STrxDetails)(this.results[0]));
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
    internal partial class CorrectPointsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CorrectPoints", Namespace="http://paybridge-services.example/", Order=0)]
        public CorrectPointsRequestBody Body;
        
        public CorrectPointsRequest()
        {
        }
        
        public CorrectPointsRequest(CorrectPointsRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class CorrectPointsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CorrectPointsResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public CorrectPointsResponseBody Body;
        
        public CorrectPointsResponse()
        {
        }
        
        public CorrectPointsResponse(CorrectPointsResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class CorrectPointsResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse CorrectPointsResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public STrxDetails trx_details;
        
        public CorrectPointsResponseBody()
        {
        }
        
        public CorrectPointsResponseBody(SResponse CorrectPointsResult, STrxDetails trx_details)
        {
            this.CorrectPointsResult = CorrectPointsResult;
            this.trx_details = trx_details;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class CorrectPointsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public CorrectPointsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public STrxDetails trx_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((STrxDetails)(this.results[0]));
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
    internal partial class GetCardDetailsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCardDetails", Namespace="http://paybridge-services.example/", Order=0)]
        public GetCardDetailsRequestBody Body;
        
        public GetCardDetailsRequest()
        {
        }
        
        public GetCardDetailsRequest(GetCardDetailsRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetCardDetailsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCardDetailsResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public GetCardDetailsResponseBody Body;
        
        public GetCardDetailsResponse()
        {
        }
        
        public GetCardDetailsResponse(GetCardDetailsResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetCardDetailsResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse GetCardDetailsResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public STrxDetails trx_details;
        
        public GetCardDetailsResponseBody()
        {
        }
        
        public GetCardDetailsResponseBody(SResponse GetCardDetailsResult, STrxDetails trx_details)
        {
            this.GetCardDetailsResult = GetCardDetailsResult;
            this.trx_details = trx_details;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class GetCardDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public GetCardDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public STrxDetails trx_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((STrxDetails)(this.results[0]));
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
    internal partial class AwardRedemptionRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AwardRedemption", Namespace="http://paybridge-services.example/", Order=0)]
        public AwardRedemptionRequestBody Body;
        
        public AwardRedemptionRequest()
        {
        }
        
        public AwardRedemptionRequest(AwardRedemptionRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class AwardRedemptionResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AwardRedemptionResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public AwardRedemptionResponseBody Body;
        
        public AwardRedemptionResponse()
        {
        }
        
        public AwardRedemptionResponse(AwardRedemptionResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class AwardRedemptionResponseBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SResponse AwardRedemptionResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public STrxDetails trx_details;
        
        public AwardRedemptionResponseBody()
        {
        }
        
        public AwardRedemptionResponseBody(SResponse AwardRedemptionResult, STrxDetails trx_details)
        {
            this.AwardRedemptionResult = AwardRedemptionResult;
            this.trx_details = trx_details;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class AwardRedemptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public AwardRedemptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public STrxDetails trx_details
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((STrxDetails)(this.results[0]));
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid trx_uuid;
        
        public CancelRequestBody()
        {
        }
        
        public CancelRequestBody(SIdentity identity, System.Guid trx_uuid)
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetAwardListRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAwardList", Namespace="http://paybridge-services.example/", Order=0)]
        public GetAwardListRequestBody Body;
        
        public GetAwardListRequest()
        {
        }
        
        public GetAwardListRequest(GetAwardListRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://pep.pl/")]
    internal partial class GetAwardListRequestBody
    {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public SIdentity identity;
        
        public GetAwardListRequestBody()
        {
        }
        
        public GetAwardListRequestBody(SIdentity identity)
        {
            this.identity = identity;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal partial class GetAwardListResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetAwardListResponse", Namespace="http://paybridge-services.example/", Order=0)]
        public GetAwardListResponseBody Body;
        
        public GetAwardListResponse()
        {
        }
        
        public GetAwardListResponse(GetAwardListResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal partial class GetAwardListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        public GetAwardListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public SAwardList[] award_list
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((SAwardList[])(this.results[0]));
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
}
