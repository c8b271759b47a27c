/*
 * Adds a client message inspector to the WCF endpoint so each reply from the shipping service can
 * be read as text. The endpoint behavior registers the inspector and changes nothing for dispatch,
 * validation or binding parameters.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace EvriZo.GService
{
    public class MyMessageInspector : IClientMessageInspector
    {
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // Message.ToString yields the reply's XML as text, held here in a local. The reply
            // reference is not reassigned.
            string FullArgs = reply.ToString();
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // Returning null means WCF passes null as correlationState to AfterReceiveReply.
            return null;
        }
    }

    public class InspectorBehavior : IEndpointBehavior
    {
        /// <summary>
        /// WCF calls this while building the client runtime. It is the only hook here that does
        /// anything.
        /// </summary>
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new MyMessageInspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {

        }

        public void Validate(ServiceEndpoint endpoint)
        {

        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

    }
}
