#pragma warning disable 1591

namespace QuaraNor.WsRefLoyalty {
    using System;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class LoyaltyWSSoapClient : System.ServiceModel.ClientBase<LoyaltyWSSoap>, LoyaltyWSSoap {
        
        private BeginOperationDelegate onBeginConnectionTestDelegate;
        
        private EndOperationDelegate onEndConnectionTestDelegate;
        
        private System.Threading.SendOrPostCallback onConnectionTestCompletedDelegate;
        
        private BeginOperationDelegate onBeginAddPointsDelegate;
        
        private EndOperationDelegate onEndAddPointsDelegate;
        
        private System.Threading.SendOrPostCallback onAddPointsCompletedDelegate;
        
        private BeginOperationDelegate onBeginCorrectPointsDelegate;
        
        private EndOperationDelegate onEndCorrectPointsDelegate;
        
        private System.Threading.SendOrPostCallback onCorrectPointsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetCardDetailsDelegate;
        
        private EndOperationDelegate onEndGetCardDetailsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCardDetailsCompletedDelegate;
        
        private BeginOperationDelegate onBeginAwardRedemptionDelegate;
        
        private EndOperationDelegate onEndAwardRedemptionDelegate;
        
        private System.Threading.SendOrPostCallback onAwardRedemptionCompletedDelegate;
        
        private BeginOperationDelegate onBeginCancelDelegate;
        
        private EndOperationDelegate onEndCancelDelegate;
        
        private System.Threading.SendOrPostCallback onCancelCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAwardListDelegate;
        
        private EndOperationDelegate onEndGetAwardListDelegate;
        
        private System.Threading.SendOrPostCallback onGetAwardListCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetReportListDelegate;
        
        private EndOperationDelegate onEndGetReportListDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportListCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetReportDelegate;
        
        private EndOperationDelegate onEndGetReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportCompletedDelegate;
        
        public LoyaltyWSSoapClient() {
        }
        
        public LoyaltyWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LoyaltyWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LoyaltyWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LoyaltyWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<ConnectionTestCompletedEventArgs> ConnectionTestCompleted;
        
        public event System.EventHandler<AddPointsCompletedEventArgs> AddPointsCompleted;
        
        public event System.EventHandler<CorrectPointsCompletedEventArgs> CorrectPointsCompleted;
        
        public event System.EventHandler<GetCardDetailsCompletedEventArgs> GetCardDetailsCompleted;
        
        public event System.EventHandler<AwardRedemptionCompletedEventArgs> AwardRedemptionCompleted;
        
        public event System.EventHandler<CancelCompletedEventArgs> CancelCompleted;
        
        public event System.EventHandler<GetAwardListCompletedEventArgs> GetAwardListCompleted;
        
        public event System.EventHandler<GetReportListCompletedEventArgs> GetReportListCompleted;
        
        public event System.EventHandler<GetReportCompletedEventArgs> GetReportCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConnectionTestResponse LoyaltyWSSoap.ConnectionTest(ConnectionTestRequest request) {
            return base.Channel.ConnectionTest(request);
        }
        
        public SResponse ConnectionTest(SIdentity identity, System.Guid trx_uuid, out STrxDetails trx_details) {
            ConnectionTestRequest inValue = new ConnectionTestRequest();
            inValue.Body = new ConnectionTestRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            ConnectionTestResponse retVal = ((LoyaltyWSSoap)(this)).ConnectionTest(inValue);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.ConnectionTestResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginConnectionTest(ConnectionTestRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginConnectionTest(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginConnectionTest(SIdentity identity, System.Guid trx_uuid, System.AsyncCallback callback, object asyncState) {
            ConnectionTestRequest inValue = new ConnectionTestRequest();
            inValue.Body = new ConnectionTestRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            return ((LoyaltyWSSoap)(this)).BeginConnectionTest(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConnectionTestResponse LoyaltyWSSoap.EndConnectionTest(System.IAsyncResult result) {
            return base.Channel.EndConnectionTest(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndConnectionTest(System.IAsyncResult result, out STrxDetails trx_details) {
            ConnectionTestResponse retVal = ((LoyaltyWSSoap)(this)).EndConnectionTest(result);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.ConnectionTestResult;
        }
        
        private System.IAsyncResult OnBeginConnectionTest(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            return this.BeginConnectionTest(identity, trx_uuid, callback, asyncState);
        }
        
        private object[] OnEndConnectionTest(System.IAsyncResult result) {
            STrxDetails trx_details = this.GetDefaultValueForInitialization<STrxDetails>();
            SResponse retVal = this.EndConnectionTest(result, out trx_details);
            return new object[] {
                    trx_details,
                    retVal};
        }
        
        private void OnConnectionTestCompleted(object state) {
            if ((this.ConnectionTestCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ConnectionTestCompleted(this, new ConnectionTestCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ConnectionTestAsync(SIdentity identity, System.Guid trx_uuid) {
            this.ConnectionTestAsync(identity, trx_uuid, null);
        }
        
        public void ConnectionTestAsync(SIdentity identity, System.Guid trx_uuid, object userState) {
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
                        identity,
                        trx_uuid}, this.onEndConnectionTestDelegate, this.onConnectionTestCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddPointsResponse LoyaltyWSSoap.AddPoints(AddPointsRequest request) {
            return base.Channel.AddPoints(request);
        }
        
        public SResponse AddPoints(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, System.Nullable<int> manual_points, out STrxDetails trx_details) {
            AddPointsRequest inValue = new AddPointsRequest();
            inValue.Body = new AddPointsRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pan = pan;
            inValue.Body.amount = amount;
            inValue.Body.receipt = receipt;
            inValue.Body.manual_points = manual_points;
            AddPointsResponse retVal = ((LoyaltyWSSoap)(this)).AddPoints(inValue);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.AddPointsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginAddPoints(AddPointsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddPoints(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAddPoints(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, System.Nullable<int> manual_points, System.AsyncCallback callback, object asyncState) {
            AddPointsRequest inValue = new AddPointsRequest();
            inValue.Body = new AddPointsRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pan = pan;
            inValue.Body.amount = amount;
            inValue.Body.receipt = receipt;
            inValue.Body.manual_points = manual_points;
            return ((LoyaltyWSSoap)(this)).BeginAddPoints(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddPointsResponse LoyaltyWSSoap.EndAddPoints(System.IAsyncResult result) {
            return base.Channel.EndAddPoints(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndAddPoints(System.IAsyncResult result, out STrxDetails trx_details) {
            AddPointsResponse retVal = ((LoyaltyWSSoap)(this)).EndAddPoints(result);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.AddPointsResult;
        }
        
        private System.IAsyncResult OnBeginAddPoints(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            string pan = ((string)(inValues[2]));
            int amount = ((int)(inValues[3]));
            string receipt = ((string)(inValues[4]));
            System.Nullable<int> manual_points = ((System.Nullable<int>)(inValues[5]));
            return this.BeginAddPoints(identity, trx_uuid, pan, amount, receipt, manual_points, callback, asyncState);
        }
        
        private object[] OnEndAddPoints(System.IAsyncResult result) {
            STrxDetails trx_details = this.GetDefaultValueForInitialization<STrxDetails>();
            SResponse retVal = this.EndAddPoints(result, out trx_details);
            return new object[] {
                    trx_details,
                    retVal};
        }
        
        private void OnAddPointsCompleted(object state) {
            if ((this.AddPointsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddPointsCompleted(this, new AddPointsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddPointsAsync(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, System.Nullable<int> manual_points) {
            this.AddPointsAsync(identity, trx_uuid, pan, amount, receipt, manual_points, null);
        }
        
        public void AddPointsAsync(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, System.Nullable<int> manual_points, object userState) {
            if ((this.onBeginAddPointsDelegate == null)) {
                this.onBeginAddPointsDelegate = new BeginOperationDelegate(this.OnBeginAddPoints);
            }
            if ((this.onEndAddPointsDelegate == null)) {
                this.onEndAddPointsDelegate = new EndOperationDelegate(this.OnEndAddPoints);
            }
            if ((this.onAddPointsCompletedDelegate == null)) {
                this.onAddPointsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddPointsCompleted);
            }
            base.InvokeAsync(this.onBeginAddPointsDelegate, new object[] {
                        identity,
                        trx_uuid,
                        pan,
                        amount,
                        receipt,
                        manual_points}, this.onEndAddPointsDelegate, this.onAddPointsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CorrectPointsResponse LoyaltyWSSoap.CorrectPoints(CorrectPointsRequest request) {
            return base.Channel.CorrectPoints(request);
        }
        
        public SResponse CorrectPoints(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, int points_redeemed, out STrxDetails trx_details) {
            CorrectPointsRequest inValue = new CorrectPointsRequest();
            inValue.Body = new CorrectPointsRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pan = pan;
            inValue.Body.amount = amount;
            inValue.Body.receipt = receipt;
            inValue.Body.points_redeemed = points_redeemed;
            CorrectPointsResponse retVal = ((LoyaltyWSSoap)(this)).CorrectPoints(inValue);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.CorrectPointsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginCorrectPoints(CorrectPointsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCorrectPoints(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCorrectPoints(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, int points_redeemed, System.AsyncCallback callback, object asyncState) {
            CorrectPointsRequest inValue = new CorrectPointsRequest();
            inValue.Body = new CorrectPointsRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pan = pan;
            inValue.Body.amount = amount;
            inValue.Body.receipt = receipt;
            inValue.Body.points_redeemed = points_redeemed;
            return ((LoyaltyWSSoap)(this)).BeginCorrectPoints(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CorrectPointsResponse LoyaltyWSSoap.EndCorrectPoints(System.IAsyncResult result) {
            return base.Channel.EndCorrectPoints(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndCorrectPoints(System.IAsyncResult result, out STrxDetails trx_details) {
            CorrectPointsResponse retVal = ((LoyaltyWSSoap)(this)).EndCorrectPoints(result);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.CorrectPointsResult;
        }
        
        private System.IAsyncResult OnBeginCorrectPoints(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            string pan = ((string)(inValues[2]));
            int amount = ((int)(inValues[3]));
            string receipt = ((string)(inValues[4]));
            int points_redeemed = ((int)(inValues[5]));
            return this.BeginCorrectPoints(identity, trx_uuid, pan, amount, receipt, points_redeemed, callback, asyncState);
        }
        
        private object[] OnEndCorrectPoints(System.IAsyncResult result) {
            STrxDetails trx_details = this.GetDefaultValueForInitialization<STrxDetails>();
            SResponse retVal = this.EndCorrectPoints(result, out trx_details);
            return new object[] {
                    trx_details,
                    retVal};
        }
        
        private void OnCorrectPointsCompleted(object state) {
            if ((this.CorrectPointsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CorrectPointsCompleted(this, new CorrectPointsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CorrectPointsAsync(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, int points_redeemed) {
            this.CorrectPointsAsync(identity, trx_uuid, pan, amount, receipt, points_redeemed, null);
        }
        
        public void CorrectPointsAsync(SIdentity identity, System.Guid trx_uuid, string pan, int amount, string receipt, int points_redeemed, object userState) {
            if ((this.onBeginCorrectPointsDelegate == null)) {
                this.onBeginCorrectPointsDelegate = new BeginOperationDelegate(this.OnBeginCorrectPoints);
            }
            if ((this.onEndCorrectPointsDelegate == null)) {
                this.onEndCorrectPointsDelegate = new EndOperationDelegate(this.OnEndCorrectPoints);
            }
            if ((this.onCorrectPointsCompletedDelegate == null)) {
                this.onCorrectPointsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCorrectPointsCompleted);
            }
            base.InvokeAsync(this.onBeginCorrectPointsDelegate, new object[] {
                        identity,
                        trx_uuid,
                        pan,
                        amount,
                        receipt,
                        points_redeemed}, this.onEndCorrectPointsDelegate, this.onCorrectPointsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCardDetailsResponse LoyaltyWSSoap.GetCardDetails(GetCardDetailsRequest request) {
            return base.Channel.GetCardDetails(request);
        }
        
        public SResponse GetCardDetails(SIdentity identity, System.Guid trx_uuid, string pan, out STrxDetails trx_details) {
            GetCardDetailsRequest inValue = new GetCardDetailsRequest();
            inValue.Body = new GetCardDetailsRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pan = pan;
            GetCardDetailsResponse retVal = ((LoyaltyWSSoap)(this)).GetCardDetails(inValue);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.GetCardDetailsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginGetCardDetails(GetCardDetailsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCardDetails(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetCardDetails(SIdentity identity, System.Guid trx_uuid, string pan, System.AsyncCallback callback, object asyncState) {
            GetCardDetailsRequest inValue = new GetCardDetailsRequest();
            inValue.Body = new GetCardDetailsRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pan = pan;
            return ((LoyaltyWSSoap)(this)).BeginGetCardDetails(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCardDetailsResponse LoyaltyWSSoap.EndGetCardDetails(System.IAsyncResult result) {
            return base.Channel.EndGetCardDetails(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndGetCardDetails(System.IAsyncResult result, out STrxDetails trx_details) {
            GetCardDetailsResponse retVal = ((LoyaltyWSSoap)(this)).EndGetCardDetails(result);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.GetCardDetailsResult;
        }
        
        private System.IAsyncResult OnBeginGetCardDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            string pan = ((string)(inValues[2]));
            return this.BeginGetCardDetails(identity, trx_uuid, pan, callback, asyncState);
        }
        
        private object[] OnEndGetCardDetails(System.IAsyncResult result) {
            STrxDetails trx_details = this.GetDefaultValueForInitialization<STrxDetails>();
            SResponse retVal = this.EndGetCardDetails(result, out trx_details);
            return new object[] {
                    trx_details,
                    retVal};
        }
        
        private void OnGetCardDetailsCompleted(object state) {
            if ((this.GetCardDetailsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetCardDetailsCompleted(this, new GetCardDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCardDetailsAsync(SIdentity identity, System.Guid trx_uuid, string pan) {
            this.GetCardDetailsAsync(identity, trx_uuid, pan, null);
        }
        
        public void GetCardDetailsAsync(SIdentity identity, System.Guid trx_uuid, string pan, object userState) {
            if ((this.onBeginGetCardDetailsDelegate == null)) {
                this.onBeginGetCardDetailsDelegate = new BeginOperationDelegate(this.OnBeginGetCardDetails);
            }
            if ((this.onEndGetCardDetailsDelegate == null)) {
                this.onEndGetCardDetailsDelegate = new EndOperationDelegate(this.OnEndGetCardDetails);
            }
            if ((this.onGetCardDetailsCompletedDelegate == null)) {
                this.onGetCardDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCardDetailsCompleted);
            }
            base.InvokeAsync(this.onBeginGetCardDetailsDelegate, new object[] {
                        identity,
                        trx_uuid,
                        pan}, this.onEndGetCardDetailsDelegate, this.onGetCardDetailsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AwardRedemptionResponse LoyaltyWSSoap.AwardRedemption(AwardRedemptionRequest request) {
            return base.Channel.AwardRedemption(request);
        }
        
        public SResponse AwardRedemption(SIdentity identity, System.Guid trx_uuid, string pan, string award_symbol, System.Nullable<int> award_quantity, System.Nullable<int> award_points, string award_external_id, out STrxDetails trx_details) {
            AwardRedemptionRequest inValue = new AwardRedemptionRequest();
            inValue.Body = new AwardRedemptionRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pan = pan;
            inValue.Body.award_symbol = award_symbol;
            inValue.Body.award_quantity = award_quantity;
            inValue.Body.award_points = award_points;
            inValue.Body.award_external_id = award_external_id;
            AwardRedemptionResponse retVal = ((LoyaltyWSSoap)(this)).AwardRedemption(inValue);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.AwardRedemptionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginAwardRedemption(AwardRedemptionRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAwardRedemption(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginAwardRedemption(SIdentity identity, System.Guid trx_uuid, string pan, string award_symbol, System.Nullable<int> award_quantity, System.Nullable<int> award_points, string award_external_id, System.AsyncCallback callback, object asyncState) {
            AwardRedemptionRequest inValue = new AwardRedemptionRequest();
            inValue.Body = new AwardRedemptionRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            inValue.Body.pan = pan;
            inValue.Body.award_symbol = award_symbol;
            inValue.Body.award_quantity = award_quantity;
            inValue.Body.award_points = award_points;
            inValue.Body.award_external_id = award_external_id;
            return ((LoyaltyWSSoap)(this)).BeginAwardRedemption(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AwardRedemptionResponse LoyaltyWSSoap.EndAwardRedemption(System.IAsyncResult result) {
            return base.Channel.EndAwardRedemption(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndAwardRedemption(System.IAsyncResult result, out STrxDetails trx_details) {
            AwardRedemptionResponse retVal = ((LoyaltyWSSoap)(this)).EndAwardRedemption(result);
            trx_details = retVal.Body.trx_details;
            return retVal.Body.AwardRedemptionResult;
        }
        
        private System.IAsyncResult OnBeginAwardRedemption(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            string pan = ((string)(inValues[2]));
            string award_symbol = ((string)(inValues[3]));
            System.Nullable<int> award_quantity = ((System.Nullable<int>)(inValues[4]));
            System.Nullable<int> award_points = ((System.Nullable<int>)(inValues[5]));
            string award_external_id = ((string)(inValues[6]));
            return this.BeginAwardRedemption(identity, trx_uuid, pan, award_symbol, award_quantity, award_points, award_external_id, callback, asyncState);
        }
        
        private object[] OnEndAwardRedemption(System.IAsyncResult result) {
            STrxDetails trx_details = this.GetDefaultValueForInitialization<STrxDetails>();
            SResponse retVal = this.EndAwardRedemption(result, out trx_details);
            return new object[] {
                    trx_details,
                    retVal};
        }
        
        private void OnAwardRedemptionCompleted(object state) {
            if ((this.AwardRedemptionCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AwardRedemptionCompleted(this, new AwardRedemptionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AwardRedemptionAsync(SIdentity identity, System.Guid trx_uuid, string pan, string award_symbol, System.Nullable<int> award_quantity, System.Nullable<int> award_points, string award_external_id) {
            this.AwardRedemptionAsync(identity, trx_uuid, pan, award_symbol, award_quantity, award_points, award_external_id, null);
        }
        
        public void AwardRedemptionAsync(SIdentity identity, System.Guid trx_uuid, string pan, string award_symbol, System.Nullable<int> award_quantity, System.Nullable<int> award_points, string award_external_id, object userState) {
            if ((this.onBeginAwardRedemptionDelegate == null)) {
                this.onBeginAwardRedemptionDelegate = new BeginOperationDelegate(this.OnBeginAwardRedemption);
            }
            if ((this.onEndAwardRedemptionDelegate == null)) {
                this.onEndAwardRedemptionDelegate = new EndOperationDelegate(this.OnEndAwardRedemption);
            }
            if ((this.onAwardRedemptionCompletedDelegate == null)) {
                this.onAwardRedemptionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAwardRedemptionCompleted);
            }
            base.InvokeAsync(this.onBeginAwardRedemptionDelegate, new object[] {
                        identity,
                        trx_uuid,
                        pan,
                        award_symbol,
                        award_quantity,
                        award_points,
                        award_external_id}, this.onEndAwardRedemptionDelegate, this.onAwardRedemptionCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelResponse LoyaltyWSSoap.Cancel(CancelRequest request) {
            return base.Channel.Cancel(request);
        }
        
        public SResponse Cancel(SIdentity identity, System.Guid trx_uuid) {
            CancelRequest inValue = new CancelRequest();
            inValue.Body = new CancelRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            CancelResponse retVal = ((LoyaltyWSSoap)(this)).Cancel(inValue);
            return retVal.Body.CancelResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginCancel(CancelRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCancel(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginCancel(SIdentity identity, System.Guid trx_uuid, System.AsyncCallback callback, object asyncState) {
            CancelRequest inValue = new CancelRequest();
            inValue.Body = new CancelRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.trx_uuid = trx_uuid;
            return ((LoyaltyWSSoap)(this)).BeginCancel(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelResponse LoyaltyWSSoap.EndCancel(System.IAsyncResult result) {
            return base.Channel.EndCancel(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndCancel(System.IAsyncResult result) {
            CancelResponse retVal = ((LoyaltyWSSoap)(this)).EndCancel(result);
            return retVal.Body.CancelResult;
        }
        
        private System.IAsyncResult OnBeginCancel(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            System.Guid trx_uuid = ((System.Guid)(inValues[1]));
            return this.BeginCancel(identity, trx_uuid, callback, asyncState);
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
        
        public void CancelAsync(SIdentity identity, System.Guid trx_uuid) {
            this.CancelAsync(identity, trx_uuid, null);
        }
        
        public void CancelAsync(SIdentity identity, System.Guid trx_uuid, object userState) {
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
                        trx_uuid}, this.onEndCancelDelegate, this.onCancelCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAwardListResponse LoyaltyWSSoap.GetAwardList(GetAwardListRequest request) {
            return base.Channel.GetAwardList(request);
        }
        
        public SResponse GetAwardList(SIdentity identity, out SAwardList[] award_list) {
            GetAwardListRequest inValue = new GetAwardListRequest();
            inValue.Body = new GetAwardListRequestBody();
            inValue.Body.identity = identity;
            GetAwardListResponse retVal = ((LoyaltyWSSoap)(this)).GetAwardList(inValue);
            award_list = retVal.Body.award_list;
            return retVal.Body.GetAwardListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginGetAwardList(GetAwardListRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAwardList(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAwardList(SIdentity identity, System.AsyncCallback callback, object asyncState) {
            GetAwardListRequest inValue = new GetAwardListRequest();
            inValue.Body = new GetAwardListRequestBody();
            inValue.Body.identity = identity;
            return ((LoyaltyWSSoap)(this)).BeginGetAwardList(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAwardListResponse LoyaltyWSSoap.EndGetAwardList(System.IAsyncResult result) {
            return base.Channel.EndGetAwardList(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndGetAwardList(System.IAsyncResult result, out SAwardList[] award_list) {
            GetAwardListResponse retVal = ((LoyaltyWSSoap)(this)).EndGetAwardList(result);
            award_list = retVal.Body.award_list;
            return retVal.Body.GetAwardListResult;
        }
        
        private System.IAsyncResult OnBeginGetAwardList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            return this.BeginGetAwardList(identity, callback, asyncState);
        }
        
        private object[] OnEndGetAwardList(System.IAsyncResult result) {
            SAwardList[] award_list = this.GetDefaultValueForInitialization<SAwardList[]>();
            SResponse retVal = this.EndGetAwardList(result, out award_list);
            return new object[] {
                    award_list,
                    retVal};
        }
        
        private void OnGetAwardListCompleted(object state) {
            if ((this.GetAwardListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAwardListCompleted(this, new GetAwardListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAwardListAsync(SIdentity identity) {
            this.GetAwardListAsync(identity, null);
        }
        
        public void GetAwardListAsync(SIdentity identity, object userState) {
            if ((this.onBeginGetAwardListDelegate == null)) {
                this.onBeginGetAwardListDelegate = new BeginOperationDelegate(this.OnBeginGetAwardList);
            }
            if ((this.onEndGetAwardListDelegate == null)) {
                this.onEndGetAwardListDelegate = new EndOperationDelegate(this.OnEndGetAwardList);
            }
            if ((this.onGetAwardListCompletedDelegate == null)) {
                this.onGetAwardListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAwardListCompleted);
            }
            base.InvokeAsync(this.onBeginGetAwardListDelegate, new object[] {
                        identity}, this.onEndGetAwardListDelegate, this.onGetAwardListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReportListResponse LoyaltyWSSoap.GetReportList(GetReportListRequest request) {
            return base.Channel.GetReportList(request);
        }
        
        public SResponse GetReportList(SIdentity identity, out SReportList[] report_list) {
            GetReportListRequest inValue = new GetReportListRequest();
            inValue.Body = new GetReportListRequestBody();
            inValue.Body.identity = identity;
            GetReportListResponse retVal = ((LoyaltyWSSoap)(this)).GetReportList(inValue);
            report_list = retVal.Body.report_list;
            return retVal.Body.GetReportListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginGetReportList(GetReportListRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportList(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReportList(SIdentity identity, System.AsyncCallback callback, object asyncState) {
            GetReportListRequest inValue = new GetReportListRequest();
            inValue.Body = new GetReportListRequestBody();
            inValue.Body.identity = identity;
            return ((LoyaltyWSSoap)(this)).BeginGetReportList(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReportListResponse LoyaltyWSSoap.EndGetReportList(System.IAsyncResult result) {
            return base.Channel.EndGetReportList(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndGetReportList(System.IAsyncResult result, out SReportList[] report_list) {
            GetReportListResponse retVal = ((LoyaltyWSSoap)(this)).EndGetReportList(result);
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
        GetReportResponse LoyaltyWSSoap.GetReport(GetReportRequest request) {
            return base.Channel.GetReport(request);
        }
        
        public SResponse GetReport(SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to, out ArrayOfString report_lines) {
            GetReportRequest inValue = new GetReportRequest();
            inValue.Body = new GetReportRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.report_id = report_id;
            inValue.Body.date_from = date_from;
            inValue.Body.date_to = date_to;
            GetReportResponse retVal = ((LoyaltyWSSoap)(this)).GetReport(inValue);
            report_lines = retVal.Body.report_lines;
            return retVal.Body.GetReportResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult LoyaltyWSSoap.BeginGetReport(GetReportRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReport(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetReport(SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to, System.AsyncCallback callback, object asyncState) {
            GetReportRequest inValue = new GetReportRequest();
            inValue.Body = new GetReportRequestBody();
            inValue.Body.identity = identity;
            inValue.Body.report_id = report_id;
            inValue.Body.date_from = date_from;
            inValue.Body.date_to = date_to;
            return ((LoyaltyWSSoap)(this)).BeginGetReport(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReportResponse LoyaltyWSSoap.EndGetReport(System.IAsyncResult result) {
            return base.Channel.EndGetReport(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SResponse EndGetReport(System.IAsyncResult result, out ArrayOfString report_lines) {
            GetReportResponse retVal = ((LoyaltyWSSoap)(this)).EndGetReport(result);
            report_lines = retVal.Body.report_lines;
            return retVal.Body.GetReportResult;
        }
        
        private System.IAsyncResult OnBeginGetReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            SIdentity identity = ((SIdentity)(inValues[0]));
            int report_id = ((int)(inValues[1]));
            System.Nullable<System.DateTime> date_from = ((System.Nullable<System.DateTime>)(inValues[2]));
            System.Nullable<System.DateTime> date_to = ((System.Nullable<System.DateTime>)(inValues[3]));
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
        
        public void GetReportAsync(SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to) {
            this.GetReportAsync(identity, report_id, date_from, date_to, null);
        }
        
        public void GetReportAsync(SIdentity identity, int report_id, System.Nullable<System.DateTime> date_from, System.Nullable<System.DateTime> date_to, object userState) {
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
    }
}

#pragma warning restore 1591
