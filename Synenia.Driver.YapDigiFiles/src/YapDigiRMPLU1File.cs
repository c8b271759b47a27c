/*
 * Holds a record keyed by PluCode, which doubles as the base class's record number, plus a weight
 * and its conversion flag, unit and decimal-point settings.
 */
using Synenia.Driver.YapDigiFiles.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
	[Serializable]
	public class YapDigiRMPLU1File : YapDigiAbstractFile
	{
		public int PluCode { get; set; }
		public decimal Weight { get; set; }
		public int WeightConvertFlag { get; set; }
		public string WeightConvertUOM { get; set; }
		public int WeightConvertDecimalPoint { get; set; }

		/// <summary>
		/// There is no range check here, so any int, including 0 or a negative, becomes the PLU
		/// code.
		/// </summary>
		public override int RecordNumber
		{
			get
			{
				return PluCode;
			}

			protected set
			{
				this.PluCode = value;
			}
		}
	}
}
