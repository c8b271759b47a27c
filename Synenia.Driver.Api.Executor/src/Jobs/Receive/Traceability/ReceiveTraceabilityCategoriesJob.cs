/*
 * Fetches every traceability category file from the device and converts it into a data-update
 * category. The list is placed in the output's traceability section. The steps run in a fixed
 * order: announce the step, fetch, convert, assign, then add this job's progress share.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Traceability;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;
using System.Linq;

namespace Synenia.Driver.Api.Executor.Jobs.Receive.Traceability
{
	/// <summary>
	/// Receive Traceability categories job
	/// </summary>
	internal class ReceiveTraceabilityCategoriesJob : BaseReceiveJob
	{
		public ReceiveTraceabilityCategoriesJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Categories");

			// ToList turns the sequence GetAllFiles returns into the List that ConvertFiles takes.
			List<YapDigiTraceabilityCategoryFile> files = GetAllFiles<YapDigiTraceabilityCategoryFile>(device, YapDeviceSupportedFileTypes.TraceabilityCategory).ToList();

			DigiFileToTraceabilityCategoryConverter converter = new DigiFileToTraceabilityCategoryConverter();

			List<DataUpdateTraceabilityCategory> dataSet = ConvertFiles<YapDigiTraceabilityCategoryFile, DataUpdateTraceabilityCategory>(files, converter);

			// output.Traceability is used without a null check, so it must already exist. Any
			// earlier Categories value is replaced, not merged.
			output.Traceability.Categories = new DataUpdateTraceabilityCategories
			                                 	{
			                                 		Items = dataSet
			                                 	};

			Context.CurrentProgress += MaxProgress;
		}
	}
}
