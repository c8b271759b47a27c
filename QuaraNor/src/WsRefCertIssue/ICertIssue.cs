using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace QuaraNor.WsRefCertIssue
{
    /// <summary>
    /// Manages the certificate issuing process.
    /// </summary>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "WsRefCertIssue.ICertIssue")]
    interface ICertIssue
    {
        /// <summary>
        /// Issuing the certificate.
        /// </summary>
        /// <param name="req_data">Certificate request data.</param>
        /// <returns>Data of the signed certificate.</returns>
        [OperationContract(Action = "http://tempuri.org/ICertIssue/GetCryptData", ReplyAction = "http://tempuri.org/ICertIssue/GetCryptDataResponse")]
        QuaraNor.WsRefCertIssue.CryptData GetCryptData(QuaraNor.WsRefCertIssue.ReqestData req_data);
    }
}
