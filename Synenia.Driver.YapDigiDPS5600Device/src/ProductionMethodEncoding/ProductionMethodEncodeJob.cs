/*
 * Encodes a YapDigiProductionMethodFile as one comma-separated device line and writes it to the
 * given stream in the device's encoding. In order the fields are the current date, an empty field,
 * a fixed 0, the method number, the delete flag, an empty field, the font size code, the quoted
 * name and trailing empty fields. The number, font size and name sit at positions 3, 6 and 7,
 * where ProductionMethodDecodeJob reads them.
 */
using System;
using System.IO.Ports;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;

using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;

namespace ProductionMethodEncoding
{
	internal sealed class ProductionMethodEncodeJob : Dps5600EncodeJobBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ProductionMethodEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice)  : base (YapDevice) { }
			
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile DeviceData, Stream InterfaceData)
		{
			YapDigiProductionMethodFile TmpDeviceData = DeviceData as YapDigiProductionMethodFile;
            System.String TmpInterfaceData = String.Empty;
            TmpInterfaceData += DateTime.Now.ToString("yyyyMMdd") + ",";
            TmpInterfaceData += ",";
            TmpInterfaceData += "0,";     

            TmpInterfaceData += TmpDeviceData.ProductionMethodNumber + ",";            
            // Convert.ToByte writes the delete flag as 1 or 0.
            TmpInterfaceData += Convert.ToByte(TmpDeviceData.FlagForDeleting) + ",";
            TmpInterfaceData += ",";
               
                // ToDps5600FontSizeType converts the stored font size back to the device enum, and
                // its integer value is written.
                TmpInterfaceData += (int)ToDps5600FontSizeType(TmpDeviceData.ProductionMethodName.FontSize) + ",";
                // The name is cut to at most 80 characters after quote doubling, never splitting a
                // doubled quote.
                int MT = 80;
                string word = TmpDeviceData.ProductionMethodName.Text;
                word=word.Replace("\"", "\"\"");
                int len = word.Length;                
                // An 85-character name without quotes is cut to 80. If character 80 is the first
                // half of a doubled quote, the prefix holds an odd number of quotes, Split returns
                // an even count, and len drops to 79.
                if (len > MT) { len = MT; if (word.Substring(0, len).Split('"').Length % 2 == 0) len--; }
                TmpInterfaceData += "\"";
                
                for (int i = 0; i < len; i++,MT--) 
                { 
                    TmpInterfaceData += word[i].ToString();
                }
                
                TmpInterfaceData += "\",";
                // Together with the comma after the closing quote, these leave empty fields after
                // the name.
                TmpInterfaceData += ",";
                TmpInterfaceData += ",";

           // The writer is flushed but not closed, so the stream stays with the caller.
           StreamWriter TmpFilePath = new StreamWriter(InterfaceData, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));

            TmpFilePath.WriteLine(TmpInterfaceData);
            TmpFilePath.Flush();
		}
	}
}
