using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Classe Base pára Codificação da Impressora YapDigi SM510.02 através de TCP/IP. 
    /// Última Alteração: 31/10/2018.
    /// </summary>
    internal abstract class YapDigiSM51002AbstractEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        #region Construção

        /// <summary>
        /// Construtor padrão da classe YapDigiSM51002AbstractEncodeJob;
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="device"></param>
        protected YapDigiSM51002AbstractEncodeJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion //Construção
    }
}
