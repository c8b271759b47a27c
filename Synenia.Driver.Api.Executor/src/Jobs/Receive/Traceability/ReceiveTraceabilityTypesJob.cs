/*
 * Fetches the traceability type files (TraceabilityType) from the device and converts them into
 * data-update traceability types. They are assigned as the Types list of the output's traceability
 * section. The fixed order is to announce the step, fetch, convert, store, then add progress.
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
	/// Receive Traceability types job
	/// </summary>
	internal class ReceiveTraceabilityTypesJob : BaseReceiveJob
	{
		public ReceiveTraceabilityTypesJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting TraceabilityTypes");

			List<YapDigiTraceabilityTypeFile> files = GetAllFiles<YapDigiTraceabilityTypeFile>(device, YapDeviceSupportedFileTypes.TraceabilityType).ToList();

			DigiFileToTraceabilityTypeConverter converter = new DigiFileToTraceabilityTypeConverter();

			List<DataUpdateTraceabilityType> dataSet = ConvertFiles<YapDigiTraceabilityTypeFile, DataUpdateTraceabilityType>(files, converter);

			// output.Traceability has to be set before this job runs. Any earlier Types value is
			// discarded in favour of the new list.
			output.Traceability.Types = new DataUpdateTraceabilityTypes
			                            	{
			                            		Items = dataSet
			                            	};

			// Only reached when the fetch, conversion and assignment all completed.
			Context.CurrentProgress += MaxProgress;
		}
	}
}
