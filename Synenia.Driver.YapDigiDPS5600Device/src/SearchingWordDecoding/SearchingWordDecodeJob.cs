/*
 * Decodes a comma-separated searching-word record into a YapDigiSearchingWordFile. Token 3 becomes
 * the word number. Token 5 becomes the font size, converted through ToFontSizeType, and token 6
 * the text; both are wrapped together in a YapDigiDeviceString. Nothing after the text is read,
 * and parse or index failures are caught and stored as corruption on the returned object.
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
namespace Dps5600SearchingWordDecoding
{
    internal sealed class SearchingWordDecodeJob : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SearchingWordDecodeJob (Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice) : base(YapDevice) {}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string Data)
        {
            YapDigiSearchingWordFile RetVal = new YapDigiSearchingWordFile();
            int i = 0;
            string[] TmpSplitted=YapCSVKontroler.Interpretuj(Data, ',').ToArray();
            try
            {
                i++;//0-RefreshDateKJ
                i++;
                i++;
                RetVal.WordNumber=int.Parse(TmpSplitted[i++]);
                i++;//3-1-OK
                YapDigiDeviceString Name = new YapDigiDeviceString();
                // Any integer passes this enum cast without a range check, and ToFontSizeType
                // decides how it maps.
                Name.FontSize = ToFontSizeType((YapDigiDPS5600FontSizeTypes)int.Parse(TmpSplitted[i++]));
                Name.Text = TmpSplitted[i++];
                RetVal.WordName = Name;
                
            }
            catch(Exception e)
            {
                RetVal.IsCorrupted = true;
                // i is one past the failing token, so a non-numeric font size at token 5 is
                // reported as "i: 6".
                RetVal.CorruptedInfo = "i: " + i.ToString() + " - "+e.ToString();
            }


            return RetVal;
        }

    }
}
