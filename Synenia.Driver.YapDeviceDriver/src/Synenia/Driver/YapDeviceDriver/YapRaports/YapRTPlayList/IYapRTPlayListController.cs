/*
 * Declares a read-only contract with one void Read from a Hashtable into an IYapDataObjectFile.
 */
using System.Collections;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDeviceDriver.YapRaports.YapRTPlayList
{
    public interface IYapRTPlayListController
    {
        void Read(Hashtable DataListIn, IYapDataObjectFile DataOut);
    }
}
