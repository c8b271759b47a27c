/*
 * Base class for SM5500 decode jobs that adds preset conversions to the shared TCP decode job.
 * Each helper passes a device-specific preset status or function value to its mapper and returns
 * the generic value. The two mappers are created once per job instance and reused for every call
 * made by subclasses.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDigiSM5500Device.Mappers;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal abstract class YapDigiSM5500AbstractDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        private readonly Sm5500PresetStatusTypeMapper _presetStatusTypeMapper = new Sm5500PresetStatusTypeMapper();
        private readonly Sm5000PresetFunctionMapper _presetFunctionsMapper = new Sm5000PresetFunctionMapper();

        protected YapDigiSM5500AbstractDecodeJob(YapDigiAbstractDevice device) 
            : base(device)
        {
        }

        protected YapPresetStatusTypes GetPresetStatusType(YapDigiSM5500PresetStatusTypes presetStatus)
        {
            return _presetStatusTypeMapper.Map(presetStatus);
        }

        protected YapPresetFunctionTypes GetPresetFunctionType(YapDigiSM5500PresetFunctionTypes presetFunctionType)
        {
            return _presetFunctionsMapper.Map(presetFunctionType);
        }
    }
}
