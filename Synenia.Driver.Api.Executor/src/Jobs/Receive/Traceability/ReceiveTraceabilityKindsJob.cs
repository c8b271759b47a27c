/*
 * Gathers the traceability kind files (TraceabilityKind) from the device and converts them to
 * data-update kinds. The result is stored as the Kinds list in the output's traceability section.
 * Exceptions from the device or converter propagate and leave both the output and progress
 * untouched.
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
	/// Receive Traceability kinds job
	/// </summary>
	internal class ReceiveTraceabilityKindsJob : BaseReceiveJob
	{
		public ReceiveTraceabilityKindsJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Kinds");

			List<YapDigiTraceabilityKindFile> files = GetAllFiles<YapDigiTraceabilityKindFile>(device, YapDeviceSupportedFileTypes.TraceabilityKind).ToList();

			DigiFileToTraceabilityKindConverter converter = new DigiFileToTraceabilityKindConverter();

			List<DataUpdateTraceabilityKind> dataSet = ConvertFiles<YapDigiTraceabilityKindFile, DataUpdateTraceabilityKind>(files, converter);

			// Requires a pre-existing output.Traceability; it is dereferenced without a check. Any
			// previous Kinds value is replaced.
			output.Traceability.Kinds = new DataUpdateTraceabilityKinds
			                            	{
			                            		Items = dataSet
			                            	};

			Context.CurrentProgress += MaxProgress;
		}
	}
}
