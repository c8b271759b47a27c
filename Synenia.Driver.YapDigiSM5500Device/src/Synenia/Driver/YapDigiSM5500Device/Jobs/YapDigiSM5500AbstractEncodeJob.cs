/*
 * Base class for SM5500 encode jobs, the reverse of the decode base. Each helper turns a generic
 * preset status or function value into the SM5500 value that the device record expects. Both
 * mappers live for the lifetime of the job instance and are shared by all subclass calls.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDigiSM5500Device.Mappers;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal abstract class YapDigiSM5500AbstractEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        private readonly Sm5500PresetStatusTypeMapper _presetStatusTypeMapper = new Sm5500PresetStatusTypeMapper();
        private readonly Sm5000PresetFunctionMapper _presetFunctionsMapper = new Sm5000PresetFunctionMapper();

        protected YapDigiSM5500AbstractEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        protected YapDigiSM5500PresetStatusTypes GetPresetStatusType(YapPresetStatusTypes presetStatus)
        {
            return _presetStatusTypeMapper.Map(presetStatus);
        }

        protected YapDigiSM5500PresetFunctionTypes GetPresetFunctionType(YapPresetFunctionTypes presetFunctionType)
        {
            return _presetFunctionsMapper.Map(presetFunctionType);
        }
    }
}
