/*
 * Holds one multi-barcode record: a number from 1 to 999999 that also serves as the base class's
 * record number, a multi-barcode type, a barcode type, up to 48 characters of data and two link
 * numbers. The Range and MaxLength attributes only declare these limits and take effect only where
 * a DataAnnotations validator reads them.
 */
using Synenia.Driver.YapDigiFiles.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
	[Serializable]
	public class YapDigiMultiBarcodeFile : YapDigiAbstractFile
	{
		[Range(1, 999999)]
		public int BarcodeNumber { get; set; }

		public YapDigiMultiBarcodeFile()
			: base()
		{

		}

		public YapDigiMultiBarcodeFile(int recordNumber, bool flagForDeleting)
			: base(recordNumber, flagForDeleting)
		{

		}

		/// <summary>
		/// RecordNumber is left out of XML because it only mirrors BarcodeNumber, which is
		/// serialized itself.
		/// </summary>
		[XmlIgnore]
		public override int RecordNumber
		{
			get { return BarcodeNumber; }
			protected set { this.BarcodeNumber = value; }
		}

		public YapSm120MultiBarcodeTypes YapSm120MultiBarcodeTypes { get; set; } = YapSm120MultiBarcodeTypes.EAN128C;


		public YapSm120BarcodeTypes YapSm120BarcodeType { get; set; } = YapSm120BarcodeTypes.EAN128;


		[MaxLength(48)]
		public string Data { get; set; }



		/// <summary>
		/// Both link ranges start at 0, unlike BarcodeNumber, which starts at 1.
		/// </summary>
		[Range(0, 999999)]
		public int Link2DBarcodeText { get; set; }
		[Range(0, 99)]
		public int LinkDynamicBarcode { get; set; }
	}
}
