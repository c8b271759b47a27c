/*
 * Holds numbered operator message texts sent as the HostMessage data set, plus their collection;
 * message 3 gets the Id "3".
 */
namespace Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule
{
    public class DataUpdateOperatorMessages : DataSetItem
    {
        public int MessageNumber { get; set; }
        public string Message { get; set; }

        [ System.Xml.Serialization.XmlIgnore ]
        public override string Id => MessageNumber.ToString ( );
        public override DeviceDataSetType DataSet => DeviceDataSetType.HostMessage;
    }

    public class DataUpdateOperatorMessagesFiles : DataUpdateDataSet<DataUpdateOperatorMessages>
    {
    }
}
