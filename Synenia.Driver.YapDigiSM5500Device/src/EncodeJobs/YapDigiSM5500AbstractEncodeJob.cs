/*
 * Gives SM5500 encode jobs a shared base over the TCP encode job, with helpers that turn shared
 * file-model preset status and function values back into the device's own enums before encoding.
 */
using Synenia.Driver.YapDigiDevice;

namespace EncodeJobs
{
    internal abstract class YapDigiSM5500AbstractEncodeJob : Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSM5500AbstractEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        protected Synenia.Driver.YapDigiSM5500Device.Enums.YapDigiSM5500PresetStatusTypes MapPresetStatusToDevice(Synenia.Driver.YapDigiFiles.Enums.YapPresetStatusTypes status)
        {
            // The file-model argument type selects the reverse Map overload of the mapper class
            // that the decode base also uses.
            return Synenia.Driver.YapDigiSM5500Device.Dictionaries.YapPresetStatusTypesDictionaryMapper.Map(status);
        }

        protected Synenia.Driver.YapDigiSM5500Device.Enums.YapDigiSM5500PresetFunctionTypes MapPresetFunction(Synenia.Driver.YapDigiFiles.Enums.YapPresetFunctionTypes function)
        {
            return Synenia.Driver.YapDigiSM5500Device.Dictionaries.YapPresetFunctionTypesDictionaryMapper.Map(function);
        }
    }
}
