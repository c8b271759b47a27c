/*
 * Declares a single void Read that takes a Hashtable and an IYapDataObjectFile.
 */
using System.Collections;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Reports {
	internal interface IDataFileReader {
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
	}
}
