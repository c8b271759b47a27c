/*
 * Fetches the fishing gear type files (TraceabilityFishingGearType) from the device and converts
 * them into data-update gear types. They are assigned as the GearTypes list of the output's
 * traceability section, and then one share of progress is added.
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
	/// Receive Traceability gear types job
	/// </summary>
	internal class ReceiveTraceabilityGearTypesJob : BaseReceiveJob
	{
		public ReceiveTraceabilityGearTypesJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Gear Types");

			// The element type given to GetAllFiles must match the files the device returns for
			// this file type, since the result is then handed to the converter.
			List<YapDigiFishingGearTypeFile> files = GetAllFiles<YapDigiFishingGearTypeFile>(device, YapDeviceSupportedFileTypes.TraceabilityFishingGearType).ToList();

			DigiFileToTraceabilityGearTypeConverter converter = new DigiFileToTraceabilityGearTypeConverter();

			List<DataUpdateTraceabilityGearType> dataSet = ConvertFiles<YapDigiFishingGearTypeFile, DataUpdateTraceabilityGearType>(files, converter);

			// The traceability section is not created here, so it must already exist. Any earlier
			// GearTypes value is overwritten.
			output.Traceability.GearTypes = new DataUpdateTraceabilityGearTypes
			                                	{
			                                		Items = dataSet
			                                	};

			Context.CurrentProgress += MaxProgress;
		}
	}
}
