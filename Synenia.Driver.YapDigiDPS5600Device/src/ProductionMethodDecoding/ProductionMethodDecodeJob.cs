/*
 * Decodes a comma-separated production-method record into a YapDigiProductionMethodFile. Token 3
 * gives the method number. Token 6 gives a device font size, converted through ToFontSizeType, and
 * token 7 the name text; both are stored together as one YapDigiDeviceString. Parse or index
 * failures are caught and recorded in IsCorrupted and CorruptedInfo instead of being thrown.
 */
using System;
using System.Linq;
using System.IO.Ports;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;

using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Dps5600Printing;

namespace ProductionMethodDecoding
{
    internal sealed class ProductionMethodDecodeJob : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProductionMethodDecodeJob (Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice) : base(YapDevice) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string Data)
        {
            YapDigiProductionMethodFile RetVal = new YapDigiProductionMethodFile();
            int i = 0;
            string[] TmpSplitted=YapCSVKontroler.Interpretuj(Data, ',').ToArray();
            try
            {
                i++;//0-RefreshDateKJ
                i++;
                i++;
                // Two positions are skipped after the number, so the font size comes from token 6
                // and the name from token 7.
                RetVal.ProductionMethodNumber=int.Parse(TmpSplitted[i++]);
                i++;//3-1-OK,2-0-DeleteOnly
                i++;//4-1-OK
                YapDigiDeviceString Name = new YapDigiDeviceString();
                // Any integer passes this enum cast without a range check, and ToFontSizeType
                // decides how it maps.
                Name.FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(TmpSplitted[i++]));
                Name.Text = TmpSplitted[i++];
                RetVal.ProductionMethodName = Name;
                // The remaining increments only move the cursor, so a record that ends right after
                // the name still decodes without error.
                i++; //7 Font Style
                i++; //8 undefined
                
            }
            catch(Exception e)
            {
                RetVal.IsCorrupted = true;
                // i is one past the failing token, so a non-numeric font size at token 6 is
                // reported as "i: 7".
                RetVal.CorruptedInfo = "i: " + i.ToString() + " - "+e.ToString();
            }


            return RetVal;
        }
       
    }
}
