/*
 * Declares two void methods: Read takes a Hashtable plus an IYapDataObjectFile, and Write takes a
 * YapDigiAbstractFile list plus an IYapDataObjectFile.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.FileReaderWriterContracts {
	internal interface IFileReaderWriter {
		void Read(Hashtable dataListIn, IYapDataObjectFile dataOut);
		/// <summary>
		/// Neither method returns a value, so any result can only reach the caller through the
		/// objects passed in.
		/// </summary>
		void Write(List<YapDigiAbstractFile> dataListOut, IYapDataObjectFile dataIn);
	}
}
