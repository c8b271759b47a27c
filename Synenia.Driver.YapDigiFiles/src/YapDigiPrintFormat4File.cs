/*
 * Holds a print-format record with a positive format number and two price field layouts.
 * RecordNumber reads the backing field directly but writes through PrintFormatNumber, so a record
 * number below 1 throws. Reset bypasses that check, sets the number to 0 and replaces both price
 * fields with new empty instances.
 */
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.Exceptions;
using System;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
	[Serializable]
	public class YapDigiPrintFormat4File : YapDigiAbstractFile
	{
		private int printFormatNumber;


		public YapDigiPrintFormat4File()
			: base()
		{

		}
		public YapDigiPrintFormat4File(int recordNumber, bool flagForDeleting)
			: base(recordNumber, flagForDeleting)
		{

		}

		[XmlIgnore]
		public override int RecordNumber
		{
			get { return this.printFormatNumber; }
			protected set { PrintFormatNumber = value; }
		}

		public int PrintFormatNumber
		{
			get { return printFormatNumber; }
			set
			{
				// Zero and negatives throw, and the exception reports the unchanged current
				// number. For example, setting 0 on a record holding 5 reports 5.
				if (value > 0)
					printFormatNumber = value;
				else
					throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, RecordNumber, nameof(PrintFormatNumber));
			}
		}

		public YapDigiPrintFormatField OriginalMemberUnitPrice { get; set; }
		public YapDigiPrintFormatField MemberUnitPrice { get; set; }

		public override void Reset()
		{
			printFormatNumber = 0;

			OriginalMemberUnitPrice = new YapDigiPrintFormatField();
			MemberUnitPrice = new YapDigiPrintFormatField();
		}
	}
}
