/*
 * Decodes one comma-separated print-format record from the device into a YapDigiPrintFormatFile. A
 * single cursor i walks the tokens in a fixed order: skipped positions, the label type, four
 * dimensions, a block of skipped positions, and then a long run of field tokens. Each field token
 * is handed to its own PrintFormatFieldParser. An exception inside the try does not propagate; it
 * marks the returned object corrupted, so callers must check IsCorrupted.
 */
using System;
using System.Linq;
using System.IO.Ports;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Dps5600Printing;

namespace PrintFormatDecoding
{
    internal sealed class PrintFormatDecodeJob : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PrintFormatDecodeJob (Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice) : base(YapDevice) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string Data)
        {
            YapDigiPrintFormatFile RetVal = new YapDigiPrintFormatFile();
            int i = 0;
            string[] TmpSplitted = YapCSVKontroler.Interpretuj(Data, ',').ToArray();
            PrintJobFields.PrintFormatFieldParser jd;
            try
            {
                i++;
                i++;
                i++;
                // Token 3 holds the label type, and adding 30 maps the device's number onto
                // YapDigiDPSLabelTypes. For example, token "2" becomes enum value 32, which
                // GetLabelType then converts.
                RetVal.LabelType = GetLabelType((YapDigiDPSLabelTypes)(int.Parse(TmpSplitted[i++]) + 30));

                i++;
                i++;//5
                i++;//6
                // double.Parse uses the invariant culture, so the device's decimal separator is read
                // the same on every machine.
                RetVal.PrintFormatWidth = double.Parse(TmpSplitted[i++], System.Globalization.CultureInfo.InvariantCulture);//7                
                RetVal.PrintFormatHeight = double.Parse(TmpSplitted[i++], System.Globalization.CultureInfo.InvariantCulture);
                RetVal.GAP = double.Parse(TmpSplitted[i++], System.Globalization.CultureInfo.InvariantCulture);
                RetVal.PrePrint = double.Parse(TmpSplitted[i++], System.Globalization.CultureInfo.InvariantCulture);//10
                // These twenty increments skip positions 11 to 30, and the loop below skips 31 to
                // 37, leaving i at 38 where the field tokens start.
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                for (int x = 0; x < 7; x++)
                {
                    i++;

                }
                // Runs 194 times (x from 39 up to 232), reading field tokens 38 through 231. x
                // only counts and never indexes, so a record shorter than 232 tokens throws from
                // the indexer into the catch.
                for (int x = 30 + 9; x < 30 + 203; x++)
                { jd = new PrintJobFields.PrintFormatFieldParser(Device);
                    RetVal.Fields.Add((YapDigiPrintFormatField)jd.ProcessJob(TmpSplitted[i++]));
                }

                // Corruption of any field carries over to the file: IsCorrupted becomes true, and
                // each corrupted field's CorruptedInfo is appended in field order with no
                // separator.
                foreach(YapDigiPrintFormatField field in RetVal.Fields)
                {
                    if(field.IsCorrupted)
                    {

                    RetVal.IsCorrupted = field.IsCorrupted;
                    RetVal.CorruptedInfo += field.CorruptedInfo;
                    }
                }

            }
            catch(Exception e)
            {
                RetVal.IsCorrupted = true;
                // TmpSplitted[i++] increments i before the element is read or parsed, so the
                // reported value is one past the failing token. A bad width at token 7 gives "i:
                // 8". Fields parsed before the failure stay in Fields.
                RetVal.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }


            return RetVal;
        }
       
    }
}
