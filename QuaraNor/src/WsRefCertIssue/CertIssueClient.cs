using System.Xml.Serialization;
using System.Dynamic;

using QuaraNor.WsRefCertIssue;
using System.ServiceModel;

namespace QuaraNor.WsRefCertIssue
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class CertIssueClient : System.ServiceModel.ClientBase<global::QuaraNor.WsRefCertIssue.ICertIssue>, global::QuaraNor.WsRefCertIssue.ICertIssue
    {
        
        /// <summary>
        /// WARNING: Proszę nie modyfikować tej metody. Należy zmienić kod w przypadku ponownego wygenerowania usługi.
        /// </summary>
        public CertIssueClient()
        {
        }
        
        /// <summary>
        /// WARNING: Proszę nie modyfikować tej metody. Należy zmienić kod w przypadku ponownego wygenerowania usługi.
        /// </summary>
        public CertIssueClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        /// <summary>
        /// WARNING: Proszę nie modyfikować tej metody. Należy zmienić kod w przypadku ponownego wygenerowania usługi.
        /// </summary>
        public CertIssueClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        /// <summary>
        /// WARNING: Proszę nie modyfikować tej metody. Należy zmienić kod w przypadku ponownego wygenerowania usługi.
        /// </summary>
        public CertIssueClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        /// <summary>
        /// WARNING: Proszę nie modyfikować tej metody. Należy zmienić kod w przypadku ponownego wygenerowania usługi.
        /// </summary>
        public CertIssueClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }

        public CryptData GetCryptData(ReqestData req_data)
        {
            return base.Channel.GetCryptData(req_data);
        }
    }
}//end namespace QuaraNor.WsRefCertIssue
