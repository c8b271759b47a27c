namespace QuaraNor.WsRefEVoucher {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class eVoucherWSSoapClient : System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>, QuaraNor.WsRefEVoucher.eVoucherWSSoap {
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate onBeginConnectionTestDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate onEndConnectionTestDelegate;
        
        private System.Threading.SendOrPostCallback onConnectionTestCompletedDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate onBeginIssueVoucherDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate onEndIssueVoucherDelegate;
        
        private System.Threading.SendOrPostCallback onIssueVoucherCompletedDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate onBeginConfirmDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate onEndConfirmDelegate;
        
        private System.Threading.SendOrPostCallback onConfirmCompletedDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate onBeginCancelDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate onEndCancelDelegate;
        
        private System.Threading.SendOrPostCallback onCancelCompletedDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate onBeginGetPrepaidKeyDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate onEndGetPrepaidKeyDelegate;
        
        private System.Threading.SendOrPostCallback onGetPrepaidKeyCompletedDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate onBeginSetPrepaidKeyEnabledDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate onEndSetPrepaidKeyEnabledDelegate;
        
        private System.Threading.SendOrPostCallback onSetPrepaidKeyEnabledCompletedDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate onBeginGetReportListDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate onEndGetReportListDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate onBeginGetReportDelegate;
        
        private System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate onEndGetReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportCompletedDelegate;
        
        public eVoucherWSSoapClient() {
        }
        
        public eVoucherWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public eVoucherWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public eVoucherWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public eVoucherWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<ConnectionTestCompletedEventArgs> ConnectionTestCompleted;
        
        public event System.EventHandler<IssueVoucherCompletedEventArgs> IssueVoucherCompleted;
        
        public event System.EventHandler<ConfirmCompletedEventArgs> ConfirmCompleted;
        
        public event System.EventHandler<CancelCompletedEventArgs> CancelCompleted;
        
        public event System.EventHandler<GetPrepaidKeyCompletedEventArgs> GetPrepaidKeyCompleted;
        
        public event System.EventHandler<SetPrepaidKeyEnabledCompletedEventArgs> SetPrepaidKeyEnabledCompleted;
        
        public event System.EventHandler<GetReportListCompletedEventArgs> GetReportListCompleted;
        
        public event System.EventHandler<GetReportCompletedEventArgs> GetReportCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.ConnectionTestResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.ConnectionTest(QuaraNor.WsRefEVoucher.ConnectionTestRequest request) {
            return base.Channel.ConnectionTest(request);
        }
        
        public QuaraNor.WsRefEVoucher.SResponse ConnectionTest(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, out QuaraNor.WsRefEVoucher.STrxDetails trx_details) {
            QuaraNor.WsRefEVoucher.ConnectionTestRequest inValue = new QuaraNor.WsRefEVoucher.ConnectionTestRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.ConnectionTestRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            QuaraNor.WsRefEVoucher.ConnectionTestResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).ConnectionTest(inValue);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.ConnectionTestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefEVoucher.eVoucherWSSoap.BeginConnectionTest(QuaraNor.WsRefEVoucher.ConnectionTestRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginConnectionTest(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginConnectionTest(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.ConnectionTestRequest inValue = new QuaraNor.WsRefEVoucher.ConnectionTestRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.ConnectionTestRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            return ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).BeginConnectionTest(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.ConnectionTestResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.EndConnectionTest(System.IAsyncResult result) {
            return base.Channel.EndConnectionTest(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QuaraNor.WsRefEVoucher.SResponse EndConnectionTest(System.IAsyncResult result, out QuaraNor.WsRefEVoucher.STrxDetails trx_details) {
            QuaraNor.WsRefEVoucher.ConnectionTestResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).EndConnectionTest(result);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.ConnectionTestResult;
        }
        
        private System.IAsyncResult OnBeginConnectionTest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SIdentity identity = ((QuaraNor.WsRefEVoucher.SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            return this.BeginConnectionTest(identity, trx_uuid, callback, asyncState);
        }
        
        private object[] OnEndConnectionTest(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.STrxDetails trx_details = this.GetDefaultValueForInitialization<QuaraNor.WsRefEVoucher.STrxDetails>();
            QuaraNor.WsRefEVoucher.SResponse retVal = this.EndConnectionTest(result, out trx_details);
            return new object[] {
                    trx_details,
                    retVal};
        }
        
        private void OnConnectionTestCompleted(object state) {
            if ((this.ConnectionTestCompleted != null)) {
                System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ConnectionTestCompleted(this, new ConnectionTestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ConnectionTestAsync(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid) {
            this.ConnectionTestAsync(identity, trx_uuid, null);
        }
        
        public void ConnectionTestAsync(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, object userState) {
            if ((this.onBeginConnectionTestDelegate == null)) {
                this.onBeginConnectionTestDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate(this.OnBeginConnectionTest);
            }
            if ((this.onEndConnectionTestDelegate == null)) {
                this.onEndConnectionTestDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate(this.OnEndConnectionTest);
            }
            if ((this.onConnectionTestCompletedDelegate == null)) {
                this.onConnectionTestCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnConnectionTestCompleted);
            }
            base.InvokeAsync(this.onBeginConnectionTestDelegate, new object[] {
                        identity,
                        trx_uuid}, this.onEndConnectionTestDelegate, this.onConnectionTestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.IssueVoucherResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.IssueVoucher(QuaraNor.WsRefEVoucher.IssueVoucherRequest request) {
            return base.Channel.IssueVoucher(request);
        }
        
        public QuaraNor.WsRefEVoucher.SResponse IssueVoucher(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, string barcode, QuaraNor.WsRefEVoucher.EPaymentMethod payment_method) {
            QuaraNor.WsRefEVoucher.IssueVoucherRequest inValue = new QuaraNor.WsRefEVoucher.IssueVoucherRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.IssueVoucherRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.barcode = barcode;
            inValue.Body.payment_method = payment_method;
            QuaraNor.WsRefEVoucher.IssueVoucherResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).IssueVoucher(inValue);
            return retVal.Body.IssueVoucherResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefEVoucher.eVoucherWSSoap.BeginIssueVoucher(QuaraNor.WsRefEVoucher.IssueVoucherRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIssueVoucher(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginIssueVoucher(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, string barcode, QuaraNor.WsRefEVoucher.EPaymentMethod payment_method, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.IssueVoucherRequest inValue = new QuaraNor.WsRefEVoucher.IssueVoucherRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.IssueVoucherRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.barcode = barcode;
            inValue.Body.payment_method = payment_method;
            return ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).BeginIssueVoucher(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.IssueVoucherResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.EndIssueVoucher(System.IAsyncResult result) {
            return base.Channel.EndIssueVoucher(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QuaraNor.WsRefEVoucher.SResponse EndIssueVoucher(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.IssueVoucherResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).EndIssueVoucher(result);
            return retVal.Body.IssueVoucherResult;
        }
        
        private System.IAsyncResult OnBeginIssueVoucher(object[] inValues, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SIdentity identity = ((QuaraNor.WsRefEVoucher.SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            string barcode = ((string)(inValues[2]));
            QuaraNor.WsRefEVoucher.EPaymentMethod payment_method = ((QuaraNor.WsRefEVoucher.EPaymentMethod)(inValues[3]));
            return this.BeginIssueVoucher(identity, trx_uuid, barcode, payment_method, callback, asyncState);
        }
        
        private object[] OnEndIssueVoucher(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.SResponse retVal = this.EndIssueVoucher(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIssueVoucherCompleted(object state) {
            if ((this.IssueVoucherCompleted != null)) {
                System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.IssueVoucherCompleted(this, new IssueVoucherCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IssueVoucherAsync(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, string barcode, QuaraNor.WsRefEVoucher.EPaymentMethod payment_method) {
            this.IssueVoucherAsync(identity, trx_uuid, barcode, payment_method, null);
        }
        
        public void IssueVoucherAsync(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, string barcode, QuaraNor.WsRefEVoucher.EPaymentMethod payment_method, object userState) {
            if ((this.onBeginIssueVoucherDelegate == null)) {
                this.onBeginIssueVoucherDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate(this.OnBeginIssueVoucher);
            }
            if ((this.onEndIssueVoucherDelegate == null)) {
                this.onEndIssueVoucherDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate(this.OnEndIssueVoucher);
            }
            if ((this.onIssueVoucherCompletedDelegate == null)) {
                this.onIssueVoucherCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIssueVoucherCompleted);
            }
            base.InvokeAsync(this.onBeginIssueVoucherDelegate, new object[] {
                        identity,
                        trx_uuid,
                        barcode,
                        payment_method}, this.onEndIssueVoucherDelegate, this.onIssueVoucherCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.ConfirmResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.Confirm(QuaraNor.WsRefEVoucher.ConfirmRequest request) {
            return base.Channel.Confirm(request);
        }
        
        public QuaraNor.WsRefEVoucher.SResponse Confirm(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, out QuaraNor.WsRefEVoucher.STrxDetails[] trx_details) {
            QuaraNor.WsRefEVoucher.ConfirmRequest inValue = new QuaraNor.WsRefEVoucher.ConfirmRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.ConfirmRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            QuaraNor.WsRefEVoucher.ConfirmResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).Confirm(inValue);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.ConfirmResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefEVoucher.eVoucherWSSoap.BeginConfirm(QuaraNor.WsRefEVoucher.ConfirmRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginConfirm(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginConfirm(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.ConfirmRequest inValue = new QuaraNor.WsRefEVoucher.ConfirmRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.ConfirmRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            return ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).BeginConfirm(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.ConfirmResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.EndConfirm(System.IAsyncResult result) {
            return base.Channel.EndConfirm(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QuaraNor.WsRefEVoucher.SResponse EndConfirm(System.IAsyncResult result, out QuaraNor.WsRefEVoucher.STrxDetails[] trx_details) {
            QuaraNor.WsRefEVoucher.ConfirmResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).EndConfirm(result);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.ConfirmResult;
        }
        
        private System.IAsyncResult OnBeginConfirm(object[] inValues, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SIdentity identity = ((QuaraNor.WsRefEVoucher.SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            return this.BeginConfirm(identity, trx_uuid, callback, asyncState);
        }
        
        private object[] OnEndConfirm(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.STrxDetails[] trx_details = this.GetDefaultValueForInitialization<QuaraNor.WsRefEVoucher.STrxDetails[]>();
            QuaraNor.WsRefEVoucher.SResponse retVal = this.EndConfirm(result, out trx_details);
            return new object[] {
                    trx_details,
                    retVal};
        }
        
        private void OnConfirmCompleted(object state) {
            if ((this.ConfirmCompleted != null)) {
                System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ConfirmCompleted(this, new ConfirmCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ConfirmAsync(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid) {
            this.ConfirmAsync(identity, trx_uuid, null);
        }
        
        public void ConfirmAsync(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, object userState) {
            if ((this.onBeginConfirmDelegate == null)) {
                this.onBeginConfirmDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate(this.OnBeginConfirm);
            }
            if ((this.onEndConfirmDelegate == null)) {
                this.onEndConfirmDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate(this.OnEndConfirm);
            }
            if ((this.onConfirmCompletedDelegate == null)) {
                this.onConfirmCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnConfirmCompleted);
            }
            base.InvokeAsync(this.onBeginConfirmDelegate, new object[] {
                        identity,
                        trx_uuid}, this.onEndConfirmDelegate, this.onConfirmCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.CancelResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.Cancel(QuaraNor.WsRefEVoucher.CancelRequest request) {
            return base.Channel.Cancel(request);
        }
        
        public QuaraNor.WsRefEVoucher.SResponse Cancel(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid) {
            QuaraNor.WsRefEVoucher.CancelRequest inValue = new QuaraNor.WsRefEVoucher.CancelRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.CancelRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            QuaraNor.WsRefEVoucher.CancelResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).Cancel(inValue);
            return retVal.Body.CancelResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefEVoucher.eVoucherWSSoap.BeginCancel(QuaraNor.WsRefEVoucher.CancelRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCancel(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCancel(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.CancelRequest inValue = new QuaraNor.WsRefEVoucher.CancelRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.CancelRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            return ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).BeginCancel(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.CancelResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.EndCancel(System.IAsyncResult result) {
            return base.Channel.EndCancel(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QuaraNor.WsRefEVoucher.SResponse EndCancel(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.CancelResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).EndCancel(result);
            return retVal.Body.CancelResult;
        }
        
        private System.IAsyncResult OnBeginCancel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SIdentity identity = ((QuaraNor.WsRefEVoucher.SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            return this.BeginCancel(identity, trx_uuid, callback, asyncState);
        }
        
        private object[] OnEndCancel(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.SResponse retVal = this.EndCancel(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCancelCompleted(object state) {
            if ((this.CancelCompleted != null)) {
                System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CancelCompleted(this, new CancelCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CancelAsync(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid) {
            this.CancelAsync(identity, trx_uuid, null);
        }
        
        public void CancelAsync(QuaraNor.WsRefEVoucher.SIdentity identity, System.Guid trx_uuid, object userState) {
            if ((this.onBeginCancelDelegate == null)) {
                this.onBeginCancelDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate(this.OnBeginCancel);
            }
            if ((this.onEndCancelDelegate == null)) {
                this.onEndCancelDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate(this.OnEndCancel);
            }
            if ((this.onCancelCompletedDelegate == null)) {
                this.onCancelCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCancelCompleted);
            }
            base.InvokeAsync(this.onBeginCancelDelegate, new object[] {
                        identity,
                        trx_uuid}, this.onEndCancelDelegate, this.onCancelCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.GetPrepaidKeyResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.GetPrepaidKey(QuaraNor.WsRefEVoucher.GetPrepaidKeyRequest request) {
            return base.Channel.GetPrepaidKey(request);
        }
        
        public QuaraNor.WsRefEVoucher.SResponse GetPrepaidKey(QuaraNor.WsRefEVoucher.SIdentity identity, out string pos_key) {
            QuaraNor.WsRefEVoucher.GetPrepaidKeyRequest inValue = new QuaraNor.WsRefEVoucher.GetPrepaidKeyRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.GetPrepaidKeyRequestBody();
            inValue.Body.identity = identity;
            QuaraNor.WsRefEVoucher.GetPrepaidKeyResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).GetPrepaidKey(inValue);
            pos_key = retVal.Body.pos_key;
            return retVal.Body.GetPrepaidKeyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefEVoucher.eVoucherWSSoap.BeginGetPrepaidKey(QuaraNor.WsRefEVoucher.GetPrepaidKeyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPrepaidKey(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetPrepaidKey(QuaraNor.WsRefEVoucher.SIdentity identity, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.GetPrepaidKeyRequest inValue = new QuaraNor.WsRefEVoucher.GetPrepaidKeyRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.GetPrepaidKeyRequestBody();
            inValue.Body.identity = identity;
            return ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).BeginGetPrepaidKey(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.GetPrepaidKeyResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.EndGetPrepaidKey(System.IAsyncResult result) {
            return base.Channel.EndGetPrepaidKey(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QuaraNor.WsRefEVoucher.SResponse EndGetPrepaidKey(System.IAsyncResult result, out string pos_key) {
            QuaraNor.WsRefEVoucher.GetPrepaidKeyResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).EndGetPrepaidKey(result);
            pos_key = retVal.Body.pos_key;
            return retVal.Body.GetPrepaidKeyResult;
        }
        
        private System.IAsyncResult OnBeginGetPrepaidKey(object[] inValues, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SIdentity identity = ((QuaraNor.WsRefEVoucher.SIdentity)(inValues[0]));
            return this.BeginGetPrepaidKey(identity, callback, asyncState);
        }
        
        private object[] OnEndGetPrepaidKey(System.IAsyncResult result) {
            string pos_key = this.GetDefaultValueForInitialization<string>();
            QuaraNor.WsRefEVoucher.SResponse retVal = this.EndGetPrepaidKey(result, out pos_key);
            return new object[] {
                    pos_key,
                    retVal};
        }
        
        private void OnGetPrepaidKeyCompleted(object state) {
            if ((this.GetPrepaidKeyCompleted != null)) {
                System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPrepaidKeyCompleted(this, new GetPrepaidKeyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPrepaidKeyAsync(QuaraNor.WsRefEVoucher.SIdentity identity) {
            this.GetPrepaidKeyAsync(identity, null);
        }
        
        public void GetPrepaidKeyAsync(QuaraNor.WsRefEVoucher.SIdentity identity, object userState) {
            if ((this.onBeginGetPrepaidKeyDelegate == null)) {
                this.onBeginGetPrepaidKeyDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate(this.OnBeginGetPrepaidKey);
            }
            if ((this.onEndGetPrepaidKeyDelegate == null)) {
                this.onEndGetPrepaidKeyDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate(this.OnEndGetPrepaidKey);
            }
            if ((this.onGetPrepaidKeyCompletedDelegate == null)) {
                this.onGetPrepaidKeyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPrepaidKeyCompleted);
            }
            base.InvokeAsync(this.onBeginGetPrepaidKeyDelegate, new object[] {
                        identity}, this.onEndGetPrepaidKeyDelegate, this.onGetPrepaidKeyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.SetPrepaidKeyEnabled(QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequest request) {
            return base.Channel.SetPrepaidKeyEnabled(request);
        }
        
        public QuaraNor.WsRefEVoucher.SResponse SetPrepaidKeyEnabled(QuaraNor.WsRefEVoucher.SIdentity identity) {
            QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequest inValue = new QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequestBody();
            inValue.Body.identity = identity;
            QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).SetPrepaidKeyEnabled(inValue);
            return retVal.Body.SetPrepaidKeyEnabledResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefEVoucher.eVoucherWSSoap.BeginSetPrepaidKeyEnabled(QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetPrepaidKeyEnabled(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginSetPrepaidKeyEnabled(QuaraNor.WsRefEVoucher.SIdentity identity, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequest inValue = new QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequestBody();
            inValue.Body.identity = identity;
            return ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).BeginSetPrepaidKeyEnabled(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.EndSetPrepaidKeyEnabled(System.IAsyncResult result) {
            return base.Channel.EndSetPrepaidKeyEnabled(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QuaraNor.WsRefEVoucher.SResponse EndSetPrepaidKeyEnabled(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).EndSetPrepaidKeyEnabled(result);
            return retVal.Body.SetPrepaidKeyEnabledResult;
        }
        
        private System.IAsyncResult OnBeginSetPrepaidKeyEnabled(object[] inValues, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SIdentity identity = ((QuaraNor.WsRefEVoucher.SIdentity)(inValues[0]));
            return this.BeginSetPrepaidKeyEnabled(identity, callback, asyncState);
        }
        
        private object[] OnEndSetPrepaidKeyEnabled(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.SResponse retVal = this.EndSetPrepaidKeyEnabled(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetPrepaidKeyEnabledCompleted(object state) {
            if ((this.SetPrepaidKeyEnabledCompleted != null)) {
                System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SetPrepaidKeyEnabledCompleted(this, new SetPrepaidKeyEnabledCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetPrepaidKeyEnabledAsync(QuaraNor.WsRefEVoucher.SIdentity identity) {
            this.SetPrepaidKeyEnabledAsync(identity, null);
        }
        
        public void SetPrepaidKeyEnabledAsync(QuaraNor.WsRefEVoucher.SIdentity identity, object userState) {
            if ((this.onBeginSetPrepaidKeyEnabledDelegate == null)) {
                this.onBeginSetPrepaidKeyEnabledDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate(this.OnBeginSetPrepaidKeyEnabled);
            }
            if ((this.onEndSetPrepaidKeyEnabledDelegate == null)) {
                this.onEndSetPrepaidKeyEnabledDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate(this.OnEndSetPrepaidKeyEnabled);
            }
            if ((this.onSetPrepaidKeyEnabledCompletedDelegate == null)) {
                this.onSetPrepaidKeyEnabledCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetPrepaidKeyEnabledCompleted);
            }
            base.InvokeAsync(this.onBeginSetPrepaidKeyEnabledDelegate, new object[] {
                        identity}, this.onEndSetPrepaidKeyEnabledDelegate, this.onSetPrepaidKeyEnabledCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.GetReportListResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.GetReportList(QuaraNor.WsRefEVoucher.GetReportListRequest request) {
            return base.Channel.GetReportList(request);
        }
        
        public QuaraNor.WsRefEVoucher.SResponse GetReportList(QuaraNor.WsRefEVoucher.SIdentity identity, out QuaraNor.WsRefEVoucher.SReportList[] report_list) {
            QuaraNor.WsRefEVoucher.GetReportListRequest inValue = new QuaraNor.WsRefEVoucher.GetReportListRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.GetReportListRequestBody();
            inValue.Body.identity = identity;
            QuaraNor.WsRefEVoucher.GetReportListResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).GetReportList(inValue);
            report_list = retVal.Body.report_list;
            return retVal.Body.GetReportListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefEVoucher.eVoucherWSSoap.BeginGetReportList(QuaraNor.WsRefEVoucher.GetReportListRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportList(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReportList(QuaraNor.WsRefEVoucher.SIdentity identity, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.GetReportListRequest inValue = new QuaraNor.WsRefEVoucher.GetReportListRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.GetReportListRequestBody();
            inValue.Body.identity = identity;
            return ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).BeginGetReportList(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.GetReportListResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.EndGetReportList(System.IAsyncResult result) {
            return base.Channel.EndGetReportList(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QuaraNor.WsRefEVoucher.SResponse EndGetReportList(System.IAsyncResult result, out QuaraNor.WsRefEVoucher.SReportList[] report_list) {
            QuaraNor.WsRefEVoucher.GetReportListResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).EndGetReportList(result);
            report_list = retVal.Body.report_list;
            return retVal.Body.GetReportListResult;
        }
        
        private System.IAsyncResult OnBeginGetReportList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SIdentity identity = ((QuaraNor.WsRefEVoucher.SIdentity)(inValues[0]));
            return this.BeginGetReportList(identity, callback, asyncState);
        }
        
        private object[] OnEndGetReportList(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.SReportList[] report_list = this.GetDefaultValueForInitialization<QuaraNor.WsRefEVoucher.SReportList[]>();
            QuaraNor.WsRefEVoucher.SResponse retVal = this.EndGetReportList(result, out report_list);
            return new object[] {
                    report_list,
                    retVal};
        }
        
        private void OnGetReportListCompleted(object state) {
            if ((this.GetReportListCompleted != null)) {
                System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportListCompleted(this, new GetReportListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportListAsync(QuaraNor.WsRefEVoucher.SIdentity identity) {
            this.GetReportListAsync(identity, null);
        }
        
        public void GetReportListAsync(QuaraNor.WsRefEVoucher.SIdentity identity, object userState) {
            if ((this.onBeginGetReportListDelegate == null)) {
                this.onBeginGetReportListDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate(this.OnBeginGetReportList);
            }
            if ((this.onEndGetReportListDelegate == null)) {
                this.onEndGetReportListDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate(this.OnEndGetReportList);
            }
            if ((this.onGetReportListCompletedDelegate == null)) {
                this.onGetReportListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportListCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportListDelegate, new object[] {
                        identity}, this.onEndGetReportListDelegate, this.onGetReportListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.GetReportResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.GetReport(QuaraNor.WsRefEVoucher.GetReportRequest request) {
            return base.Channel.GetReport(request);
        }
        
        public QuaraNor.WsRefEVoucher.SResponse GetReport(QuaraNor.WsRefEVoucher.SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to, out QuaraNor.WsRefEVoucher.ArrayOfString report_lines) {
            QuaraNor.WsRefEVoucher.GetReportRequest inValue = new QuaraNor.WsRefEVoucher.GetReportRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.GetReportRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.report_id = report_id;
            inValue.Body.date_from = date_from;
            inValue.Body.date_to = date_to;
            QuaraNor.WsRefEVoucher.GetReportResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).GetReport(inValue);
            report_lines = retVal.Body.report_lines;
            return retVal.Body.GetReportResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult QuaraNor.WsRefEVoucher.eVoucherWSSoap.BeginGetReport(QuaraNor.WsRefEVoucher.GetReportRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReport(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReport(QuaraNor.WsRefEVoucher.SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.GetReportRequest inValue = new QuaraNor.WsRefEVoucher.GetReportRequest();
            inValue.Body = new QuaraNor.WsRefEVoucher.GetReportRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.report_id = report_id;
            inValue.Body.date_from = date_from;
            inValue.Body.date_to = date_to;
            return ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).BeginGetReport(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        QuaraNor.WsRefEVoucher.GetReportResponse QuaraNor.WsRefEVoucher.eVoucherWSSoap.EndGetReport(System.IAsyncResult result) {
            return base.Channel.EndGetReport(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QuaraNor.WsRefEVoucher.SResponse EndGetReport(System.IAsyncResult result, out QuaraNor.WsRefEVoucher.ArrayOfString report_lines) {
            QuaraNor.WsRefEVoucher.GetReportResponse retVal = ((QuaraNor.WsRefEVoucher.eVoucherWSSoap)(this)).EndGetReport(result);
            report_lines = retVal.Body.report_lines;
            return retVal.Body.GetReportResult;
        }
        
        private System.IAsyncResult OnBeginGetReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            QuaraNor.WsRefEVoucher.SIdentity identity = ((QuaraNor.WsRefEVoucher.SIdentity)(inValues[0]));
            int report_id = ((int)(inValues[1]));
            System.Nullable<System.DateTime> date_from = ((System.Nullable<System.DateTime>)(inValues[2]));
            System.Nullable<System.DateTime> date_to = ((System.Nullable<System.DateTime>)(inValues[3]));
            return this.BeginGetReport(identity, report_id, date_from, date_to, callback, asyncState);
        }
        
        private object[] OnEndGetReport(System.IAsyncResult result) {
            QuaraNor.WsRefEVoucher.ArrayOfString report_lines = this.GetDefaultValueForInitialization<QuaraNor.WsRefEVoucher.ArrayOfString>();
            QuaraNor.WsRefEVoucher.SResponse retVal = this.EndGetReport(result, out report_lines);
            return new object[] {
                    report_lines,
                    retVal};
        }
        
        private void OnGetReportCompleted(object state) {
            if ((this.GetReportCompleted != null)) {
                System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportCompleted(this, new GetReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportAsync(QuaraNor.WsRefEVoucher.SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to) {
            this.GetReportAsync(identity, report_id, date_from, date_to, null);
        }
        
        public void GetReportAsync(QuaraNor.WsRefEVoucher.SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to, object userState) {
            if ((this.onBeginGetReportDelegate == null)) {
                this.onBeginGetReportDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.BeginOperationDelegate(this.OnBeginGetReport);
            }
            if ((this.onEndGetReportDelegate == null)) {
                this.onEndGetReportDelegate = new System.ServiceModel.ClientBase<QuaraNor.WsRefEVoucher.eVoucherWSSoap>.EndOperationDelegate(this.OnEndGetReport);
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
    }
}
