/*
 * Builds one comma-separated text line from a print format file and writes it to the given stream.
 * The line opens with header columns: today's date, fixed values, a label-type code, the delete
 * flag, the size text and its length, width, height, gap and pre-print, then a run of zeros. Seven
 * empty columns follow, then one bracketed entry for each field id from 39 to 232. Fields that are
 * found and in use are encoded by a per-field CSV job that appends to the same string; all other
 * ids get a fixed placeholder entry. The finished line is written with the device's character
 * encoding and flushed.
 */
using System.IO;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.CustomDataGeneratorTypes;
using Synenia.Driver.YapDigiDPSDevice.Files;
using Synenia.Driver.YapDigiDPSDevice.Jobs.PrintFormat;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using System;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodePrintFormatCsvJob : YapDigiDPSAbstractEncodeJob
    {
        #region Constructors
        public YapDigiDPSEncodePrintFormatCsvJob(YapDigiAbstractDevice device)
            : base(device)
        { }
        #endregion

        #region YapDeviceAbstractEncodeJob Overrides
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The "as" cast yields null when the file is not a YapDigiPrintFormatFile, and the
            // first member access on file then throws a NullReferenceException.
            var file = supportedFile as YapDigiPrintFormatFile;
            string line = string.Empty;
            YapDigiPrintFormatField field;

            // ヘッダー20（基本情報）
            line += DateTime.Now.ToString("yyyyMMdd") + ","; // No.1
            line += ",";                                      // No.2
            line += "0,";                                     // No.3

            // ヘッダー21（色設定用情報）
            line += (Convert.ToInt32(GetLabelType(file.LabelType)) - 30).ToString() + ","; // No.4
            line += Convert.ToByte(file.FlagForDeleting) + ",";                                     // No.5
            // No.6 is the character count of the size text built for No.7; for example, width 40
            // and height 30 give "40X30", so this column holds "5,".
            line += ((file.PrintFormatWidth.ToString() + "X" + file.PrintFormatHeight.ToString()).Length).ToString() + ","; // No.6
            line += file.PrintFormatWidth.ToString() + "X" + file.PrintFormatHeight.ToString() + ",";                       // No.7
            line += file.PrintFormatWidth.ToString() + ",";                                                                 // No.8
            line += file.PrintFormatHeight.ToString() + ",";                                                                // No.9
            line += file.GAP.ToString() + ",";                                                                              // No.10
            line += file.PrePrint.ToString() + ",";                                                                         // No.11
            line += "0,";                                                                                                   // No.12
            line += "0,";                                                                                                   // No.13
            line += "0,";                                                                                                   // No.14
            line += "0,";                                                                                                   // No.15
            line += "0,";                                                                                                   // No.16
            line += "0,";                                                                                                   // No.17
            line += "0,";                                                                                                   // No.18
            line += "0,";                                                                                                   // No.19
            line += "0,";                                                                                                   // No.20
            line += "0,";                                                                                                   // No.21
            line += "0,";                                                                                                   // No.22
            line += "0,";                                                                                                   // No.23
            line += "0,";                                                                                                   // No.24
            line += "0,";                                                                                                   // No.25
            line += "0,";                                                                                                   // No.26
            line += "0,";                                                                                                   // No.27
            line += "0,";                                                                                                   // No.28
            line += "0,";                                                                                                   // No.29
            line += "0,";                                                                                                   // No.30
            line += "0,";                                                                                                   // No.31
            // The 31 numbered header columns plus these seven empty ones make 38 columns, so the
            // field entries start at column 39, matching the first fieldId of the loop below.
            for (var i = 0; i < 7; i++) // ダミー
            {
                line += ",";
            }

            // フィールド情報
            for (var fieldId = 39; fieldId < 233; fieldId++)
            {
                // Each id is cast to the field-name enum and mapped to a name; FirstOrDefault
                // takes the first field with that name, or null if none matches.
                field = file.Fields.FirstOrDefault(x => x.Fieldname == this.GetFieldName((YapDigiDPSFieldNames)fieldId));
                if (field != null && field.Status != Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums.YapStatusTypes.Unused)
                {
                    // A used field's entry is framed by 「 and |」 and ends with a comma; the nested
                    // job writes the body into the same string through the ref parameter, so the
                    // order of these three steps sets the entry layout.
                    line += "「";
                    new YapDigiDPSEncodePrintFormatFieldCsvJob(this.Device).ProcessJob(field, ref line);
                    line += "|」,";
                }
                else
                {
                    // Missing or unused fields still take a slot, so all 194 ids from 39 to 232
                    // always appear: the id, four zeros and ten empty values, e.g.
                    // "「39|0|0|0|0||||||||||」,".
                    line += "「" + fieldId.ToString() + "|0|0|0|0||||||||||」,";
                }
            }

            // WriteLine adds the line terminator after the trailing comma of the last entry, and
            // Flush pushes the buffered text into dataStream, because the writer is not disposed
            // here.
            var writer = new StreamWriter(dataStream, this.CharacterEncoding);
            writer.WriteLine(line);
            writer.Flush();
        }
        #endregion
    }
}
