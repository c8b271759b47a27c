using System;
using System.ComponentModel.DataAnnotations;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// Extra barcode for a record. Type and Code get defaults here, but Data is left null until
    /// set, even though it is marked Required.
    /// </summary>
    [Serializable]
	public class YapDigiMultiBarcode
	{
		/// <summary>
		/// Тип дополнительного штрих-кода
		/// </summary>
        [Required]
		public YapMultiBarcodeTypes Type { get; set; }

		/// <summary>
		/// Вид дополнительного штрих-кода
		/// </summary>
        [Required]
		public YapMultiBarcodeCodes Code { get; set; }

		/// <summary>
		/// Строка в формата ASCII, включаемая в символ дополнительного штрихкода
		/// </summary>
        [Required]
		public String Data { get; set; }

		/// <summary>
		/// Only the two enum properties get defaults, and there is no Reset method in this class.
		/// </summary>
		public YapDigiMultiBarcode()
		{
            Type = YapMultiBarcodeTypes.Default;
            Code = YapMultiBarcodeCodes.EAN128A;
		}
	}
}
