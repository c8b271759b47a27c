/*
 * Copies each specification the device reports into the diagnostics response as a name/value pair,
 * stamped with the local time of reading. In dry run, or when the device has no specifications,
 * the response's Specifications is left exactly as it was.
 */
using System;
using Synenia.Driver.Api.Models.Reports.Diagnostics;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.Api.Executor.Jobs.Diagnostics
{
	/// <summary>
	///   Reads all available device specifications
	/// </summary>
	internal class ReadSpecificationsJob : BaseJob, ITransmissionReceiveJob<DiagnosticsResponse>
	{
		public ReadSpecificationsJob(DriverContext context)
			: base(context)
		{
		}

		public override double MaxProgress
		{
			get { return 1; }
		}

		public void Execute(IDevice device, DiagnosticsResponse output)
		{
			// The null test runs before Count, so Count is never read from a missing collection.
			if (!Config.DryRun && device.Specifications != null && device.Specifications.Count > 0)
			{
				output.Specifications = new Specifications();
				output.Specifications.Timestamp = DateTime.Now;

				foreach (DeviceSpecification specification in device.Specifications.Values)
				{
					output.Specifications.Items.Add(new Specification() { Name = specification.Name, Value = specification.Value });
				}
			}
		}
	}
}
