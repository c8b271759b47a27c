/*
 * Defines two record types for the TagInfo data set and a collection type for each, built on
 * DataUpdateDataSet. One record is keyed by a PLU number and the other by a tag id. Both report
 * DeviceDataSetType.TagInfo. Each builds its Id string from its numeric key, and XML serialization
 * skips that Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Synenia.Driver.Api.Models.DataUpdate.ELabel
{
    public class DataUpdatePlu4File : DataSetItem
    {
        /// <summary>
        /// Id is derived from the key (Plu4Number 42 gives "42") and is excluded from XML, so the
        /// key is written only through Plu4Number.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override string Id => Plu4Number.ToString();
        public override DeviceDataSetType DataSet => DeviceDataSetType.TagInfo;
        /// <summary>
        /// The range check applies only when a DataAnnotations validator runs; values of 0 or
        /// 999998 are rejected then.
        /// </summary>
        [Range(1, 999997)]
        public int Plu4Number { get; set; }
        public int? ElabelAddress { get; set; }
        public int? ElabelFormat { get; set; }
        public int? ElabelImage1 { get; set; }
        public int? ElabelImage2 { get; set; }
        public int? ElabelImage3 { get; set; }
        public int? ElabelMinTemperature { get; set; }
        public int? ElabelMaxTemperature { get; set; }
        public string ElabelCommodity { get; set; }

        public bool UpdateElabel { get; set; }
        public int? SecondPriceBase { get; set; }
        public bool TempMonitoring { get; set; }
        public bool Maintenance { get; set; }
    }


    public class DataUpdatePlu4Files : DataUpdateDataSet<DataUpdatePlu4File>
    {
    }

    public class DataUpdateTagInfoFile : DataSetItem
    {
        /// <summary>
        /// Id mirrors TagId, not PluNumber, so several tags that point at the same PLU still get
        /// distinct Id strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override string Id => TagId.ToString();
        public override DeviceDataSetType DataSet => DeviceDataSetType.TagInfo;

        public int TagId { get; set; }
        public string TagName { get; set; }
        public int TagType { get; set; }
        /// <summary>
        /// PluNumber must lie in 1–999997 when validated. The optional PluNumber1–5 below pass when
        /// null, because RangeAttribute treats null as valid, but a set value of 0 fails.
        /// </summary>
        [Range(1, 999997)]
        public int PluNumber { get; set; }
        public int? TraceabilityNumber { get; set; }
        public int HasMultiplePlu { get; set; }
        public int? TagFormat { get; set; }
        public int? ColorTagFormat { get; set; }
        public int? DiscountTagFormat { get; set; }
        public int? ColorDiscountTagFormat { get; set; }
        [Range(1, 999997)]
        public int? PluNumber1 { get; set; }
        [Range(1, 999997)]
        public int? PluNumber2 { get; set; }
        [Range(1, 999997)]
        public int? PluNumber3 { get; set; }
        [Range(1, 999997)]
        public int? PluNumber4 { get; set; }
        [Range(1, 999997)]
        public int? PluNumber5 { get; set; }

        public int BaseStationId { get; set; }
        public int Sensitivity { get; set; }
        public int BateryLevel { get; set; }
        public int BateryStatus { get; set; }
        public int SensitivityUpperLimit { get; set; }
        public bool StatusOutOfService { get; set; }
        public bool StatusChecksumVerification { get; set; }
        public bool StatusEnabled { get; set; }
        public bool StatusEnableHiTouch { get; set; }
        public bool StatusHiTouchAutoInit { get; set; }
    }


    public class DataUpdateTagInfoFiles : DataUpdateDataSet<DataUpdateTagInfoFile>
    {
    }
}
