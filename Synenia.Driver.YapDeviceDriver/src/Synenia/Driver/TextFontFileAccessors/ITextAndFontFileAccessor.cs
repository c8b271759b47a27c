using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.TextFontFileAccessors {
	/// <summary>
	/// Declares a void Read and a void Write, plus ConvertToTextAndFont, which takes one
	/// IYapDataObjectFile and returns a list of IYapDataTextAndFont.
	/// </summary>
	internal interface ITextAndFontFileAccessor {
		/// <summary>
		/// This is the only member that returns a value, a list typed to IYapDataTextAndFont.
		/// </summary>
		List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile data);
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
