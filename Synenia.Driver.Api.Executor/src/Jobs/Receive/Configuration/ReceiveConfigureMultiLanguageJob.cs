/*
 * Reads the device's multiple-language entries and converts each one to its data-update form. The
 * results go into the output's configuration section, and then the job adds its share of progress.
 * A failure in the device call or the converter stops the job before the output or progress
 * changes.
 */
using System.Collections.Generic;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive.Configuration
{
	/// <summary>
	/// Receive MultiLanguage job
	/// </summary>
	internal class ReceiveConfigureMultiLanguageJob : BaseReceiveJob
	{
		public ReceiveConfigureMultiLanguageJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Multiple Language...");

			List<YapDigiMultipleLanguage> languages = device.GetMultipleLanguages();

			DigiMultipleLanguageFileToDataUpdateMultipleLanguageConverter converter = new DigiMultipleLanguageFileToDataUpdateMultipleLanguageConverter();
			List<DataUpdateMultipleLanguage> dataSet = ConvertFiles<YapDigiMultipleLanguage, DataUpdateMultipleLanguage>(languages, converter);

			DataUpdateMultipleLanguages items = new DataUpdateMultipleLanguages {Items = dataSet};
			// Keeps a configuration section that an earlier job has already filled and creates one
			// only when it is absent. Only MultipleLanguage is replaced, so the other settings
			// stay.
			output.Configuration = output.Configuration ?? new DataUpdateConfiguration();
			output.Configuration.MultipleLanguage = items;

			// Progress rises only after the data is stored.
			Context.CurrentProgress += MaxProgress;			
		}
	}
}
