/*
 * Sends the running machine's current local time to a device as a system record, counted as
 * exactly one progress step. When the configuration's DryRun flag is set, no connection is opened
 * and nothing is sent, but the step is still marked as done.
 */
using System;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
  internal class SendSystemTimeJob : BaseSendJob
  {
    public SendSystemTimeJob(DriverContext context) : base(context)
    {
    }

    public override double MaxProgress
    {
      get { return 1; }
    }

    public override void Execute(IDevice device)
    {
      Context.StartStep("Sending system time");
      if (!Config.DryRun)
      {
        using (ConnectionHelper.Connected(device))
        {
          var systemFile = new YapDigiSystemFile();
          // DateTime.Now is local time, not UTC, so the device gets the wall clock of the machine
          // running the driver.
          systemFile.SystemDateTime = DateTime.Now;
          Context.Info("System time " + systemFile.SystemDateTime);
          try
          {
            device.SendRecord(systemFile);
          }
          catch (Exception ex)
          {
            // Any exception from the send is logged as an unsupported file and swallowed, so the
            // job goes on and still adds its progress.
            Context.Info("File not supported");
          }
        }
      }
      Context.CurrentProgress += MaxProgress;
    }
  }
}
