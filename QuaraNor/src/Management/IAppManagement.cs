using System;
using System.Linq;

namespace QuaraNor.Management
{
    /// <summary>
    /// Management functions controlling physical payment terminal.
    /// </summary>
    public interface IAppManagement
    {
        /// <summary>
        /// Function checks connectivity with this application. 
        /// It should return something only if this application is running. 
        /// </summary>
        /// <returns>String "OK".</returns>
        string ConnectionTest();

        /// <summary>
        /// Compute message authentication code with specific Triple DES key loaded into terminal.
        /// </summary>
        /// <param name="keyID">Triple DES key index. Valid values are from 1 to 8</param>
        /// <param name="data">Data to be signed (must be exactly 8 bytes long)</param>
        /// <returns>Calculated MAC. The length is exactly 8 bytes</returns>
        byte [] ComputeMAC(int keyID, byte [] data);
    }
}
