/*
 * Reads every TraceabilityFishingSpecies file from the device and converts it into a
 * DataUpdateTraceabilitySpeciesItem. The items are stored in a DataUpdateTraceabilitySpecies
 * wrapper on the output's traceability section. Progress rises by this job's share after the
 * assignment.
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
	/// Receive Traceability species job
	/// </summary>
	internal class ReceiveTraceabilitySpeciesJob : BaseReceiveJob
	{
		public ReceiveTraceabilitySpeciesJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Species");

			List<YapDigiFishingSpeciesFile> files = GetAllFiles<YapDigiFishingSpeciesFile>(device, YapDeviceSupportedFileTypes.TraceabilityFishingSpecies).ToList();

			DigiFileToTraceabilitySpeciesConverter converter = new DigiFileToTraceabilitySpeciesConverter();

			List<DataUpdateTraceabilitySpeciesItem> dataSet = ConvertFiles<YapDigiFishingSpeciesFile, DataUpdateTraceabilitySpeciesItem>(files, converter);

			// The section must already exist, because no null check or creation happens here.
			// Species is overwritten with the new wrapper.
			output.Traceability.Species = new DataUpdateTraceabilitySpecies
			                              	{
			                              		Items = dataSet
			                              	};

			Context.CurrentProgress += MaxProgress;
		}
	}
}
