using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace QuaraNor.WsRefCoupons {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://paybridge-services.example/", ConfigurationName = "WsRefCoupons.CouponsServiceSoap")]
    internal interface CouponsServiceSoap {

        [OperationContractAttribute(Action = "http://paybridge-services.example/ConnectionTest", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.ConnectionTestResponse ConnectionTest(QuaraNor.WsRefCoupons.ConnectionTestRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/ConnectionTest", ReplyAction = "*")]
        System.IAsyncResult BeginConnectionTest(QuaraNor.WsRefCoupons.ConnectionTestRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.ConnectionTestResponse EndConnectionTest(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/IssueVoucher2", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.IssueVoucher2Response IssueVoucher2(QuaraNor.WsRefCoupons.IssueVoucher2Request request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/IssueVoucher2", ReplyAction = "*")]
        System.IAsyncResult BeginIssueVoucher2(QuaraNor.WsRefCoupons.IssueVoucher2Request request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.IssueVoucher2Response EndIssueVoucher2(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/UseVoucher2", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.UseVoucher2Response UseVoucher2(QuaraNor.WsRefCoupons.UseVoucher2Request request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/UseVoucher2", ReplyAction = "*")]
        System.IAsyncResult BeginUseVoucher2(QuaraNor.WsRefCoupons.UseVoucher2Request request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.UseVoucher2Response EndUseVoucher2(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/GetPromotionsList", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.GetPromotionsListResponse GetPromotionsList(QuaraNor.WsRefCoupons.GetPromotionsListRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/GetPromotionsList", ReplyAction = "*")]
        System.IAsyncResult BeginGetPromotionsList(QuaraNor.WsRefCoupons.GetPromotionsListRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.GetPromotionsListResponse EndGetPromotionsList(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/GetReportList", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.GetReportListResponse GetReportList(QuaraNor.WsRefCoupons.GetReportListRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/GetReportList", ReplyAction = "*")]
        System.IAsyncResult BeginGetReportList(QuaraNor.WsRefCoupons.GetReportListRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.GetReportListResponse EndGetReportList(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/GetReport", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.GetReportResponse GetReport(QuaraNor.WsRefCoupons.GetReportRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/GetReport", ReplyAction = "*")]
        System.IAsyncResult BeginGetReport(QuaraNor.WsRefCoupons.GetReportRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.GetReportResponse EndGetReport(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/Cancel2", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.Cancel2Response Cancel2(QuaraNor.WsRefCoupons.Cancel2Request request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/Cancel2", ReplyAction = "*")]
        System.IAsyncResult BeginCancel2(QuaraNor.WsRefCoupons.Cancel2Request request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.Cancel2Response EndCancel2(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/IssueVoucher", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.IssueVoucherResponse IssueVoucher(QuaraNor.WsRefCoupons.IssueVoucherRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/IssueVoucher", ReplyAction = "*")]
        System.IAsyncResult BeginIssueVoucher(QuaraNor.WsRefCoupons.IssueVoucherRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.IssueVoucherResponse EndIssueVoucher(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/UseVoucher", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.UseVoucherResponse UseVoucher(QuaraNor.WsRefCoupons.UseVoucherRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/UseVoucher", ReplyAction = "*")]
        System.IAsyncResult BeginUseVoucher(QuaraNor.WsRefCoupons.UseVoucherRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.UseVoucherResponse EndUseVoucher(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/Cancel", ReplyAction = "*")]
        QuaraNor.WsRefCoupons.CancelResponse Cancel(QuaraNor.WsRefCoupons.CancelRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/Cancel", ReplyAction = "*")]
        System.IAsyncResult BeginCancel(QuaraNor.WsRefCoupons.CancelRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefCoupons.CancelResponse EndCancel(System.IAsyncResult result);
    }
}
