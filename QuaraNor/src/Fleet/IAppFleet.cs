using System;

namespace QuaraNor.Fleet {
    /// <summary>
    /// Printing and logo loading on the receipt printer through the fleet service.
    /// </summary>
    public interface IAppFleet {

        /// <exception cref="WsBridgeException"/>
        string ConnectionTest();

        /// <exception cref="WsBridgeException"></exception>
        void PrintReceipt(string text, APPTRX_FLAGS flags = APPTRX_FLAGS.NONE);

        /// <exception cref="WsBridgeException"></exception>
        /// <exception cref="System.OutOfMemoryException">
        /// Za mało pamięci do wykonania operacji.
        /// </exception>
        void LoadGraphics(System.Drawing.Image image, bool resize, APPTRX_FLAGS flags = APPTRX_FLAGS.NONE);
    }
}
