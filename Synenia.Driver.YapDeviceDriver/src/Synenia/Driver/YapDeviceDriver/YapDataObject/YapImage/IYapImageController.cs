/*
 * Declares Write and Read in the usual form, plus ReadAll, which takes a Hashtable and returns a
 * Hashtable.
 */
using System.Collections;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapImage
{
    public interface IYapImageController
    {
        void Write(List<YapDigiAbstractFile> DataListOut, IYapDataObjectFile DataIn);

        void Read(Hashtable DataList, IYapDataObjectFile Data);

        /// <summary>
        /// ReadAll is the only member that returns a value, while Read is void.
        /// </summary>
        Hashtable ReadAll(Hashtable DataList);
    }
}
