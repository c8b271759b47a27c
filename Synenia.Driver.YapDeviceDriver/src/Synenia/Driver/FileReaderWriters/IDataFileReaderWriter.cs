/*
 * Declares a void Read from a Hashtable into an IYapDataObjectFile and a void Write from an
 * IYapDataObjectFile into a YapDigiAbstractFile list.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.FileReaderWriters {
	internal interface IDataFileReaderWriter {
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		/// <summary>
		/// The parameter names mark the list as Write's output side and the data object as its
		/// input side.
		/// </summary>
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
