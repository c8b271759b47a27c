/*
 * Models one row of the JobBatchSchedule data set and the collection type that carries such rows.
 * Each row holds a batch and a job number, its status, PLU and pricing data, quantity and
 * target-weight counts, and a weight range.
 */
using Synenia.Driver.Api.Models.DataUpdate.Plus;

namespace Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule
{
    public class DataUpdateJobBatchSchedule : DataSetItem
    {
        /// <summary>
        /// No range attributes are declared in this class, so validation accepts any int value for
        /// these counters and limits, including negatives.
        /// </summary>
        public int BatchNumber { get; set; }
        public int JobNumber { get; set; }
        public string Name { get; set; }
        public int NumberReservedPackage { get; set; }
        public int NumberCompletedPackage { get; set; }
        public DataUpdateBatchStatus BatchStatus { get; set; }
        public DataUpdateJobStatus JobStatus { get; set; }
        public int PluNumber { get; set; }
        public int SubCodeNumber { get; set; }
        public int ShopCode { get; set; }
        public bool Weighted { get; set; }
        public int UnitPrice { get; set; }
        public DataUpdatePluQuantitySymbol QuantitySymbolType { get; set; }
        public int Quantity { get; set; }
        public DataUpdateFlagForReserve FlagForReserve { get; set; }
        public int NumberOfReservedTargetWeight { get; set; }
        public int NumberOfCompletedTargetWeight { get; set; }
        public int AdvertisingNumber { get; set; }
        public int PlaceOfOrigin { get; set; }
        public int MaxWeight { get; set; }
        public int MinWeight { get; set; }
        public int LabelSizeNumber { get; set; }

        /// <summary>
        /// Id comes from BatchNumber alone, not JobNumber. Batch 5 paired with job 1 and batch 5
        /// paired with job 2 both give "5".
        /// </summary>
        [ System.Xml.Serialization.XmlIgnore ]
        public override string Id => BatchNumber.ToString ( );
        public override DeviceDataSetType DataSet => DeviceDataSetType.JobBatchSchedule;
    }

    public class DataUpdateJobBatchSchedulesFiles : DataUpdateDataSet<DataUpdateJobBatchSchedule>
    {
    }
}
