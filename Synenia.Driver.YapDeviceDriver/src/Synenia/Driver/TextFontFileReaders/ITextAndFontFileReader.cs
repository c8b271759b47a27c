using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.TextFontFileReaders {
	/// <summary>
	/// Declares Read, Write and ConvertToTextAndFont; only ConvertToTextAndFont returns a value, a
	/// List of IYapDataTextAndFont.
	/// </summary>
	internal interface ITextAndFontFileReader {
		List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile data);
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
