/*
 * Fetches the device's TraceabilityBreed files as YapDigiTraceabilityBreedFile and converts them
 * into DataUpdateTraceabilityRace items. They are stored as Races in the output's traceability
 * section, so breed files on the device map to races in the data update.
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
	/// Receive Traceability races job
	/// </summary>
	internal class ReceiveTraceabilityRacesJob : BaseReceiveJob
	{
		public ReceiveTraceabilityRacesJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Races");

			List<YapDigiTraceabilityBreedFile> files = GetAllFiles<YapDigiTraceabilityBreedFile>(device, YapDeviceSupportedFileTypes.TraceabilityBreed).ToList();

			DigiFileToTraceabilityRaceConverter converter = new DigiFileToTraceabilityRaceConverter();

			List<DataUpdateTraceabilityRace> dataSet = ConvertFiles<YapDigiTraceabilityBreedFile, DataUpdateTraceabilityRace>(files, converter);

			// output.Traceability is dereferenced directly and must be set beforehand. Races is
			// replaced by the freshly converted list.
			output.Traceability.Races = new DataUpdateTraceabilityRaces
			                            	{
			                            		Items = dataSet
			                            	};

			// Skipped if the fetch or the conversion threw.
			Context.CurrentProgress += MaxProgress;
		}
	}
}
