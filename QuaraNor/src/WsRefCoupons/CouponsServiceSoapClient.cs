namespace QuaraNor.WsRefCoupons
{
    using System;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class CouponsServiceSoapClient : System.ServiceModel.ClientBase<QuaraNor.WsRefCoupons.CouponsServiceSoap>, QuaraNor.WsRefCoupons.CouponsServiceSoap {
        
        private BeginOperationDelegate onBeginConnectionTestDelegate;
        
        private EndOperationDelegate onEndConnectionTestDelegate;
        
        private System.Threading.SendOrPostCallback onConnectionTestCompletedDelegate;
        
        private BeginOperationDelegate onBeginIssueVoucher2Delegate;
        
        private EndOperationDelegate onEndIssueVoucher2Delegate;
        
        private System.Threading.SendOrPostCallback onIssueVoucher2CompletedDelegate;
        
        private BeginOperationDelegate onBeginUseVoucher2Delegate;
        
        private EndOperationDelegate onEndUseVoucher2Delegate;
        
        private System.Threading.SendOrPostCallback onUseVoucher2CompletedDelegate;
        
        private BeginOperationDelegate onBeginGetPromotionsListDelegate;
        
        private EndOperationDelegate onEndGetPromotionsListDelegate;
        
        private System.Threading.SendOrPostCallback onGetPromotionsListCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetReportListDelegate;
        
        private EndOperationDelegate onEndGetReportListDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportListCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetReportDelegate;
        
        private EndOperationDelegate onEndGetReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportCompletedDelegate;
        
        private BeginOperationDelegate onBeginCancel2Delegate;
        
        private EndOperationDelegate onEndCancel2Delegate;
        
        private System.Threading.SendOrPostCallback onCancel2CompletedDelegate;
        
        private BeginOperationDelegate onBeginIssueVoucherDelegate;
        
        private EndOperationDelegate onEndIssueVoucherDelegate;
        
        private System.Threading.SendOrPostCallback onIssueVoucherCompletedDelegate;
        
        private BeginOperationDelegate onBeginUseVoucherDelegate;
        
        private EndOperationDelegate onEndUseVoucherDelegate;
        
        private System.Threading.SendOrPostCallback onUseVoucherCompletedDelegate;
        
        private BeginOperationDelegate onBeginCancelDelegate;
        
        private EndOperationDelegate onEndCancelDelegate;
        
        private System.Threading.SendOrPostCallback onCancelCompletedDelegate;
        
        public CouponsServiceSoapClient() {
        }
        
        public CouponsServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CouponsServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CouponsServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CouponsServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public event System.EventHandler<ConnectionTestCompletedEventArgs> ConnectionTestCompleted;
        
        public event System.EventHandler<IssueVoucher2CompletedEventArgs> IssueVoucher2Completed;
        
        public event System.EventHandler<UseVoucher2CompletedEventArgs> UseVoucher2Completed;
        
        public event System.EventHandler<GetPromotionsListCompletedEventArgs> GetPromotionsListCompleted;
        
        public event System.EventHandler<GetReportListCompletedEventArgs> GetReportListCompleted;
        
        public event System.EventHandler<GetReportCompletedEventArgs> GetReportCompleted;
        
        public event System.EventHandler<Cancel2CompletedEventArgs> Cancel2Completed;
        
        public event System.EventHandler<IssueVoucherCompletedEventArgs> IssueVoucherCompleted;
        
        public event System.EventHandler<UseVoucherCompletedEventArgs> UseVoucherCompleted;
        
        public event System.EventHandler<CancelCompletedEventArgs> CancelCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.ConnectionTestResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.ConnectionTest(QuaraNor.WsRefCoupons.ConnectionTestRequest request) {
            return base.Channel.ConnectionTest(request);
        }
        
        public SResponse ConnectionTest(SIdentity identity) {
            QuaraNor.WsRefCoupons.ConnectionTestRequest inValue = new QuaraNor.WsRefCoupons.ConnectionTestRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.ConnectionTestRequestBody();
            inValue.Body.identity = identity;
            QuaraNor.WsRefCoupons.ConnectionTestResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).ConnectionTest(inValue);
            return retVal.Body.ConnectionTestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginConnectionTest(QuaraNor.WsRefCoupons.ConnectionTestRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginConnectionTest(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginConnectionTest(SIdentity identity, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.ConnectionTestRequest inValue = new QuaraNor.WsRefCoupons.ConnectionTestRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.ConnectionTestRequestBody();
            inValue.Body.identity = identity;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginConnectionTest(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.ConnectionTestResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.EndConnectionTest(System.IAsyncResult result) {
            return base.Channel.EndConnectionTest(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndConnectionTest(System.IAsyncResult result) {
            QuaraNor.WsRefCoupons.ConnectionTestResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndConnectionTest(result);
            return retVal.Body.ConnectionTestResult;
        }
        
        private System.IAsyncResult OnBeginConnectionTest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            return this.BeginConnectionTest(identity, callback, asyncState);
        }
        
        private object[] OnEndConnectionTest(System.IAsyncResult result) {
            SResponse retVal = this.EndConnectionTest(result);
            return new object[] {
                    retVal};
        }
        
        private void OnConnectionTestCompleted(object state) {
            if ((this.ConnectionTestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ConnectionTestCompleted(this, new ConnectionTestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ConnectionTestAsync(SIdentity identity) {
            this.ConnectionTestAsync(identity, null);
        }
        
        public void ConnectionTestAsync(SIdentity identity, object userState) {
            if ((this.onBeginConnectionTestDelegate == null)) {
                this.onBeginConnectionTestDelegate = new BeginOperationDelegate(this.OnBeginConnectionTest);
            }
            if ((this.onEndConnectionTestDelegate == null)) {
                this.onEndConnectionTestDelegate = new EndOperationDelegate(this.OnEndConnectionTest);
            }
            if ((this.onConnectionTestCompletedDelegate == null)) {
                this.onConnectionTestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnConnectionTestCompleted);
            }
            base.InvokeAsync(this.onBeginConnectionTestDelegate, new object[] {
                        identity}, this.onEndConnectionTestDelegate, this.onConnectionTestCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.IssueVoucher2Response QuaraNor.WsRefCoupons.CouponsServiceSoap.IssueVoucher2(QuaraNor.WsRefCoupons.IssueVoucher2Request request) {
            return base.Channel.IssueVoucher2(request);
        }
        
        public SResponse IssueVoucher2(SIdentity identity, System.Guid trx_uuid, Nullable<int> pattern_id, Nullable<int> coupon_amount, Nullable<int> amount_multiplier, out SVoucherDetails voucher_details) {
            QuaraNor.WsRefCoupons.IssueVoucher2Request inValue = new QuaraNor.WsRefCoupons.IssueVoucher2Request();
            inValue.Body = new QuaraNor.WsRefCoupons.IssueVoucher2RequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pattern_id = pattern_id;
            inValue.Body.coupon_amount = coupon_amount;
            inValue.Body.amount_multiplier = amount_multiplier;
            QuaraNor.WsRefCoupons.IssueVoucher2Response retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).IssueVoucher2(inValue);
            voucher_details = retVal.Body.voucher_details;
            return retVal.Body.IssueVoucher2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginIssueVoucher2(QuaraNor.WsRefCoupons.IssueVoucher2Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIssueVoucher2(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIssueVoucher2(SIdentity identity, System.Guid trx_uuid, Nullable<int> pattern_id, Nullable<int> coupon_amount, Nullable<int> amount_multiplier, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.IssueVoucher2Request inValue = new QuaraNor.WsRefCoupons.IssueVoucher2Request();
            inValue.Body = new QuaraNor.WsRefCoupons.IssueVoucher2RequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pattern_id = pattern_id;
            inValue.Body.coupon_amount = coupon_amount;
            inValue.Body.amount_multiplier = amount_multiplier;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginIssueVoucher2(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.IssueVoucher2Response QuaraNor.WsRefCoupons.CouponsServiceSoap.EndIssueVoucher2(System.IAsyncResult result) {
            return base.Channel.EndIssueVoucher2(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndIssueVoucher2(System.IAsyncResult result, out SVoucherDetails voucher_details) {
            QuaraNor.WsRefCoupons.IssueVoucher2Response retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndIssueVoucher2(result);
            voucher_details = retVal.Body.voucher_details;
            return retVal.Body.IssueVoucher2Result;
        }
        
        private System.IAsyncResult OnBeginIssueVoucher2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            Nullable<int> pattern_id = ((Nullable<int>)(inValues[2]));
            Nullable<int> coupon_amount = ((Nullable<int>)(inValues[3]));
            Nullable<int> amount_multiplier = ((Nullable<int>)(inValues[4]));
            return this.BeginIssueVoucher2(identity, trx_uuid, pattern_id, coupon_amount, amount_multiplier, callback, asyncState);
        }
        
        private object[] OnEndIssueVoucher2(System.IAsyncResult result) {
            SVoucherDetails voucher_details = this.GetDefaultValueForInitialization<SVoucherDetails>();
            SResponse retVal = this.EndIssueVoucher2(result, out voucher_details);
            return new object[] {
                    voucher_details,
                    retVal};
        }
        
        private void OnIssueVoucher2Completed(object state) {
            if ((this.IssueVoucher2Completed != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IssueVoucher2Completed(this, new IssueVoucher2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IssueVoucher2Async(SIdentity identity, System.Guid trx_uuid, Nullable<int> pattern_id, Nullable<int> coupon_amount, Nullable<int> amount_multiplier) {
            this.IssueVoucher2Async(identity, trx_uuid, pattern_id, coupon_amount, amount_multiplier, null);
        }
        
        public void IssueVoucher2Async(SIdentity identity, System.Guid trx_uuid, Nullable<int> pattern_id, Nullable<int> coupon_amount, Nullable<int> amount_multiplier, object userState) {
            if ((this.onBeginIssueVoucher2Delegate == null)) {
                this.onBeginIssueVoucher2Delegate = new BeginOperationDelegate(this.OnBeginIssueVoucher2);
            }
            if ((this.onEndIssueVoucher2Delegate == null)) {
                this.onEndIssueVoucher2Delegate = new EndOperationDelegate(this.OnEndIssueVoucher2);
            }
            if ((this.onIssueVoucher2CompletedDelegate == null)) {
                this.onIssueVoucher2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIssueVoucher2Completed);
            }
            base.InvokeAsync(this.onBeginIssueVoucher2Delegate, new object[] {
                        identity,
                        trx_uuid,
                        pattern_id,
                        coupon_amount,
                        amount_multiplier}, this.onEndIssueVoucher2Delegate, this.onIssueVoucher2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.UseVoucher2Response QuaraNor.WsRefCoupons.CouponsServiceSoap.UseVoucher2(QuaraNor.WsRefCoupons.UseVoucher2Request request) {
            return base.Channel.UseVoucher2(request);
        }
        
        public SResponse UseVoucher2(SIdentity identity, System.Guid trx_uuid, string barcode, out SVoucherDetails voucher_details) {
            QuaraNor.WsRefCoupons.UseVoucher2Request inValue = new QuaraNor.WsRefCoupons.UseVoucher2Request();
            inValue.Body = new QuaraNor.WsRefCoupons.UseVoucher2RequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.barcode = barcode;
            QuaraNor.WsRefCoupons.UseVoucher2Response retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).UseVoucher2(inValue);
            voucher_details = retVal.Body.voucher_details;
            return retVal.Body.UseVoucher2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginUseVoucher2(QuaraNor.WsRefCoupons.UseVoucher2Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUseVoucher2(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUseVoucher2(SIdentity identity, System.Guid trx_uuid, string barcode, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.UseVoucher2Request inValue = new QuaraNor.WsRefCoupons.UseVoucher2Request();
            inValue.Body = new QuaraNor.WsRefCoupons.UseVoucher2RequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.barcode = barcode;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginUseVoucher2(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.UseVoucher2Response QuaraNor.WsRefCoupons.CouponsServiceSoap.EndUseVoucher2(System.IAsyncResult result) {
            return base.Channel.EndUseVoucher2(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndUseVoucher2(System.IAsyncResult result, out SVoucherDetails voucher_details) {
            QuaraNor.WsRefCoupons.UseVoucher2Response retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndUseVoucher2(result);
            voucher_details = retVal.Body.voucher_details;
            return retVal.Body.UseVoucher2Result;
        }
        
        private System.IAsyncResult OnBeginUseVoucher2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            string barcode = ((string)(inValues[2]));
            return this.BeginUseVoucher2(identity, trx_uuid, barcode, callback, asyncState);
        }
        
        private object[] OnEndUseVoucher2(System.IAsyncResult result) {
            SVoucherDetails voucher_details = this.GetDefaultValueForInitialization<SVoucherDetails>();
            SResponse retVal = this.EndUseVoucher2(result, out voucher_details);
            return new object[] {
                    voucher_details,
                    retVal};
        }
        
        private void OnUseVoucher2Completed(object state) {
            if ((this.UseVoucher2Completed != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UseVoucher2Completed(this, new UseVoucher2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UseVoucher2Async(SIdentity identity, System.Guid trx_uuid, string barcode) {
            this.UseVoucher2Async(identity, trx_uuid, barcode, null);
        }
        
        public void UseVoucher2Async(SIdentity identity, System.Guid trx_uuid, string barcode, object userState) {
            if ((this.onBeginUseVoucher2Delegate == null)) {
                this.onBeginUseVoucher2Delegate = new BeginOperationDelegate(this.OnBeginUseVoucher2);
            }
            if ((this.onEndUseVoucher2Delegate == null)) {
                this.onEndUseVoucher2Delegate = new EndOperationDelegate(this.OnEndUseVoucher2);
            }
            if ((this.onUseVoucher2CompletedDelegate == null)) {
                this.onUseVoucher2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUseVoucher2Completed);
            }
            base.InvokeAsync(this.onBeginUseVoucher2Delegate, new object[] {
                        identity,
                        trx_uuid,
                        barcode}, this.onEndUseVoucher2Delegate, this.onUseVoucher2CompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.GetPromotionsListResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.GetPromotionsList(QuaraNor.WsRefCoupons.GetPromotionsListRequest request) {
            return base.Channel.GetPromotionsList(request);
        }
        
        public SResponse GetPromotionsList(SIdentity identity, EPromotionsType type, out SPromotionsList[] promotions_list) {
            QuaraNor.WsRefCoupons.GetPromotionsListRequest inValue = new QuaraNor.WsRefCoupons.GetPromotionsListRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.GetPromotionsListRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.type = type;
            QuaraNor.WsRefCoupons.GetPromotionsListResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).GetPromotionsList(inValue);
            promotions_list = retVal.Body.promotions_list;
            return retVal.Body.GetPromotionsListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginGetPromotionsList(QuaraNor.WsRefCoupons.GetPromotionsListRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPromotionsList(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPromotionsList(SIdentity identity, EPromotionsType type, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.GetPromotionsListRequest inValue = new QuaraNor.WsRefCoupons.GetPromotionsListRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.GetPromotionsListRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.type = type;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginGetPromotionsList(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.GetPromotionsListResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.EndGetPromotionsList(System.IAsyncResult result) {
            return base.Channel.EndGetPromotionsList(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndGetPromotionsList(System.IAsyncResult result, out SPromotionsList[] promotions_list) {
            QuaraNor.WsRefCoupons.GetPromotionsListResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndGetPromotionsList(result);
            promotions_list = retVal.Body.promotions_list;
            return retVal.Body.GetPromotionsListResult;
        }
        
        private System.IAsyncResult OnBeginGetPromotionsList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            EPromotionsType type = ((EPromotionsType)(inValues[1]));
            return this.BeginGetPromotionsList(identity, type, callback, asyncState);
        }
        
        private object[] OnEndGetPromotionsList(System.IAsyncResult result) {
            SPromotionsList[] promotions_list = this.GetDefaultValueForInitialization<SPromotionsList[]>();
            SResponse retVal = this.EndGetPromotionsList(result, out promotions_list);
            return new object[] {
                    promotions_list,
                    retVal};
        }
        
        private void OnGetPromotionsListCompleted(object state) {
            if ((this.GetPromotionsListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPromotionsListCompleted(this, new GetPromotionsListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPromotionsListAsync(SIdentity identity, EPromotionsType type) {
            this.GetPromotionsListAsync(identity, type, null);
        }
        
        public void GetPromotionsListAsync(SIdentity identity, EPromotionsType type, object userState) {
            if ((this.onBeginGetPromotionsListDelegate == null)) {
                this.onBeginGetPromotionsListDelegate = new BeginOperationDelegate(this.OnBeginGetPromotionsList);
            }
            if ((this.onEndGetPromotionsListDelegate == null)) {
                this.onEndGetPromotionsListDelegate = new EndOperationDelegate(this.OnEndGetPromotionsList);
            }
            if ((this.onGetPromotionsListCompletedDelegate == null)) {
                this.onGetPromotionsListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPromotionsListCompleted);
            }
            base.InvokeAsync(this.onBeginGetPromotionsListDelegate, new object[] {
                        identity,
                        type}, this.onEndGetPromotionsListDelegate, this.onGetPromotionsListCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.GetReportListResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.GetReportList(QuaraNor.WsRefCoupons.GetReportListRequest request) {
            return base.Channel.GetReportList(request);
        }
        
        public SResponse GetReportList(SIdentity identity, out SReportList[] report_list) {
            QuaraNor.WsRefCoupons.GetReportListRequest inValue = new QuaraNor.WsRefCoupons.GetReportListRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.GetReportListRequestBody();
            inValue.Body.identity = identity;
            QuaraNor.WsRefCoupons.GetReportListResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).GetReportList(inValue);
            report_list = retVal.Body.report_list;
            return retVal.Body.GetReportListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginGetReportList(QuaraNor.WsRefCoupons.GetReportListRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportList(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReportList(SIdentity identity, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.GetReportListRequest inValue = new QuaraNor.WsRefCoupons.GetReportListRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.GetReportListRequestBody();
            inValue.Body.identity = identity;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginGetReportList(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.GetReportListResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.EndGetReportList(System.IAsyncResult result) {
            return base.Channel.EndGetReportList(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndGetReportList(System.IAsyncResult result, out SReportList[] report_list) {
            QuaraNor.WsRefCoupons.GetReportListResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndGetReportList(result);
            report_list = retVal.Body.report_list;
            return retVal.Body.GetReportListResult;
        }
        
        private System.IAsyncResult OnBeginGetReportList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            return this.BeginGetReportList(identity, callback, asyncState);
        }
        
        private object[] OnEndGetReportList(System.IAsyncResult result) {
            SReportList[] report_list = this.GetDefaultValueForInitialization<SReportList[]>();
            SResponse retVal = this.EndGetReportList(result, out report_list);
            return new object[] {
                    report_list,
                    retVal};
        }
        
        private void OnGetReportListCompleted(object state) {
            if ((this.GetReportListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetReportListCompleted(this, new GetReportListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportListAsync(SIdentity identity) {
            this.GetReportListAsync(identity, null);
        }
        
        public void GetReportListAsync(SIdentity identity, object userState) {
            if ((this.onBeginGetReportListDelegate == null)) {
                this.onBeginGetReportListDelegate = new BeginOperationDelegate(this.OnBeginGetReportList);
            }
            if ((this.onEndGetReportListDelegate == null)) {
                this.onEndGetReportListDelegate = new EndOperationDelegate(this.OnEndGetReportList);
            }
            if ((this.onGetReportListCompletedDelegate == null)) {
                this.onGetReportListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportListCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportListDelegate, new object[] {
                        identity}, this.onEndGetReportListDelegate, this.onGetReportListCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.GetReportResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.GetReport(QuaraNor.WsRefCoupons.GetReportRequest request) {
            return base.Channel.GetReport(request);
        }
        
        public SResponse GetReport(SIdentity identity, string report_id, Nullable<System.DateTime> date_from, Nullable<System.DateTime> date_to, out ArrayOfString report_lines) {
            QuaraNor.WsRefCoupons.GetReportRequest inValue = new QuaraNor.WsRefCoupons.GetReportRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.GetReportRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.report_id = report_id;
            inValue.Body.date_from = date_from;
            inValue.Body.date_to = date_to;
            QuaraNor.WsRefCoupons.GetReportResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).GetReport(inValue);
            report_lines = retVal.Body.report_lines;
            return retVal.Body.GetReportResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginGetReport(QuaraNor.WsRefCoupons.GetReportRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReport(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReport(SIdentity identity, string report_id, Nullable<System.DateTime> date_from, Nullable<System.DateTime> date_to, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.GetReportRequest inValue = new QuaraNor.WsRefCoupons.GetReportRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.GetReportRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.report_id = report_id;
            inValue.Body.date_from = date_from;
            inValue.Body.date_to = date_to;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginGetReport(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.GetReportResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.EndGetReport(System.IAsyncResult result) {
            return base.Channel.EndGetReport(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndGetReport(System.IAsyncResult result, out ArrayOfString report_lines) {
            QuaraNor.WsRefCoupons.GetReportResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndGetReport(result);
            report_lines = retVal.Body.report_lines;
            return retVal.Body.GetReportResult;
        }
        
        private System.IAsyncResult OnBeginGetReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            string report_id = ((string)(inValues[1]));
            Nullable<System.DateTime> date_from = ((Nullable<System.DateTime>)(inValues[2]));
            Nullable<System.DateTime> date_to = ((Nullable<System.DateTime>)(inValues[3]));
            return this.BeginGetReport(identity, report_id, date_from, date_to, callback, asyncState);
        }
        
        private object[] OnEndGetReport(System.IAsyncResult result) {
            ArrayOfString report_lines = this.GetDefaultValueForInitialization<ArrayOfString>();
            SResponse retVal = this.EndGetReport(result, out report_lines);
            return new object[] {
                    report_lines,
                    retVal};
        }
        
        private void OnGetReportCompleted(object state) {
            if ((this.GetReportCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetReportCompleted(this, new GetReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportAsync(SIdentity identity, string report_id, Nullable<System.DateTime> date_from, Nullable<System.DateTime> date_to) {
            this.GetReportAsync(identity, report_id, date_from, date_to, null);
        }
        
        public void GetReportAsync(SIdentity identity, string report_id, Nullable<System.DateTime> date_from, Nullable<System.DateTime> date_to, object userState) {
            if ((this.onBeginGetReportDelegate == null)) {
                this.onBeginGetReportDelegate = new BeginOperationDelegate(this.OnBeginGetReport);
            }
            if ((this.onEndGetReportDelegate == null)) {
                this.onEndGetReportDelegate = new EndOperationDelegate(this.OnEndGetReport);
            }
            if ((this.onGetReportCompletedDelegate == null)) {
                this.onGetReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportDelegate, new object[] {
                        identity,
                        report_id,
                        date_from,
                        date_to}, this.onEndGetReportDelegate, this.onGetReportCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.Cancel2Response QuaraNor.WsRefCoupons.CouponsServiceSoap.Cancel2(QuaraNor.WsRefCoupons.Cancel2Request request) {
            return base.Channel.Cancel2(request);
        }
        
        public SResponse Cancel2(SIdentity identity, System.Guid trx_uuid) {
            QuaraNor.WsRefCoupons.Cancel2Request inValue = new QuaraNor.WsRefCoupons.Cancel2Request();
            inValue.Body = new QuaraNor.WsRefCoupons.Cancel2RequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            QuaraNor.WsRefCoupons.Cancel2Response retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).Cancel2(inValue);
            return retVal.Body.Cancel2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginCancel2(QuaraNor.WsRefCoupons.Cancel2Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCancel2(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCancel2(SIdentity identity, System.Guid trx_uuid, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.Cancel2Request inValue = new QuaraNor.WsRefCoupons.Cancel2Request();
            inValue.Body = new QuaraNor.WsRefCoupons.Cancel2RequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginCancel2(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.Cancel2Response QuaraNor.WsRefCoupons.CouponsServiceSoap.EndCancel2(System.IAsyncResult result) {
            return base.Channel.EndCancel2(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndCancel2(System.IAsyncResult result) {
            QuaraNor.WsRefCoupons.Cancel2Response retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndCancel2(result);
            return retVal.Body.Cancel2Result;
        }
        
        private System.IAsyncResult OnBeginCancel2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            return this.BeginCancel2(identity, trx_uuid, callback, asyncState);
        }
        
        private object[] OnEndCancel2(System.IAsyncResult result) {
            SResponse retVal = this.EndCancel2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCancel2Completed(object state) {
            if ((this.Cancel2Completed != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.Cancel2Completed(this, new Cancel2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void Cancel2Async(SIdentity identity, System.Guid trx_uuid) {
            this.Cancel2Async(identity, trx_uuid, null);
        }
        
        public void Cancel2Async(SIdentity identity, System.Guid trx_uuid, object userState) {
            if ((this.onBeginCancel2Delegate == null)) {
                this.onBeginCancel2Delegate = new BeginOperationDelegate(this.OnBeginCancel2);
            }
            if ((this.onEndCancel2Delegate == null)) {
                this.onEndCancel2Delegate = new EndOperationDelegate(this.OnEndCancel2);
            }
            if ((this.onCancel2CompletedDelegate == null)) {
                this.onCancel2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCancel2Completed);
            }
            base.InvokeAsync(this.onBeginCancel2Delegate, new object[] {
                        identity,
                        trx_uuid}, this.onEndCancel2Delegate, this.onCancel2CompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.IssueVoucherResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.IssueVoucher(QuaraNor.WsRefCoupons.IssueVoucherRequest request) {
            return base.Channel.IssueVoucher(request);
        }
        
        public SResponse IssueVoucher(SIdentity identity, Nullable<int> pattern_id, Nullable<int> coupon_amount, Nullable<int> amount_multiplier, out string rrn, out SVoucherDetails voucher_details) {
            QuaraNor.WsRefCoupons.IssueVoucherRequest inValue = new QuaraNor.WsRefCoupons.IssueVoucherRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.IssueVoucherRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.pattern_id = pattern_id;
            inValue.Body.coupon_amount = coupon_amount;
            inValue.Body.amount_multiplier = amount_multiplier;
            QuaraNor.WsRefCoupons.IssueVoucherResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).IssueVoucher(inValue);
            rrn = retVal.Body.rrn;
            voucher_details = retVal.Body.voucher_details;
            return retVal.Body.IssueVoucherResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginIssueVoucher(QuaraNor.WsRefCoupons.IssueVoucherRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIssueVoucher(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIssueVoucher(SIdentity identity, Nullable<int> pattern_id, Nullable<int> coupon_amount, Nullable<int> amount_multiplier, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.IssueVoucherRequest inValue = new QuaraNor.WsRefCoupons.IssueVoucherRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.IssueVoucherRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.pattern_id = pattern_id;
            inValue.Body.coupon_amount = coupon_amount;
            inValue.Body.amount_multiplier = amount_multiplier;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginIssueVoucher(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.IssueVoucherResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.EndIssueVoucher(System.IAsyncResult result) {
            return base.Channel.EndIssueVoucher(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndIssueVoucher(System.IAsyncResult result, out string rrn, out SVoucherDetails voucher_details) {
            QuaraNor.WsRefCoupons.IssueVoucherResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndIssueVoucher(result);
            rrn = retVal.Body.rrn;
            voucher_details = retVal.Body.voucher_details;
            return retVal.Body.IssueVoucherResult;
        }
        
        private System.IAsyncResult OnBeginIssueVoucher(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            Nullable<int> pattern_id = ((Nullable<int>)(inValues[1]));
            Nullable<int> coupon_amount = ((Nullable<int>)(inValues[2]));
            Nullable<int> amount_multiplier = ((Nullable<int>)(inValues[3]));
            return this.BeginIssueVoucher(identity, pattern_id, coupon_amount, amount_multiplier, callback, asyncState);
        }
        
        private object[] OnEndIssueVoucher(System.IAsyncResult result) {
            string rrn = this.GetDefaultValueForInitialization<string>();
            SVoucherDetails voucher_details = this.GetDefaultValueForInitialization<SVoucherDetails>();
            SResponse retVal = this.EndIssueVoucher(result, out rrn, out voucher_details);
            return new object[] {
                    rrn,
                    voucher_details,
                    retVal};
        }
        
        private void OnIssueVoucherCompleted(object state) {
            if ((this.IssueVoucherCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IssueVoucherCompleted(this, new IssueVoucherCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IssueVoucherAsync(SIdentity identity, Nullable<int> pattern_id, Nullable<int> coupon_amount, Nullable<int> amount_multiplier) {
            this.IssueVoucherAsync(identity, pattern_id, coupon_amount, amount_multiplier, null);
        }
        
        public void IssueVoucherAsync(SIdentity identity, Nullable<int> pattern_id, Nullable<int> coupon_amount, Nullable<int> amount_multiplier, object userState) {
            if ((this.onBeginIssueVoucherDelegate == null)) {
                this.onBeginIssueVoucherDelegate = new BeginOperationDelegate(this.OnBeginIssueVoucher);
            }
            if ((this.onEndIssueVoucherDelegate == null)) {
                this.onEndIssueVoucherDelegate = new EndOperationDelegate(this.OnEndIssueVoucher);
            }
            if ((this.onIssueVoucherCompletedDelegate == null)) {
                this.onIssueVoucherCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIssueVoucherCompleted);
            }
            base.InvokeAsync(this.onBeginIssueVoucherDelegate, new object[] {
                        identity,
                        pattern_id,
                        coupon_amount,
                        amount_multiplier}, this.onEndIssueVoucherDelegate, this.onIssueVoucherCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.UseVoucherResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.UseVoucher(QuaraNor.WsRefCoupons.UseVoucherRequest request) {
            return base.Channel.UseVoucher(request);
        }
        
        public SResponse UseVoucher(SIdentity identity, string barcode, out string rrn, out SVoucherDetails voucher_details) {
            QuaraNor.WsRefCoupons.UseVoucherRequest inValue = new QuaraNor.WsRefCoupons.UseVoucherRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.UseVoucherRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.barcode = barcode;
            QuaraNor.WsRefCoupons.UseVoucherResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).UseVoucher(inValue);
            rrn = retVal.Body.rrn;
            voucher_details = retVal.Body.voucher_details;
            return retVal.Body.UseVoucherResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginUseVoucher(QuaraNor.WsRefCoupons.UseVoucherRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUseVoucher(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginUseVoucher(SIdentity identity, string barcode, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.UseVoucherRequest inValue = new QuaraNor.WsRefCoupons.UseVoucherRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.UseVoucherRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.barcode = barcode;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginUseVoucher(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.UseVoucherResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.EndUseVoucher(System.IAsyncResult result) {
            return base.Channel.EndUseVoucher(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndUseVoucher(System.IAsyncResult result, out string rrn, out SVoucherDetails voucher_details) {
            QuaraNor.WsRefCoupons.UseVoucherResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndUseVoucher(result);
            rrn = retVal.Body.rrn;
            voucher_details = retVal.Body.voucher_details;
            return retVal.Body.UseVoucherResult;
        }
        
        private System.IAsyncResult OnBeginUseVoucher(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            string barcode = ((string)(inValues[1]));
            return this.BeginUseVoucher(identity, barcode, callback, asyncState);
        }
        
        private object[] OnEndUseVoucher(System.IAsyncResult result) {
            string rrn = this.GetDefaultValueForInitialization<string>();
            SVoucherDetails voucher_details = this.GetDefaultValueForInitialization<SVoucherDetails>();
            SResponse retVal = this.EndUseVoucher(result, out rrn, out voucher_details);
            return new object[] {
                    rrn,
                    voucher_details,
                    retVal};
        }
        
        private void OnUseVoucherCompleted(object state) {
            if ((this.UseVoucherCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UseVoucherCompleted(this, new UseVoucherCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UseVoucherAsync(SIdentity identity, string barcode) {
            this.UseVoucherAsync(identity, barcode, null);
        }
        
        public void UseVoucherAsync(SIdentity identity, string barcode, object userState) {
            if ((this.onBeginUseVoucherDelegate == null)) {
                this.onBeginUseVoucherDelegate = new BeginOperationDelegate(this.OnBeginUseVoucher);
            }
            if ((this.onEndUseVoucherDelegate == null)) {
                this.onEndUseVoucherDelegate = new EndOperationDelegate(this.OnEndUseVoucher);
            }
            if ((this.onUseVoucherCompletedDelegate == null)) {
                this.onUseVoucherCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUseVoucherCompleted);
            }
            base.InvokeAsync(this.onBeginUseVoucherDelegate, new object[] {
                        identity,
                        barcode}, this.onEndUseVoucherDelegate, this.onUseVoucherCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.CancelResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.Cancel(QuaraNor.WsRefCoupons.CancelRequest request) {
            return base.Channel.Cancel(request);
        }
        
        public SResponse Cancel(SIdentity identity, string rrn) {
            QuaraNor.WsRefCoupons.CancelRequest inValue = new QuaraNor.WsRefCoupons.CancelRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.CancelRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.rrn = rrn;
            QuaraNor.WsRefCoupons.CancelResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).Cancel(inValue);
            return retVal.Body.CancelResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefCoupons.CouponsServiceSoap.BeginCancel(QuaraNor.WsRefCoupons.CancelRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCancel(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCancel(SIdentity identity, string rrn, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefCoupons.CancelRequest inValue = new QuaraNor.WsRefCoupons.CancelRequest();
            inValue.Body = new QuaraNor.WsRefCoupons.CancelRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.rrn = rrn;
            return ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).BeginCancel(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefCoupons.CancelResponse QuaraNor.WsRefCoupons.CouponsServiceSoap.EndCancel(System.IAsyncResult result) {
            return base.Channel.EndCancel(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndCancel(System.IAsyncResult result) {
            QuaraNor.WsRefCoupons.CancelResponse retVal = ((QuaraNor.WsRefCoupons.CouponsServiceSoap)(this)).EndCancel(result);
            return retVal.Body.CancelResult;
        }
        
        private System.IAsyncResult OnBeginCancel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            string rrn = ((string)(inValues[1]));
            return this.BeginCancel(identity, rrn, callback, asyncState);
        }
        
        private object[] OnEndCancel(System.IAsyncResult result) {
            SResponse retVal = this.EndCancel(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCancelCompleted(object state) {
            if ((this.CancelCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CancelCompleted(this, new CancelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CancelAsync(SIdentity identity, string rrn) {
            this.CancelAsync(identity, rrn, null);
        }
        
        public void CancelAsync(SIdentity identity, string rrn, object userState) {
            if ((this.onBeginCancelDelegate == null)) {
                this.onBeginCancelDelegate = new BeginOperationDelegate(this.OnBeginCancel);
            }
            if ((this.onEndCancelDelegate == null)) {
                this.onEndCancelDelegate = new EndOperationDelegate(this.OnEndCancel);
            }
            if ((this.onCancelCompletedDelegate == null)) {
                this.onCancelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCancelCompleted);
            }
            base.InvokeAsync(this.onBeginCancelDelegate, new object[] {
                        identity,
                        rrn}, this.onEndCancelDelegate, this.onCancelCompletedDelegate, userState);
        }
    }
}
