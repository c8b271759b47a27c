/*
 * Retrieves the files the device lists under TraceabilityFishingProductionMethod and converts each
 * into a data-update production method. The list is set as ProductionMethods on the output's
 * traceability section. The job announces its step first and adds its progress share last.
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
	/// Receive Traceability production methods job
	/// </summary>
	internal class ReceiveTraceabilityProductionMethodsJob : BaseReceiveJob
	{
		public ReceiveTraceabilityProductionMethodsJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Production Methods");

			// ToList materializes the sequence from GetAllFiles into the List that ConvertFiles
			// takes.
			List<YapDigiProductionMethodFile> files = GetAllFiles<YapDigiProductionMethodFile>(device, YapDeviceSupportedFileTypes.TraceabilityFishingProductionMethod).ToList();

			DigiFileToTraceabilityProductionMethodConverter converter = new DigiFileToTraceabilityProductionMethodConverter();

			List<DataUpdateTraceabilityProductionMethod> dataSet = ConvertFiles<YapDigiProductionMethodFile, DataUpdateTraceabilityProductionMethod>(files, converter);

			// output.Traceability must already exist, because no instance is created here. The
			// previous ProductionMethods value is overwritten, not merged.
			output.Traceability.ProductionMethods = new DataUpdateTraceabilityProductionMethods
			                                        	{
			                                        		Items = dataSet
			                                        	};

			Context.CurrentProgress += MaxProgress;
		}
	}
}
