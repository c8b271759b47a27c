/*
 * Reads the traceability source files (TraceabilitySource) from the device and converts each to a
 * DataUpdateTraceabilityItem. The converted list is set as Items inside the output's traceability
 * section. Progress advances once the list is in place.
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
	/// Receive Traceability source job
	/// </summary>
	internal class ReceiveTraceabilityJob : BaseReceiveJob
	{
		public ReceiveTraceabilityJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability");

			List<YapDigiTraceabilityFile> files = GetAllFiles<YapDigiTraceabilityFile>(device, YapDeviceSupportedFileTypes.TraceabilitySource).ToList();

			DigiFileToTraceabilityConverter converter = new DigiFileToTraceabilityConverter();

			List<DataUpdateTraceabilityItem> dataSet = ConvertFiles<YapDigiTraceabilityFile, DataUpdateTraceabilityItem>(files, converter);

			// output.Traceability.Items holds a wrapper whose own Items is the converted list.
			// This replaces whatever wrapper was there, and output.Traceability must already be
			// non-null.
			output.Traceability.Items = new DataUpdateTraceabilityItems
			                            	{
			                            		Items = dataSet
			                            	};

			Context.CurrentProgress += MaxProgress;
		}
	}
}
