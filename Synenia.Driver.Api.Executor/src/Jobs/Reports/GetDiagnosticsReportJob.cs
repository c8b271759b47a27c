/*
 * Builds a DiagnosticsResponse from the device in two optional steps, specifications first and
 * then diagnostics, each switched on by its own flag, and passes it to SaveResultsFile.
 * Diagnostics come from the first diagnostic file and the first scale-data file, whose public
 * properties are turned into name and text value pairs. Each step that runs advances progress by
 * one, matching MaxProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.Reports.Diagnostics;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Reports
{
	class GetDiagnosticsReportJob :
		BaseJob,
		ITransmissionSendJob
	{
		private readonly DataUpdateDiagnosticsReport _diagnostics;
		/// <summary>
		/// Property names skipped when file properties are copied into diagnostic items.
		/// </summary>
		private string[] _excludedNames = new string[]
		{
			"FlagForDeleting", "SendFileToFtp", "DeleteFileFromFtp", "CreationDate", "IsCorrupted", "RecordNumber"
		};

		public GetDiagnosticsReportJob(
			DriverContext context,
			DataUpdateDiagnosticsReport diagnostics)
			: base(context)
		{
			_diagnostics = diagnostics;
		}

		/// <summary>
		/// Counts the enabled steps: both flags give 2, one gives 1, neither gives 0.
		/// </summary>
		public override double MaxProgress
			=> (_diagnostics.Specifications && _diagnostics.Diagnostics ? 2
				: (_diagnostics.Specifications || _diagnostics.Diagnostics) ? 1
					: 0);

		public void Execute(IDevice device)
		{
			if (Config.DryRun)
				return;

			var output = new DiagnosticsResponse();

			GetSpecifications(device, output);
			GetDiagnostics(device, output);

			// Runs even when both flags are off, so SaveResultsFile still receives a response with
			// neither part set.
			SaveResultsFile(output);
		}

		private void GetDiagnostics(IDevice device, DiagnosticsResponse output)
		{
			if (_diagnostics.Diagnostics)
			{
				Context.StartStep("Getting diagnostics");

				var files = new List<YapDigiAbstractFile>();
				try
				{
					var diags = GetAllFiles<YapDigiDiagnosticFile>(device, YapDeviceSupportedFileTypes.Diags);
					if (diags != null)
					{
						try
						{
							var diag = diags.FirstOrDefault();
							// A corrupted first file triggers one fresh download, of which only
							// the first file is used; if that one is also corrupted or missing,
							// the result is logged as "No diagnostics file".
							if (diag?.IsCorrupted == true)
							{
								diag = GetAllFiles<YapDigiDiagnosticFile>(device, YapDeviceSupportedFileTypes.Diags).FirstOrDefault();
							}

							if (diag?.IsCorrupted == false)
							{
								Context.Info("Downloaded diagnostics file");
								files.Add(diag);
							}
							else
							{
								Context.Info("No diagnostics file");
							}
						}
						catch (Exception e)
						{
							Context.Info(e, "Error while fetching diagnostics");
						}
					}
				}
				catch (Exception e)
				{
					Context.Info(e, "Error while fetching diagnostics");
				}
				// This download sits outside any try, so an exception from it leaves the method;
				// only errors while reading the first file are logged here.
				var data = GetAllFiles<YapDigiScaleDataFile>(device, YapDeviceSupportedFileTypes.ScaleData);
				if (data != null)
				{
					try
					{
						var d = data.FirstOrDefault();
						if (d!= null && d.IsCorrupted == false)
						{
							Context.Info("Downloaded scale data file");
							files.Add(d);
						}
						else
						{
							Context.Info("No scale data file");
						}
					}
					catch (Exception e)
					{
						Context.Info(e, "Error while fetching diagnostics");
					}
				}

				output.Diagnostics = new Models.Reports.Diagnostics.Diagnostics
				{
					Timestamp = DateTime.Now,
				};
				foreach (var diag in files.Where(x => x != null))
				{
					// Takes each property whose getter has no parameters, which drops indexers,
					// and skips the excluded names; a file exposing properties A and RecordNumber
					// yields only an item for A.
					foreach (var item in diag.GetType().GetProperties()
						.Where(p => !IsExcluded(p) && !p.GetGetMethod().GetParameters().Any()))
					{
						// A getter that throws, or a null value whose ToString call throws, drops
						// just that property and the rest are still added.
						try
						{
							output.Diagnostics.Items.Add(new Models.Reports.Diagnostics.Diagnostic
							{
								Name = item.Name,
								Value = item.GetValue(diag, null).ToString()
							});
						}
						catch { }
					}
				}

				Context.CurrentProgress++;
			}
		}

		private void GetSpecifications(IDevice device, DiagnosticsResponse output)
		{
			if (_diagnostics.Specifications)
			{
				Context.StartStep("Getting specifications");
				// With no specifications on the device, Specifications stays unset, yet the step
				// still counts toward progress.
				if (device.Specifications != null && device.Specifications.Count > 0)
				{
					output.Specifications = new Specifications
					{
						Timestamp = DateTime.Now
					};
					foreach (var spec in device.Specifications.Values)
					{
						output.Specifications.Items.Add(new Specification
						{
							Name = spec.Name,
							Value = spec.Value,
						});
					}
				}

				Context.CurrentProgress++;
			}
		}

		private bool IsExcluded(PropertyInfo p)
		{
			return _excludedNames.Contains(p.Name);
		}
	}
}
