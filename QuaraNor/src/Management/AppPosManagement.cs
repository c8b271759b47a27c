/*
 * Management-side calls into the native bridge: a connection test and a MAC computation over a
 * caller buffer. Both call PBWrapper directly and turn a non-OK status into an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaraNor.Management
{
    class AppPosManagement : IAppManagement
    {
        internal AppPosManagement(BrateVel bratevel) { }

        #region IAppManagement Members
        public string ConnectionTest()
        {
            // The 8-space buffer is passed by ref and filled by the native call. The first
            // argument is 0 here and 1 in the payment version.
            string test_string = new string(' ', 8);
            uint ret_code = PBWrapper.ConnectionTest(0, ref test_string);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "ConnectionTest");
            return test_string;
        }

        public byte[] ComputeMAC(int keyID, byte[] data)
        {
            int macKeyType = -1;
            // Two unmanaged buffers hold the copied input and the 8-byte result. The finally block
            // frees both, even when the status check throws.
            IntPtr psrc = Marshal.AllocHGlobal(data.Length);
            IntPtr pdest = Marshal.AllocHGlobal(8);
            try
            {
                Marshal.Copy(data, 0, psrc, data.Length);
                PBWrapper.MgrAppComputeMAC(keyID, psrc, data.Length, ref macKeyType, pdest);
                // The int returned through the ref argument decides success. It is cast to
                // TRX_STATUS, and only OK leads to copying the 8 result bytes out.
                TRX_STATUS ret_code = BrateVel.EnumCast<TRX_STATUS>(macKeyType);
                if (ret_code == TRX_STATUS.OK)
                {
                    byte[] ret_data = new byte[8];
                    Marshal.Copy(pdest, ret_data, 0, 8);
                    return ret_data;
                }
                throw new Exception("Błąd operwcji oblicznia mac: " + ret_code.ToString());
            }
            finally
            {
                Marshal.FreeHGlobal(psrc);
                Marshal.FreeHGlobal(pdest);
            }
        }

        #endregion
    }
}
