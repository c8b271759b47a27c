using System;
using System.Collections;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace TextListProcessing
{
    /// <summary>
    /// Base of the text list processor: the per-format text reads, which the device read
    /// (TextListProcessor.ReadAll) does not use.
    /// </summary>
    internal abstract class TextListProcessorBase
    {
        protected void ReadNetLabelTexts(Hashtable hash, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt tekstów etykiet nie jest obsługiwany.");
        }

        protected void ReadBraritoLabelTexts(Hashtable hash, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt tekstów etykiet Brarito nie jest obsługiwany.");
        }

        protected void ReadTraceabilityTexts(Hashtable hash, IYapDataObjectFile dataFile)
        {
            throw new Exception("Odczyt tekstów identyfikowalności nie jest obsługiwany.");
        }
    }
}
