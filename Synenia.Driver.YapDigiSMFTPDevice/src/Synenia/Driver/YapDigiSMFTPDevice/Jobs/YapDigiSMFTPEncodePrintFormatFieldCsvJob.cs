/*
 * Writes a print format field as one CSV line, in the column order the print format field decoder
 * reads. The field name is first mapped to a device field kind, and a kind code of zero or less
 * stops the method before anything is written. Sizes are read from a clone, which is passed to the
 * device's UpadateFieldSize together with its text record when that record number is positive. On
 * the SMFTP device the size columns swap for 90 and 270 degrees, and two end-coordinate columns
 * follow the thickness.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodePrintFormatFieldCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodePrintFormatFieldCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiPrintFormatField file = supportedFile as YapDigiPrintFormatField;

            // Sets plain text fields to 0 degrees on the caller's own object, before the clone is
            // made. Both the angle column and the end coordinates below then use 0 degrees.
            if (file.Fieldname == YapFieldNames.pText)
            {
                file.Angle = YapAngleTypes._0Degrees;
            }
            
            String line = String.Empty;
            line = line + file.PrintFormatNumber.ToString() + ",";
            Boolean isTotalLabel;
            // Returns the device kind and, through isTotalLabel, the flag written to column 3. The
            // decoder passes that flag back into GetFieldName.
            YapDigiSMFTPFieldNames fieldname = this.GetFieldName(file.Fieldname, out isTotalLabel);
            Int32 fieldCode = (Int32)fieldname;
            if (fieldCode > 0)
            {
                line = line + fieldCode.ToString() + ",";
            }
            else
            {
                return;
            }
            // Coordinates are rounded to whole numbers with Math.Round, which rounds halves to
            // even: 12.5 becomes 12 and 13.5 becomes 14.
            line = line + Math.Round(file.Y, 0).ToString() + ",";
            // The total-label flag and the deletion flag each become 0 or 1.
            line = line + Convert.ToByte(isTotalLabel).ToString() + ",";
            line = line + Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            line = line + Math.Round(file.X, 0).ToString() + ",";
            
            line = line + ((int)GetAngleType(file.Angle)).ToString() + ",";
            line = line + ((int)GetStatusType(file.Status)).ToString() + ",";
            line = line + ((int)GetFontSize(file.CharacterSize)).ToString() + ",";
            YapDigiPrintFormatField source = null;
            // The size columns are read from this clone, so any size update below stays off the
            // caller's field.
            source = file.Clone<YapDigiPrintFormatField>();
            // Only a positive text record number triggers the device size update. Otherwise the
            // clone keeps the field's stored width and height.
            if (file.TextFile.RecordNumber > 0)
            {
                this.Device.UpadateFieldSize(source, source.TextFile);
            }
            // SMFTP writes height first for fields turned 90 or 270 degrees and width first
            // otherwise. For example, a 90 degree field 30 wide and 10 high writes 10, then 30.
            // Other devices always write width, then height.
            if (this.Device.DeviceType == "SMFTP")
            {
                if (file.Angle == YapAngleTypes._90Degrees ||file.Angle == YapAngleTypes._270Degrees)
                {
                    line = line + Math.Round(source.Height, 0) + ",";
                }
                else
                {
                    line = line + Math.Round(source.Width, 0) + ",";
                }
            }
            else
            {
                line = line + Math.Round(source.Width, 0) + ",";
            }
            if (this.Device.DeviceType == "SMFTP")
            {
                if (file.Angle == YapAngleTypes._90Degrees ||file.Angle == YapAngleTypes._270Degrees)
                {
                    line = line + Math.Round(source.Width, 0) + ",";
                }
                else
                {
                    line = line + Math.Round(source.Height, 0) + ",";
                }
            }
            else
            {
                line = line + Math.Round(source.Height, 0) + ",";
            }
            // Frame thickness is capped at 9, so 12 is written as 9. Smaller values pass through
            // unchanged.
            if (file.ThicknessFrame > 9)
            {
                line = line + ((9)).ToString() + ",";
            }
            else
            {
                line = line + file.ThicknessFrame + ",";
            }
            // On SMFTP an end X column follows; other device types write neither end column. The
            // end X is X plus width at 0 degrees, X minus width at 180, X plus height at 270 and X
            // minus height at 90. For example, X 20 with width 100 at 0 degrees gives 120.
            if (this.Device.DeviceType == "SMFTP" && file.Angle == YapAngleTypes._270Degrees)
            {
                line = line + Math.Round((source.Height + file.X), 0).ToString() + ",";
            }
            if (this.Device.DeviceType == "SMFTP" && file.Angle == YapAngleTypes._90Degrees)
            {
                line = line + Math.Round((-source.Height + file.X), 0).ToString() + ",";
            }
            if (this.Device.DeviceType == "SMFTP" && file.Angle == YapAngleTypes._180Degrees)
            {
                line = line + Math.Round((file.X - source.Width), 0).ToString() + ",";
            }
            if (this.Device.DeviceType == "SMFTP" && file.Angle == YapAngleTypes._0Degrees)
            {
                line = line + Math.Round((source.Width + file.X), 0).ToString() + ",";
            }
            // The end Y is Y plus width at 90 degrees, Y minus width at 270, Y minus height at 180
            // and Y plus height at 0. For example, Y 40 with height 50 at 0 degrees gives 90.
            if (this.Device.DeviceType == "SMFTP" && file.Angle == YapAngleTypes._90Degrees)
            {
                line = line + Math.Round((file.Y + source.Width), 0).ToString() + ",";
            }
            if (this.Device.DeviceType == "SMFTP" && file.Angle == YapAngleTypes._270Degrees)
            {
                line = line + Math.Round((file.Y - source.Width), 0).ToString() + ",";
            }
            if (this.Device.DeviceType == "SMFTP" && file.Angle == YapAngleTypes._180Degrees)
            {
                line = line + Math.Round((file.Y - source.Height), 0).ToString() + ",";
            }
            if (this.Device.DeviceType == "SMFTP" && file.Angle == YapAngleTypes._0Degrees)
            {
                line = line + Math.Round((source.Height + file.Y), 0).ToString() + ",";
            }
            // Text and barcode kinds write their text number and image and graphic kinds their
            // image number. Any other kind writes 0 in the same column, so the column count stays
            // fixed.
            switch (fieldname)
            {
                case YapDigiSMFTPFieldNames.pText:
                case YapDigiSMFTPFieldNames.tInputText:
                case YapDigiSMFTPFieldNames.tTotalCount:
                case YapDigiSMFTPFieldNames.tCounter:
                case YapDigiSMFTPFieldNames.tSerialNo:
                case YapDigiSMFTPFieldNames.tSerialNo2:
                case YapDigiSMFTPFieldNames.tDate:
                case YapDigiSMFTPFieldNames.tTime:
                case YapDigiSMFTPFieldNames.tIPAddress:
                case YapDigiSMFTPFieldNames.tText:
                case YapDigiSMFTPFieldNames.pCodabar:
                case YapDigiSMFTPFieldNames.pCode93:
                case YapDigiSMFTPFieldNames.pCodabarStart:
                case YapDigiSMFTPFieldNames.pCodabarEnd:
                case YapDigiSMFTPFieldNames.pCodabar2:
                case YapDigiSMFTPFieldNames.pCode128:
                case YapDigiSMFTPFieldNames.pGS1DatabarExStackRow:
                case YapDigiSMFTPFieldNames.pGS1DatabarExStackRowLinear:
                case YapDigiSMFTPFieldNames.pITF:
                case YapDigiSMFTPFieldNames.pITFITF:
                case YapDigiSMFTPFieldNames.pITFNW7:
                case YapDigiSMFTPFieldNames.pUPCA:
                case YapDigiSMFTPFieldNames.pPDF417:
                    {
                        line = line + file.TextNumber.ToString() + ",";
                        break;
                    }
                case YapDigiSMFTPFieldNames.pImage:
                case YapDigiSMFTPFieldNames.pQRCode:
                case YapDigiSMFTPFieldNames.pDataMatrix:
                case YapDigiSMFTPFieldNames.pHorizontal:
                case YapDigiSMFTPFieldNames.pVertical:
                case YapDigiSMFTPFieldNames.tAnimation:
                case YapDigiSMFTPFieldNames.tImage:
                case YapDigiSMFTPFieldNames.tBarcode:
                case YapDigiSMFTPFieldNames.tVideo:
                    {
                        line = line + file.ImageNumber.ToString() + ",";
                        break;
                    }
                default:
                    {
                        line = line + "0" + ",";
                        break;
                    }
            }
            // These are fixed trailing values: four zeros and then empty columns, so the line ends
            // with two commas.
            line = line + "0" + ",";
            line = line + "0,0,0,,";

            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }
    }
}
