/*
 * Decodes a comma-separated production-place record into a YapDigiProductionPlaceFile. Token 3 is
 * the place number, token 5 the font size and token 6 the place name. The name is added as a new
 * YapDigiDeviceString in PlaceNames. Exceptions during parsing mark the result corrupted and
 * record the cursor position and the exception text.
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
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Dps5600Printing;
namespace Dps5600ProductionPlaceDecoding
{
    internal sealed class ProductionPlaceDecodeJob : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProductionPlaceDecodeJob (Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice) : base(YapDevice) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string Data)
        {
            YapDigiProductionPlaceFile RetVal = new YapDigiProductionPlaceFile();
            int i = 0;
            string[] TmpSplitted=YapCSVKontroler.Interpretuj(Data, ',').ToArray();
            try
            {
                i++;//0-RefreshDateKJ
                i++;
                i++;
                RetVal.PlaceNumber=int.Parse(TmpSplitted[i++]);
				i++;//3-1-OK,2-0-DeleteOnly
				// The new entry is filled through index 0, which is that entry only when
				// PlaceNames starts empty.
				RetVal.PlaceNames.Add(new YapDigiDeviceString());
                // Only one position is skipped after the number, so the font size is token 5 and
                // the name token 6.
                RetVal.PlaceNames[0].FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(TmpSplitted[i++]));
                RetVal.PlaceNames[0].Text = TmpSplitted[i++];
				i++; //7-1-Styl

            }
            catch(Exception e)
            {
                RetVal.IsCorrupted = true;
                // i is one past the failing token, so a bad font size at token 5 is reported as
                // "i: 6".
                RetVal.CorruptedInfo = "i: " + i.ToString() + " - "+e.ToString();
            }


            return RetVal;
        }

    }
}
