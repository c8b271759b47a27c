/*
 * Encodes a YapDigiProductionPlaceFile as one comma-separated device line. It writes the date, an
 * empty field, a fixed 0, the place number, the delete flag and the font size of the first name.
 * Then comes one quoted field holding every entry of PlaceNames joined by spaces. A shared budget
 * of 110 characters covers the joined text, so later names are shortened or dropped once earlier
 * ones use it up.
 */
using System;
using System.IO.Ports;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;

namespace Dps5600ProductionPlaceEncoding
{
	internal sealed class ProductionPlaceEncodeJob : Dps5600EncodeJobBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ProductionPlaceEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice)  : base (YapDevice) { }
			
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile DeviceData, Stream InterfaceData)
		{
			YapDigiProductionPlaceFile TmpDeviceData = DeviceData as YapDigiProductionPlaceFile;
            System.String TmpInterfaceData = String.Empty;
            TmpInterfaceData += DateTime.Now.ToString("yyyyMMdd") + ",";
            TmpInterfaceData += ",";
            TmpInterfaceData += "0,";     

            TmpInterfaceData += TmpDeviceData.PlaceNumber + ",";            
            TmpInterfaceData += Convert.ToByte(TmpDeviceData.FlagForDeleting) + ",";

            // Only PlaceNames[0] supplies the font size, so the list must hold at least one entry
            // or this index throws.
            TmpInterfaceData += (int)ToDps5600FontSizeType(TmpDeviceData.PlaceNames[0].FontSize) + ",";
            int MT = 110;
            string word;
            
                // Each separator space and each copied character take one from MT, so MT holds
                // what is left of the 110. If the first name uses 108 characters, the space leaves
                // 1, and a second name "Hall" adds only "H".
                for (int y = 0; y < TmpDeviceData.PlaceNames.Count; y++)
                {
                    if (y == 0) 
                    { 
                    TmpInterfaceData += "\"";
                    
                    }
                    else 
                    { 
                    TmpInterfaceData += " "; 
                    MT--;
                    }
                    
                    word = TmpDeviceData.PlaceNames[y].Text;
                    word=word.Replace("\"", "\"\"");
                    int len = word.Length;                
                    // Once the budget is spent, the next separator drives MT to -1, making len
                    // negative. The len > 0 check keeps Substring from receiving that value, and
                    // the copy loop then adds nothing.
                    if (len > MT) { len = MT; if (len > 0 && word.Substring(0, len).Split('"').Length % 2 == 0) len--; }
                    
                    for (int i = 0; i < len; i++,MT--) 
                    { 
                        TmpInterfaceData += word[i].ToString();
                    }
                
                
                }
                
                // This closes the single quoted field and adds one empty trailing field.
                TmpInterfaceData += "\",";
                TmpInterfaceData += ",";

           // The writer uses the device code page and is flushed but not closed, so the caller
           // keeps the stream.
           StreamWriter TmpFilePath = new StreamWriter(InterfaceData, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));

            TmpFilePath.WriteLine(TmpInterfaceData);
            TmpFilePath.Flush();
		}
	}
}
