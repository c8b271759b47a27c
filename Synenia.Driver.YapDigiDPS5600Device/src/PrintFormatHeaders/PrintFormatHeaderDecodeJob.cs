/*
 * Reads only the header of a print-format record. After splitting the comma-separated data, it
 * takes the format number from token 3 and sets no other property of the returned
 * YapDigiPrintFormatFile. A missing or non-numeric token 3 is caught and reported through
 * IsCorrupted and CorruptedInfo.
 */
using System;
using System.Linq;
using System.IO.Ports;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Dps5600Printing;
namespace PrintFormatHeaders
{
    internal sealed class PrintFormatHeaderDecodeJob : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PrintFormatHeaderDecodeJob (Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice) : base(YapDevice) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string Data)
        {
            YapDigiPrintFormatFile RetVal = new YapDigiPrintFormatFile();
            int i = 0;
            string[] TmpSplitted=YapCSVKontroler.Interpretuj(Data, ',').ToArray();
            try
            {
                i++;//0-RefreshDateKJ
                i++;
                i++;
                // The increments after this line only move the cursor and no later token is read,
                // so a record with just four tokens decodes without error.
                RetVal.PrintFormatNumber=int.Parse(TmpSplitted[i++]);
                i++;//3-1-OK,2-0-DeleteOnly
                i++;//4-1-OK
                i++;
                

            }
            catch(Exception e)
            {
                RetVal.IsCorrupted = true;
                // i is one past the failing token, so a non-numeric token 3 is reported as "i: 4".
                RetVal.CorruptedInfo = "i: " + i.ToString() + " - "+e.ToString();
            }


            return RetVal;
        }
       
    }
}
