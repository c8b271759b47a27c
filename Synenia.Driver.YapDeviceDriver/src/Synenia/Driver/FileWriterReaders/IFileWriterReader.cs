/*
 * Declares the same two void methods: Read takes a Hashtable and an IYapDataObjectFile, and Write
 * takes a YapDigiAbstractFile list and an IYapDataObjectFile.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.FileWriterReaders {
	internal interface IFileWriterReader {
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		/// <summary>
		/// Write returns nothing, so the caller owns the list it passes and reads the outcome from
		/// it.
		/// </summary>
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
