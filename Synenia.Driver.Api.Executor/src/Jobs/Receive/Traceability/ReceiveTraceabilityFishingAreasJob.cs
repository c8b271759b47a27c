/*
 * Collects every fishing-area file (TraceabilityFishingArea) from the device and converts it into
 * data-update fishing areas. The list is stored in the output's traceability section. This
 * converter comes from the Traceabilities sub-namespace rather than the one the sibling
 * traceability jobs import.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.Api.Executor.Converters.FromDigiFile.Traceability.Traceabilities;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;
using System.Linq;

namespace Synenia.Driver.Api.Executor.Jobs.Receive.Traceability
{
	/// <summary>
	/// Receive Traceability fishing areas job
	/// </summary>
	internal class ReceiveTraceabilityFishingAreasJob : BaseReceiveJob
	{
		public ReceiveTraceabilityFishingAreasJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Fishing Areas");

			List<YapDigiFishingAreaFile> files = GetAllFiles<YapDigiFishingAreaFile>(device, YapDeviceSupportedFileTypes.TraceabilityFishingArea).ToList();

			DigiFileToTraceabilityFishingAreaConverter converter = new DigiFileToTraceabilityFishingAreaConverter();

			List<DataUpdateTraceabilityFishingArea> dataSet = ConvertFiles<YapDigiFishingAreaFile, DataUpdateTraceabilityFishingArea>(files, converter);

			// output.Traceability must be non-null on entry. FishingAreas is replaced wholesale,
			// so an empty device list yields an empty Items list, not a preserved old one.
			output.Traceability.FishingAreas = new DataUpdateTraceabilityFishingAreas
			                                   	{
			                                   		Items = dataSet
			                                   	};

			// Added only when everything above completed without an exception.
			Context.CurrentProgress += MaxProgress;
		}
	}
}
