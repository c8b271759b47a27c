using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Classe Base para Decodificação da Impressora YapDigi SM510.02 através de TCPIP. 
    /// Última Alteração: 31/10/2018.
    /// </summary>
    internal abstract class YapDigiSM51002AbstractDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        #region Construcão

        /// <summary>
        /// Construtor padrão da classe YapDigiSM51002AbstractDecodeJob;
        /// Última Alteração: 31/10/2018.
        /// </summary>
        /// <param name="device">Dispositivo.</param>
        protected YapDigiSM51002AbstractDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #endregion //Construcão
    }
}
