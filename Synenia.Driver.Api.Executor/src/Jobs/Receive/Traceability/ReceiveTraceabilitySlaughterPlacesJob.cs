/*
 * Collects the device's TraceabilitySlaughterhouse files and converts them into data-update
 * slaughter places. The list is stored as SlaughterPlaces in the output's traceability section.
 * Like the other traceability receive jobs, it writes only its own property and leaves the other
 * lists of the section untouched.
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
	/// Receive Traceability slaughter places job
	/// </summary>
	internal class ReceiveTraceabilitySlaughterPlacesJob : BaseReceiveJob
	{
		public ReceiveTraceabilitySlaughterPlacesJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Slaughter Places");

			List<YapDigiSlaughterhouseFile> files = GetAllFiles<YapDigiSlaughterhouseFile>(device, YapDeviceSupportedFileTypes.TraceabilitySlaughterhouse).ToList();

			DigiFileToTraceabilitySlaughterPlaceConverter converter = new DigiFileToTraceabilitySlaughterPlaceConverter();

			List<DataUpdateTraceabilitySlaughterPlace> dataSet = ConvertFiles<YapDigiSlaughterhouseFile, DataUpdateTraceabilitySlaughterPlace>(files, converter);

			// Needs a non-null output.Traceability from earlier setup. Any existing
			// SlaughterPlaces object is replaced, and an empty device result still produces a
			// wrapper, with Items set to whatever ConvertFiles returns.
			output.Traceability.SlaughterPlaces = new DataUpdateTraceabilitySlaughterPlaces
			                                      	{
			                                      		Items = dataSet
			                                      	};

			Context.CurrentProgress += MaxProgress;
		}
	}
}
