using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.TextFontFileConverters {
	/// <summary>
	/// Declares ConvertToTextAndFont, which returns a List of IYapDataTextAndFont for a given
	/// IYapDataObjectFile, together with the usual void Read from a Hashtable and void Write into a
	/// YapDigiAbstractFile list.
	/// </summary>
	internal interface ITextAndFontFileConverter {
		List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile data);
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
