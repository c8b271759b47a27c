using System;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Represents job that encodes specification file to Tcp device readable format
    /// </summary>
    /// <seealso cref="Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractEncodeJob"/>
    sealed class YapDigiSMTCPEncodeSpecificationTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        #region							Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiSMTCPEncodeSpecificationTcpJob"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        public YapDigiSMTCPEncodeSpecificationTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #endregion						Constructors


        #region							Methods

        /// <summary>
        /// Processes the job.
        /// </summary>
        /// <param name="supportedFile">The  supported file.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="i">The relative start iterator.</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref Byte[] buffer, ref Int32 i)
        {
            // do nothing because specification file is not supported by Tcp device
        } // void ProcessJob()

        #endregion						Methods
    } // class YapDigiSMTCPEncodeSpecificationTcpJob
} // namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
