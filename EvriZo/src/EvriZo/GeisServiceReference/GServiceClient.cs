/*
 * WCF client for GService. IGService declares six SOAP operations, each with the Action its
 * message carries. GServiceClient forwards each call unchanged to the channel that ClientBase
 * builds from the binding and address passed to its constructor. Calls are synchronous and block
 * until the reply or a fault arrives. ClientBase is IDisposable, and closing or disposing it
 * releases the channel.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace EvriZo.GeisServiceReference
{
    /// <summary>
    /// Service contract of the courier's GService, with the operations GeisService calls.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "GeisServiceReference.IGService")]
    public interface IGService
    {
        /// <summary>
        /// Action and ReplyAction must equal the service's own action strings. WCF dispatches on
        /// them, so a mismatch makes the service reject the message with a fault.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IGService/CreatePickUp", ReplyAction = "http://tempuri.org/IGService/CreatePickUpResponse")]
        ResponseOfPickUpRequestPickUppMtQ0fwN CreatePickUp(RequestOfPickUpRequestHUsxwOXq request);

        [OperationContract(Action = "http://tempuri.org/IGService/InsertOrder", ReplyAction = "http://tempuri.org/IGService/InsertOrderResponse")]
        ResponseOfOrderRequestOrderpMtQ0fwN InsertOrder(RequestOfOrderRequestHUsxwOXq request);

        [OperationContract(Action = "http://tempuri.org/IGService/InsertExport", ReplyAction = "http://tempuri.org/IGService/InsertExportResponse")]
        ResponseOfExportRequestExportpMtQ0fwN InsertExport(RequestOfExportRequestHUsxwOXq request);

        [OperationContract(Action = "http://tempuri.org/IGService/GetLabel", ReplyAction = "http://tempuri.org/IGService/GetLabelResponse")]
        ResponseOfLabelRequestLabelResponsepMtQ0fwN GetLabel(RequestOfLabelRequestHUsxwOXq request);

        [OperationContract(Action = "http://tempuri.org/IGService/GetPickupList", ReplyAction = "http://tempuri.org/IGService/GetPickupListResponse")]
        ResponseOfPickupListRequestPickupListResponsepMtQ0fwN GetPickupList(RequestOfPickupListRequestHUsxwOXq request);

        /// <summary>
        /// IsHealthy takes a plain string instead of a request wrapper and carries no
        /// RequestHeader.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IGService/IsHealthy", ReplyAction = "http://tempuri.org/IGService/IsHealthyResponse")]
        HealhtyResponse IsHealthy(string request);
    }

    /// <summary>
    /// IGServiceChannel adds IClientChannel to the contract, so a channel created for it can both
    /// call operations and be opened, closed or aborted.
    /// </summary>
    public interface IGServiceChannel : IGService, IClientChannel
    {
    }

    public partial class GServiceClient : ClientBase<IGService>, IGService
    {
        /// <summary>
        /// The caller passes in the binding and address, so the endpoint is set from code rather
        /// than taken from an endpoint configuration.
        /// </summary>
        public GServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public ResponseOfPickUpRequestPickUppMtQ0fwN CreatePickUp(RequestOfPickUpRequestHUsxwOXq request)
        {
            // base.Channel creates and opens the channel on first use, and later calls reuse it.
            // Once a communication error faults the channel, further calls on this client fail.
            return base.Channel.CreatePickUp(request);
        }

        public ResponseOfOrderRequestOrderpMtQ0fwN InsertOrder(RequestOfOrderRequestHUsxwOXq request)
        {
            return base.Channel.InsertOrder(request);
        }

        public ResponseOfExportRequestExportpMtQ0fwN InsertExport(RequestOfExportRequestHUsxwOXq request)
        {
            return base.Channel.InsertExport(request);
        }

        public ResponseOfLabelRequestLabelResponsepMtQ0fwN GetLabel(RequestOfLabelRequestHUsxwOXq request)
        {
            return base.Channel.GetLabel(request);
        }

        public ResponseOfPickupListRequestPickupListResponsepMtQ0fwN GetPickupList(RequestOfPickupListRequestHUsxwOXq request)
        {
            return base.Channel.GetPickupList(request);
        }

        public HealhtyResponse IsHealthy(string request)
        {
            return base.Channel.IsHealthy(request);
        }
    }
}
