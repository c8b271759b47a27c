using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.TextFontFileBridges {
	/// <summary>
	/// Declares Read and Write over a Hashtable and a YapDigiAbstractFile list, plus
	/// ConvertToTextAndFont, which returns an IYapDataTextAndFont list built from one
	/// IYapDataObjectFile.
	/// </summary>
	internal interface ITextAndFontFileBridge {
		List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile data);
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
