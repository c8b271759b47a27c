/*
 * Checks that the job documents DataUpdate and DataRead keep their values when XmlSerializer reads
 * them from XML or writes them out. Reading goes through Read on fixed texts. Writing serializes a
 * new DataUpdate to a string that is then searched. Enum elements are read under both their old
 * names and their driver names, and writing puts out the old name, as WithAi for GS1 shows.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Synenia.Driver.Api.Models.DataRead;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Barcodes;
using Synenia.Driver.Api.Models.DataUpdate.Images;
using Synenia.Driver.Api.Models.DataUpdate.Labels;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Xunit;

namespace Synenia.Tests.Models
{
    public class JobDocumentTests
    {
        // Old (first) and new (driver) enum names side by side, as job files of both kinds carry them.
        private const string DataUpdateXml = @"<DataUpdate Id=""t1"" Version=""2"">
  <Device><IpAddress>127.0.0.1</IpAddress><IpAddress>127.0.0.2</IpAddress><Type>SM-120</Type></Device>
  <Plus DeleteExisting=""true"">
    <Item><Number>1</Number><Name><TextLine Number=""1""><Text>Ham</Text></TextLine></Name><UnitPrice>1299</UnitPrice>
      <QuantitySymbol>Atmark</QuantitySymbol><DiscountType>FreeItem</DiscountType><DiscountDays>Monday Friday</DiscountDays>
      <LinkedLabels><LinkedLabel Number=""1"" /></LinkedLabels></Item>
    <Item><Number>2</Number><UnitPrice>5</UnitPrice><IsWeighted>false</IsWeighted></Item>
  </Plus>
  <Labels><Item><Number>4</Number><Rotation>Angle90</Rotation></Item><Item><Number>5</Number></Item></Labels>
  <Images><Item><Number>3</Number><Image>logo.bmp</Image><Purpose>NonLabel</Purpose><ImageType>Hospital</ImageType></Item></Images>
  <BarcodesAndApplicationIdentifiers><Barcodes>
    <Item><Number>7</Number><Type>CF</Type><BarcodeFormatType>UPCA</BarcodeFormatType>
      <Fields><DataUpdateBarcodeField><Order>1</Order><Status>ENTRY</Status></DataUpdateBarcodeField></Fields></Item>
    <Item><Number>8</Number><Type>WithAi</Type><BarcodeFormatType>Code128</BarcodeFormatType></Item>
  </Barcodes></BarcodesAndApplicationIdentifiers>
</DataUpdate>";

        /// <summary>
        /// GetAll is an attribute on each data set element; there is no Labels element, so Labels
        /// must read as null.
        /// </summary>
        private const string DataReadXml = @"<DataRead Id=""r1"">
  <Device><IpAddress>127.0.0.1</IpAddress><Type>DPS5600</Type></Device>
  <Plus GetAll=""true"" /><Images GetAll=""false"" /><Clerks GetAll=""true"" />
</DataRead>";

        /// <summary>
        /// Deserializes the text as type T; an enum name the serializer does not know makes this
        /// throw.
        /// </summary>
        private static T Read<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void DataUpdateDocumentKeepsItsDataSetsAndEnumValues()
        {
            var update = Read<DataUpdate>(DataUpdateXml);

            Assert.Equal("t1", update.Id);
            // Repeated IpAddress elements fill one array in document order.
            Assert.Equal(new[] { "127.0.0.1", "127.0.0.2" }, update.Device.IpAddress);
            Assert.True(update.Plus.DeleteExisting);
            Assert.Equal(new[] { 1, 2 }, update.Plus.Items.Select(p => p.Number));
            var ham = update.Plus.Items[0];
            // Name holds TextLine elements, and Single requires exactly the one line given.
            Assert.Equal("Ham", ham.Name.Single().Text);
            Assert.Equal(DataUpdatePluQuantitySymbol.Atmark, ham.QuantitySymbol);
            Assert.Equal(DataUpdatePluDiscountType.FreeItem, ham.DiscountType);
            // A flags enum is written as space-separated names, so "Monday Friday" reads as both
            // flags combined.
            Assert.Equal(DataUpdatePluDiscountDays.Monday | DataUpdatePluDiscountDays.Friday, ham.DiscountDays);
            // the driver looks a PLU's first label up as a Standard one; unset means Normal
            Assert.Equal(LinkedLabelType.Standard, ham.LinkedLabels.Single().Type);
            Assert.False(update.Plus.Items[1].IsWeighted);
            // a missing Rotation reads as None (= Angle0)
            Assert.Equal(DataUpdateLabelRotation.Angle90, update.Labels.Items[0].Rotation);
            // Item 5 has no Rotation element at all.
            Assert.Equal(DataUpdateLabelRotation.None, update.Labels.Items[1].Rotation);
            var image = update.Images.Items.Single();
            Assert.Equal(DataUpdateImagePurpose.NonLabel, image.Purpose);
            Assert.Equal(DataUpdateImageType.Hospital, image.ImageType);
            var barcodes = update.BarcodesAndApplicationIdentifiers.Barcodes.Items;
            Assert.Equal(DataUpdateBarcodeType.CF, barcodes[0].Type);
            Assert.Equal(DataUpdateBarcodeFormatType.UPCA, barcodes[0].BarcodeFormatType);
            Assert.Equal(DataUpdateBarcodeFieldStatus.ENTRY, barcodes[0].Fields.Single().Status);
            // first-commit names are the driver's names for the same thing
            Assert.Equal(DataUpdateBarcodeType.GS1, barcodes[1].Type);
            Assert.Equal(DataUpdateBarcodeFormatType.C128, barcodes[1].BarcodeFormatType);
            Assert.True(update.IsNotEmpty);
        }

        [Fact]
        public void DataReadDocumentKeepsItsGetAllFlags()
        {
            var read = Read<DataRead>(DataReadXml);

            Assert.Equal("DPS5600", read.Device.Type);
            Assert.True(read.Plus.GetAll);
            Assert.False(read.Images.GetAll);
            Assert.True(read.Clerks.GetAll);
            Assert.Null(read.Labels);
        }

        [Fact]
        public void WrittenDocumentLeavesOutUnsetImageKindsAndKeepsTheFirstNames()
        {
            // The Items = { ... } collection initializers call Add on lists the classes already
            // create; they assign no new list, so these lists must never be null.
            var update = new DataUpdate
            {
                Images = new DataUpdateImages { Items = { new DataUpdateImage { Number = 1, Image = "a.bmp" } } },
                BarcodesAndApplicationIdentifiers = new DataUpdateBarcodesAndApplicationIdentifiers
                {
                    Barcodes = new DataUpdateBarcodes { Items = { new DataUpdateBarcode { Type = DataUpdateBarcodeType.GS1 } } }
                }
            };
            var writer = new StringWriter();

            new XmlSerializer(typeof(DataUpdate)).Serialize(writer, update);

            var xml = writer.ToString();
            // Purpose and ImageType were never set, so no element may be written for them.
            Assert.DoesNotContain("<Purpose>", xml);
            Assert.DoesNotContain("<ImageType>", xml);
            // GS1 must be written under its old name, WithAi.
            Assert.Contains("<Type>WithAi</Type>", xml);
        }
    }
}
