/*
 * Turns a print-format file into one comma-separated record and writes it as a single line to the
 * stream. The record holds a date stamp, fixed header fields, the label size, gap and pre-print,
 * padding fields, then one bracketed entry for each field id from 39 to 232. Active fields are
 * written by the PrintFormatEncoding2 encoder, which appends to the same string; every other id
 * gets a placeholder.
 */
using Synenia.Driver.YapDigiDevice.Enums;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDPSDevice.LCD;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace PrintFormatEncoding
{
	#region PrintFormatEncodeJob
	internal sealed class PrintFormatEncodeJob : YapDigiDPSAbstractEncodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PrintFormatEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiPrintFormatFile printFormat = file as YapDigiPrintFormatFile;
			// Each field is appended together with its comma, so the line ends in one. A 58 by 40
			// format gives PF_NAME 58X40 and PFS_LEN 5.
			string line = string.Empty;
			
			//번호
			line += DateTime.Now.ToString("yyyyMMdd") + ",";
			//파일명
			line += "" + ",";
			//MTYPE
			line += "0" + ",";
			//TYPE
			line += ((int)GetLabelType(printFormat.LabelType) - 30) + ",";
			//DELETE
			line += Convert.ToByte(printFormat.FlagForDeleting) + ",";
			//PFS_LEN
			line += ((int)(printFormat.PrintFormatWidth + "X" + printFormat.PrintFormatHeight).Length) + ",";
			//PF_NAME
			line += string.Format("{0}X{1}", printFormat.PrintFormatWidth, printFormat.PrintFormatHeight) + ",";
			//LABEL SIZE
			line += string.Format("{0}", printFormat.PrintFormatWidth) + ",";
			line += string.Format("{0}", printFormat.PrintFormatHeight) + ",";
			line += string.Format("{0}", printFormat.GAP) + ",";
			line += string.Format("{0}", printFormat.PrePrint) + ",";
			// Twenty zero fields follow, then seven empty ones. Fields are positional, so changing
			// their count shifts every later field.
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0) + ",";
			line += string.Format("{0}", 0)+ ",";
			line += string.Format("{0}", 0)+ ",";
            for (int padding = 0; padding < 7; padding++)
            {
                line += ",";
            }
            // Ids 39 through 232, 194 entries, are cast to YapDigiDPSFieldNames. Only the first
            // field whose name matches is used.
            for (int fieldId = 39; fieldId < 233; fieldId++)
            {
                YapDigiPrintFormatField field = printFormat.Fields.FirstOrDefault(candidate => candidate.Fieldname == GetFieldName((YapDigiDPSFieldNames)fieldId));
                // A missing field, or one with Status 0, gets its id, four zeros and ten empty
                // subfields.
                if (field == null || field.Status == 0)
                {
                    line += "「" + fieldId + "|0|0|0|0||||||||||」" + ",";
                }
                else
                {
                    line += "「";
                    // A new encoder for each field appends that field's subfields to line by ref,
                    // between the opening bracket and the closing |」.
                    PrintFormatEncoding2.PrintFormatEncodeJob fieldJob = new PrintFormatEncoding2.PrintFormatEncodeJob(Device);
                    fieldJob.ProcessJob(field, ref line);
                    line += "|」" + ",";
                }
            }
			// The device's EncodingCharacters value is the code page. Flush is needed because the
			// writer is not disposed here.
			StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
			writer.WriteLine(line);
			writer.Flush();
		}
	}
	#endregion
}
