/*
 * Gives SM5500 decode jobs a shared base over the TCP decode job, adding helpers that turn the
 * device's own preset status and preset function values into the shared file-model enums while
 * decoded files are filled.
 */
using Synenia.Driver.YapDigiDevice;

namespace DecodeJobs
{
    internal abstract class YapDigiSM5500AbstractDecodeJob : Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSM5500AbstractDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        protected Synenia.Driver.YapDigiFiles.Enums.YapPresetStatusTypes MapPresetStatus(Synenia.Driver.YapDigiSM5500Device.Enums.YapDigiSM5500PresetStatusTypes status)
        {
            // The argument's type selects this Map overload; the encode base calls the same mapper
            // class for the reverse direction.
            return Synenia.Driver.YapDigiSM5500Device.Dictionaries.YapPresetStatusTypesDictionaryMapper.Map(status);
        }

        protected Synenia.Driver.YapDigiFiles.Enums.YapPresetFunctionTypes MapPresetFunction(Synenia.Driver.YapDigiSM5500Device.Enums.YapDigiSM5500PresetFunctionTypes function)
        {
            return Synenia.Driver.YapDigiSM5500Device.Dictionaries.YapPresetFunctionTypesDictionaryMapper.Map(function);
        }
    }
}
