/*
 * Encodes a print-format list entry as one comma-separated line for the device. The stream
 * overload builds the line: today's date, an empty field, a fixed 0, the format number, the delete
 * flag, an empty field and the quoted name. The string overload runs the stream overload into a
 * memory stream, reads the text back in the same encoding and appends it to the caller's string.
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

namespace PrintFormatListEncoding
{
	internal sealed class PrintFormatListEncodeJob : Dps5600EncodeJobBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PrintFormatListEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice YapDevice)  : base (YapDevice) { }
			
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile DeviceData, ref string InterfaceData)
		{
			// Round-tripping through a MemoryStream reuses the stream overload unchanged. The seek
			// back to the start is needed before reading. TrimEnd removes the CRLF added by
			// WriteLine, and += appends to what InterfaceData already holds rather than replacing
			// it.
			MemoryStream Str = new MemoryStream();
			ProcessJob(DeviceData, Str);
			Str.Seek(0, SeekOrigin.Begin);
			StreamReader SR = new StreamReader(Str, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));
			InterfaceData += SR.ReadToEnd().TrimEnd(new char[] { '\r', '\n' });
			Str.Close();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile DeviceData, Stream InterfaceData)
		{
			YapDigiPrintFormatListFile TmpDeviceData = DeviceData as YapDigiPrintFormatListFile;
            System.String TmpInterfaceData = String.Empty;
            // The local clock gives eight digits in year, month, day order.
            TmpInterfaceData += DateTime.Now.ToString("yyyyMMdd") + ",";
            TmpInterfaceData += ",";
            TmpInterfaceData += "0,";     

            TmpInterfaceData += TmpDeviceData.PrintFormatNumber + ",";            
            // Convert.ToByte turns the bool into 1 or 0.
            TmpInterfaceData += Convert.ToByte(TmpDeviceData.FlagForDeleting) + ",";
            TmpInterfaceData += ",";
            
            // The name is cut to at most 30 characters after quote doubling, so a doubled quote
            // counts as two characters; a cut never splits one.
            int MT = 30;
            string wordex = TmpDeviceData.PrintFormatName.Text;
            wordex=wordex.Replace("\"", "\"\"");
                int lenn = wordex.Length;                
                // An even piece count from Split means an odd number of quotes in the kept part.
                // For example, 29 letters followed by a quote doubled to two make 31 characters.
                // The first 30 hold one quote, Split returns 2 pieces, and lenn becomes 29.
                if (lenn > MT) { lenn = MT; if (wordex.Substring(0, lenn).Split('"').Length % 2 == 0) lenn--; }
                
                TmpInterfaceData += "\"";
                
                for (int i = 0; i < lenn; i++,MT--) 
                { 
                    TmpInterfaceData += wordex[i].ToString();
                
                
                }
                
                TmpInterfaceData += "\",";

           // The encoding comes from Device.EncodingCharacters. The writer is flushed but not
           // closed, so the caller's stream stays usable, which the string overload relies on when
           // it seeks and reads afterwards.
           StreamWriter TmpFilePath = new StreamWriter(InterfaceData, System.Text.Encoding.GetEncoding((int)Device.EncodingCharacters));

            TmpFilePath.WriteLine(TmpInterfaceData);
            TmpFilePath.Flush();
		}
	}
}
