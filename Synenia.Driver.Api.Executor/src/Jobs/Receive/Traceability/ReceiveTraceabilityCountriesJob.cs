/*
 * Pulls the country files (type TraceabilityCountry) from the device and converts each to a
 * data-update traceability country. The result is stored as the Countries list of the output's
 * traceability section. Progress moves only after that assignment succeeds.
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
	/// Receive Traceability countries job
	/// </summary>
	internal class ReceiveTraceabilityCountriesJob : BaseReceiveJob
	{
		public ReceiveTraceabilityCountriesJob(DriverContext context)
			: base(context)
		{
		}

		public override void Execute(IDevice device, Models.DataUpdate.DataUpdate output)
		{
			Context.StartStep("Getting Traceability Countries");

			List<YapDigiCountryFile> files = GetAllFiles<YapDigiCountryFile>(device, YapDeviceSupportedFileTypes.TraceabilityCountry).ToList();

			DigiFileToTraceabilityCountryConverter converter = new DigiFileToTraceabilityCountryConverter();

			List<DataUpdateTraceabilityCountry> dataSet = ConvertFiles<YapDigiCountryFile, DataUpdateTraceabilityCountry>(files, converter);

			// Needs output.Traceability set beforehand, because it is dereferenced directly. This
			// overwrites any Countries object already present.
			output.Traceability.Countries = new DataUpdateTraceabilityCountries
			                                	{
			                                		Items = dataSet
			                                	};

			// An exception in fetching or converting leaves progress where it was.
			Context.CurrentProgress += MaxProgress;
		}
	}
}
