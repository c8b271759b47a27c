/*
 * Data contracts that carry one call to the shipping web service and its results. Both are
 * exchanged as XML strings through GeisService.ExecuteMethod.
 */
using System;
using EvriZo.GeisServiceReference;
using System.ServiceModel;
using System.Xml.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using EvriZo.KEX;

namespace EvriZo.GService
{
    /// <summary>
    /// This is deserialized from the caller's XML. IdMetody chooses which request property is sent,
    /// and the URL and proxy fields configure a new client before the call.
    /// </summary>
    [Serializable]
    public class GeisClientRequest2
    {
        public string ServiceUrl{ get; set; }

        public string ProxyAdress { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public int IdMetody { get; set; }
        public RequestOfPickUpRequestHUsxwOXq PickUp { get; set; }
        public RequestOfOrderRequestHUsxwOXq InsertOrder { get; set; }
        public RequestOfExportRequestHUsxwOXq InsertExport { get; set; }
        public RequestOfLabelRequestHUsxwOXq GetLabel { get; set; }
        public RequestOfPickupListRequestHUsxwOXq GetPickupList { get; set; }
        /// <summary>
        /// This is the output path for the PDF written by the label and pickup-list operations.
        /// FileMode.Create overwrites an existing file there.
        /// </summary>
        public string PDFFileName { get; set; }
    }

    /// <summary>
    /// Only the properties set by the chosen operation are filled in. The others stay null in the
    /// XML returned to the caller.
    /// </summary>
    [Serializable]
    public class GeisClientResponse2
    {
        public ResponseOfPickUpRequestPickUppMtQ0fwN PickUpResponse { get; set; }
        public ResponseOfOrderRequestOrderpMtQ0fwN InsertOrderResponse { get; set; }
        public ResponseOfLabelRequestLabelResponsepMtQ0fwN GetLabelResponse { get; set; }
        public ResponseOfPickupListRequestPickupListResponsepMtQ0fwN GetPickupListResponse { get; set; }
        public ResponseOfExportRequestExportpMtQ0fwN InsertExportResponse { get; set; }
        public HealhtyResponse HealthyResponse { get; set; }

    }
}
