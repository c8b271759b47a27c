/*
 * Returns a new YapDigiTraceabilityFile without reading any field: the record is split, but the
 * try block is empty, so nothing is assigned and the catch cannot run.
 */
using System;
using System.Linq;
using SmftpDecoding;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace TraceabilityFileReading
{
    /// <summary>
    /// Środowisko pracy ftp smf
    /// </summary>
    internal sealed class TraceabilityFileReader : SmftpDecodeJobBase
    {
        public TraceabilityFileReader(YapDigiAbstractDevice device) : base(device)
        {   /// Do nothing
        }

        /// <summary>
        /// Wykonaj właściwa operację
        /// </summary>
        /// <param name="input">Wejśćie danch</param>
        public override YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiTraceabilityFile inputObject = new YapDigiTraceabilityFile();
            int i = 0;

            // Interpretuj runs outside the try, so any exception it throws goes to the caller.
            string[] splitString = YapCSVKontroler.Interpretuj(input, ',').ToArray();

            try
            {
            }
            catch (Exception e)
            {
                inputObject.IsCorrupted = true;
                inputObject.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            // The result carries only the values of a newly constructed object.
            return inputObject;
        }
    }
}
