/*
 * Abstract base for encode jobs; its constructor just passes the device on to the SMTCP encode
 * base.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpEncoding
{
  internal abstract class EncodeJobBase : YapDigiSMTCPAbstractEncodeJob
  {
    public EncodeJobBase(YapDigiAbstractDevice o) : base(o)
    {
    }
  }
}
