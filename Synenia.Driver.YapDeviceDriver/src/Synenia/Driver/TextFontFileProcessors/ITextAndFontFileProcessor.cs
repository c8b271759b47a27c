using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.TextFontFileProcessors {
	/// <summary>
	/// Declares three members: a list-returning ConvertToTextAndFont over an IYapDataObjectFile, a
	/// void Read from a Hashtable, and a void Write into a YapDigiAbstractFile list.
	/// </summary>
	internal interface ITextAndFontFileProcessor {
		List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile data);
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
