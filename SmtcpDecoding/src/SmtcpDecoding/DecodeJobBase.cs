/*
 * Abstract base for decode jobs; its constructor just passes the device on to the SMTCP decode
 * base.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpDecoding
{
  internal abstract class DecodeJobBase : YapDigiSMTCPAbstractDecodeJob
  {
    public DecodeJobBase(YapDigiAbstractDevice o) : base(o)
    {
    }
  }
}
