/*
 * Declares a void read/write pair: Read goes from a Hashtable to an IYapDataObjectFile, and Write
 * goes from an IYapDataObjectFile to a list of YapDigiAbstractFile.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.DataFileReaderWriters {
	internal interface IDataFileReadWriter {
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		/// <summary>
		/// Write's list comes first and Read's Hashtable comes first, so the first argument's type
		/// changes with the direction.
		/// </summary>
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
