using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.TextFontFileHandlers {
	/// <summary>
	/// Declares void Read and void Write for an IYapDataObjectFile, plus ConvertToTextAndFont,
	/// which returns an IYapDataTextAndFont list from that data.
	/// </summary>
	internal interface ITextAndFontFileHandler {
		List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile data);
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
