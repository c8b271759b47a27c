/*
 * Reads the files the device lists under TraceabilityCuttinghall as YapDigiCuttingHallFile
 * objects. It converts them into data-update cutting places and stores them as the output's
 * traceability CuttingPlaces. The converter is created for this call only.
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
	/// Receive Traceability cutting places job
	/// </summary>
	internal class ReceiveTraceabilityCuttingPlacesJob : BaseReceiveJob
	{
		public ReceiveTraceabilityCuttingPlacesJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Cutting Places");

			List<YapDigiCuttingHallFile> files = GetAllFiles<YapDigiCuttingHallFile>(device, YapDeviceSupportedFileTypes.TraceabilityCuttinghall).ToList();

			// The converter's output element type must match the
			// DataUpdateTraceabilityCuttingPlace type argument passed to ConvertFiles below.
			DigiFileToTraceabilityCuttingPlaceConverter converter = new DigiFileToTraceabilityCuttingPlaceConverter();

			List<DataUpdateTraceabilityCuttingPlace> dataSet = ConvertFiles<YapDigiCuttingHallFile, DataUpdateTraceabilityCuttingPlace>(files, converter);

			// Assumes output.Traceability was created earlier; a null section would throw here.
			// The previous CuttingPlaces value is discarded.
			output.Traceability.CuttingPlaces = new DataUpdateTraceabilityCuttingPlaces
			                                    	{
			                                    		Items = dataSet
			                                    	};

			Context.CurrentProgress += MaxProgress;
		}
	}
}
