/*
 * Declares Read and Write in the same form as the controllers, plus ReadAll, which takes a
 * Hashtable and returns a Hashtable.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace TextListProcessing {
	internal interface IDataFileCollectionReaderWriter {
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		/// <summary>
		/// ReadAll is the only member that returns a value.
		/// </summary>
		Hashtable ReadAll(Hashtable dataList);
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
