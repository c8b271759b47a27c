using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace QuaraNor.WsRefEVoucher {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://paybridge-services.example/", ConfigurationName = "WsRefEVoucher.eVoucherWSSoap")]
    internal interface eVoucherWSSoap {

        [OperationContractAttribute(Action = "http://paybridge-services.example/ConnectionTest", ReplyAction = "*")]
        QuaraNor.WsRefEVoucher.ConnectionTestResponse ConnectionTest(QuaraNor.WsRefEVoucher.ConnectionTestRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/ConnectionTest", ReplyAction = "*")]
        System.IAsyncResult BeginConnectionTest(QuaraNor.WsRefEVoucher.ConnectionTestRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefEVoucher.ConnectionTestResponse EndConnectionTest(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/IssueVoucher", ReplyAction = "*")]
        QuaraNor.WsRefEVoucher.IssueVoucherResponse IssueVoucher(QuaraNor.WsRefEVoucher.IssueVoucherRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/IssueVoucher", ReplyAction = "*")]
        System.IAsyncResult BeginIssueVoucher(QuaraNor.WsRefEVoucher.IssueVoucherRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefEVoucher.IssueVoucherResponse EndIssueVoucher(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/Confirm", ReplyAction = "*")]
        QuaraNor.WsRefEVoucher.ConfirmResponse Confirm(QuaraNor.WsRefEVoucher.ConfirmRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/Confirm", ReplyAction = "*")]
        System.IAsyncResult BeginConfirm(QuaraNor.WsRefEVoucher.ConfirmRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefEVoucher.ConfirmResponse EndConfirm(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/Cancel", ReplyAction = "*")]
        QuaraNor.WsRefEVoucher.CancelResponse Cancel(QuaraNor.WsRefEVoucher.CancelRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/Cancel", ReplyAction = "*")]
        System.IAsyncResult BeginCancel(QuaraNor.WsRefEVoucher.CancelRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefEVoucher.CancelResponse EndCancel(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/GetPrepaidKey", ReplyAction = "*")]
        QuaraNor.WsRefEVoucher.GetPrepaidKeyResponse GetPrepaidKey(QuaraNor.WsRefEVoucher.GetPrepaidKeyRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/GetPrepaidKey", ReplyAction = "*")]
        System.IAsyncResult BeginGetPrepaidKey(QuaraNor.WsRefEVoucher.GetPrepaidKeyRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefEVoucher.GetPrepaidKeyResponse EndGetPrepaidKey(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/SetPrepaidKeyEnabled", ReplyAction = "*")]
        QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledResponse SetPrepaidKeyEnabled(QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/SetPrepaidKeyEnabled", ReplyAction = "*")]
        System.IAsyncResult BeginSetPrepaidKeyEnabled(QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefEVoucher.SetPrepaidKeyEnabledResponse EndSetPrepaidKeyEnabled(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/GetReportList", ReplyAction = "*")]
        QuaraNor.WsRefEVoucher.GetReportListResponse GetReportList(QuaraNor.WsRefEVoucher.GetReportListRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/GetReportList", ReplyAction = "*")]
        System.IAsyncResult BeginGetReportList(QuaraNor.WsRefEVoucher.GetReportListRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefEVoucher.GetReportListResponse EndGetReportList(System.IAsyncResult result);

        [OperationContractAttribute(Action = "http://paybridge-services.example/GetReport", ReplyAction = "*")]
        QuaraNor.WsRefEVoucher.GetReportResponse GetReport(QuaraNor.WsRefEVoucher.GetReportRequest request);

        [OperationContractAttribute(AsyncPattern = true, Action = "http://paybridge-services.example/GetReport", ReplyAction = "*")]
        System.IAsyncResult BeginGetReport(QuaraNor.WsRefEVoucher.GetReportRequest request, System.AsyncCallback callback, object asyncState);
        
        QuaraNor.WsRefEVoucher.GetReportResponse EndGetReport(System.IAsyncResult result);
    }
}
