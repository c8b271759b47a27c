/*
 * Holds the device a job works for and gives the encode and decode jobs that device's character
 * encoding.
 */
using System.Text;

namespace Synenia.Driver.YapDigiDevice.Jobs
{
    public abstract class DigiJob
    {
        /// <summary>
        /// Read from the device on every access, so it follows any change to the device's encoding.
        /// </summary>
        public Encoding CharacterEncoding
        {
            get { return this.Device.CharacterEncoding; }
        }
        public YapDigiAbstractDevice Device { get; private set; }

        protected DigiJob(YapDigiAbstractDevice device)
        {
            this.Device = device;
        }
    }
}
