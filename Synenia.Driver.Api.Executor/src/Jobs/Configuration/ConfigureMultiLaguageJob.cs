/*
 * Sends multiple-language settings to the device by converting every item and passing the whole
 * list in one ChangeMultipleLanguages call, then counts the job as one progress step.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Executor.Jobs.Send;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Configuration
{
    class ConfigureMultiLaguageJob : BaseSendJob
    {
        private readonly DataUpdateMultipleLanguages _dataSet;

        public ConfigureMultiLaguageJob(DriverContext context, DataUpdateMultipleLanguages dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        /// <summary>
        /// The whole job counts as one progress unit, regardless of how many languages it holds.
        /// </summary>
        public override double MaxProgress { get { return 1; } }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Mapping languages...");

            var languages = _dataSet.Items;
            var languageConverter = new DataUpdateMultiLanguageToDigiMultiLanguageFileConverter();
            var dataSet = ConvertFiles<DataUpdateMultipleLanguage, YapDigiMultipleLanguage>(languages, languageConverter).ToList();

            // This is called even when the list is empty, unlike the char size job, which skips
            // empty groups.
            device.ChangeMultipleLanguages(dataSet);

            // Increase progress
            Context.CurrentProgress += MaxProgress;
        }
    }
}
