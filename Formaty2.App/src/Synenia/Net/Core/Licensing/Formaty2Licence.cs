/*
 * Licence whose NumberOfDevices parameter gives the allowed device count, defaulting to five when
 * the licence lacks it.
 */
using Synenia.SoftwareManager.Licensing;

namespace Synenia.Net.Core.Licensing
{
    public class Formaty2Licence : Licence, IFormaty2Licence
    {
        public const string NumberOfDevicesParameter = "NumberOfDevices";

        public int NumberOfDevices
        {
            get
            {
                return GetParameter<int?>(NumberOfDevicesParameter) ?? 5;
            }
        }
    }

}
