using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.TextFontFileAdapters {
	/// <summary>
	/// Declares three methods: ConvertToTextAndFont maps an IYapDataObjectFile to a list of
	/// IYapDataTextAndFont, Read takes a Hashtable, and Write takes a YapDigiAbstractFile list.
	/// </summary>
	internal interface ITextAndFontFileAdapter {
		List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile data);
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
