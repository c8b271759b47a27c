using System.Collections.Generic;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    /// <summary>
    /// Base for jobs that read one kind of data from the device into a shared DataUpdate.
    /// </summary>
    internal abstract class BaseReceiveJob : BaseJob, ITransmissionReceiveJob<DataUpdate>
    {
        /// <summary>
        /// One step by default; jobs that report in several stages override this.
        /// </summary>
        public override double MaxProgress
        {
            get { return 1; }
        }

        public abstract void Execute(IDevice device, DataUpdate output);

        protected BaseReceiveJob(DriverContext context) : base(context)
        {
        }

        /// <summary>
        /// A data set the device does not support (null from the base) is thrown as not supported,
        /// so the read skips that set and goes on with the others.
        /// </summary>
        protected new List<T> GetAllFiles<T>(IDevice device, YapDeviceSupportedFileTypes fileType) where T : YapDigiAbstractFile
        {
            return base.GetAllFiles<T>(device, fileType) ?? throw new YapDeviceFileNotSupportedException(fileType.ToString());
        }
    }
}
