using System;
using System.ServiceModel;

namespace QuaraNor.WsRefLoyalty {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://paybridge-services.example/", ConfigurationName="WsRefLoyalty.LoyaltyWSSoap")]
    internal interface LoyaltyWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/ConnectionTest", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.ConnectionTestResponse ConnectionTest(QuaraNor.WsRefLoyalty.ConnectionTestRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/ConnectionTest", ReplyAction="*")]
        System.IAsyncResult BeginConnectionTest(QuaraNor.WsRefLoyalty.ConnectionTestRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.ConnectionTestResponse EndConnectionTest(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/AddPoints", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.AddPointsResponse AddPoints(QuaraNor.WsRefLoyalty.AddPointsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/AddPoints", ReplyAction="*")]
        System.IAsyncResult BeginAddPoints(QuaraNor.WsRefLoyalty.AddPointsRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.AddPointsResponse EndAddPoints(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/CorrectPoints", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.CorrectPointsResponse CorrectPoints(QuaraNor.WsRefLoyalty.CorrectPointsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/CorrectPoints", ReplyAction="*")]
        System.IAsyncResult BeginCorrectPoints(QuaraNor.WsRefLoyalty.CorrectPointsRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.CorrectPointsResponse EndCorrectPoints(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/GetCardDetails", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.GetCardDetailsResponse GetCardDetails(QuaraNor.WsRefLoyalty.GetCardDetailsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/GetCardDetails", ReplyAction="*")]
        System.IAsyncResult BeginGetCardDetails(QuaraNor.WsRefLoyalty.GetCardDetailsRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.GetCardDetailsResponse EndGetCardDetails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/AwardRedemption", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.AwardRedemptionResponse AwardRedemption(QuaraNor.WsRefLoyalty.AwardRedemptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/AwardRedemption", ReplyAction="*")]
        System.IAsyncResult BeginAwardRedemption(QuaraNor.WsRefLoyalty.AwardRedemptionRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.AwardRedemptionResponse EndAwardRedemption(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/Cancel", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.CancelResponse Cancel(QuaraNor.WsRefLoyalty.CancelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/Cancel", ReplyAction="*")]
        System.IAsyncResult BeginCancel(QuaraNor.WsRefLoyalty.CancelRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.CancelResponse EndCancel(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/GetAwardList", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.GetAwardListResponse GetAwardList(QuaraNor.WsRefLoyalty.GetAwardListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/GetAwardList", ReplyAction="*")]
        System.IAsyncResult BeginGetAwardList(QuaraNor.WsRefLoyalty.GetAwardListRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.GetAwardListResponse EndGetAwardList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/GetReportList", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.GetReportListResponse GetReportList(QuaraNor.WsRefLoyalty.GetReportListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/GetReportList", ReplyAction="*")]
        System.IAsyncResult BeginGetReportList(QuaraNor.WsRefLoyalty.GetReportListRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.GetReportListResponse EndGetReportList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://paybridge-services.example/GetReport", ReplyAction="*")]
        QuaraNor.WsRefLoyalty.GetReportResponse GetReport(QuaraNor.WsRefLoyalty.GetReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://paybridge-services.example/GetReport", ReplyAction="*")]
        System.IAsyncResult BeginGetReport(QuaraNor.WsRefLoyalty.GetReportRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefLoyalty.GetReportResponse EndGetReport(System.IAsyncResult result);
    }
}
