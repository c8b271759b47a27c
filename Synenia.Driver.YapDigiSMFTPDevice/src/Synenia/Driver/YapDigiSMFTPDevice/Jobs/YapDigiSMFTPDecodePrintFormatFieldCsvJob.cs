/*
 * Parses one split CSV record into a print format field, reading the columns that the print format
 * field encoder writes. The field kind code in column 1 is parsed only after columns 2 and 3,
 * because mapping it to a field name needs the flag from column 3. Whether columns 9 and 10 hold
 * width or height depends on the device type and the angle. Frame and line fields take their size
 * from the end coordinates in columns 12 and 13. Column 14 holds a text or image number, depending
 * on the field kind. Failures are caught and stored on the object.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodePrintFormatFieldCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodePrintFormatFieldCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(String[] fields)
        {
            YapDigiPrintFormatField file = new YapDigiPrintFormatField();
            int i = 0;
            try
            {
                file.PrintFormatNumber = Int32.Parse(fields[i++]);
                // Remembers the field kind column (1) and steps past it. It is parsed further
                // down, once the content flag in column 3 is known.
                Int32 indx = i++;
                file.Y = Double.Parse(fields[i++]);
                // Any nonzero integer gives true. A non-numeric value throws and marks the record
                // as corrupted.
                Boolean isJustContent = Convert.ToBoolean(Int32.Parse(fields[i++]));
                // Parsed from the saved index rather than the cursor, so the cursor stays where
                // reading Y and the flag left it.
                YapDigiSMFTPFieldNames fieldname = (YapDigiSMFTPFieldNames)Int32.Parse(fields[indx]);
                file.Fieldname = this.GetFieldName(fieldname, isJustContent);
                // Skips column 4, the deletion flag written by the encoder.
                i++;
                file.X = Double.Parse(fields[i++]);
                file.Angle = this.GetAngleType((YapDigiSMFTPAngleTypes)Int32.Parse(fields[i++]));
                file.Status = this.GetStatusType((YapDigiSMFTPStatusTypes)Int32.Parse(fields[i++]));
                file.CharacterSize = this.GetFontSize((YapDigiSMFTPFontSizeTypes)Int32.Parse(fields[i++]));
                // On the SMFTP device the two size columns swap for 90 and 270 degree fields:
                // column 9 holds the height and column 10 the width, as the encoder writes them.
                // Other device types always store width, then height.
                if (this.Device.DeviceType == "SMFTP")
                {
                    if (file.Angle == YapAngleTypes._90Degrees ||file.Angle == YapAngleTypes._270Degrees)
                    {
                        file.Height = Double.Parse(fields[i++]);
                    }
                    else
                    {
                        file.Width = Double.Parse(fields[i++]);
                    }
                }
                else
                {
                    file.Width = Double.Parse(fields[i++]);
                }
                if (this.Device.DeviceType == "SMFTP")
                {
                    if (file.Angle == YapAngleTypes._90Degrees ||file.Angle == YapAngleTypes._270Degrees)
                    {
                        file.Width = Double.Parse(fields[i++]);
                    }
                    else
                    {
                        file.Height = Double.Parse(fields[i++]);
                    }
                }
                else
                {
                    file.Height = Double.Parse(fields[i++]);
                }
                // Column 11. After this read the cursor is at 12.
                file.ThicknessFrame = Int32.Parse(fields[i++]);
                // Frames and lines store end coordinates instead of sizes, so width is end X minus
                // start X. For example, start X 20 and end X 120 give a width of 100, which
                // overwrites the value read from column 9 or 10. Other field kinds skip the
                // column.
                switch (fieldname)
                {
                    case YapDigiSMFTPFieldNames.pFrame:
                    case YapDigiSMFTPFieldNames.pLine:
                        {
                            file.Width = (Int32.Parse(fields[i++]) - file.X);
                            break;
                        }
                    default:
                        {
                            i++;
                            break;
                        }
                }
                // The same applies to height: end Y in column 13 minus Y, so Y 40 and end Y 90
                // give 50.
                switch (fieldname)
                {
                    case YapDigiSMFTPFieldNames.pFrame:
                    case YapDigiSMFTPFieldNames.pLine:
                        {
                            file.Height = (Int32.Parse(fields[i++]) - file.Y);
                            break;
                        }
                    default:
                        {
                            i++;
                            break;
                        }
                }
                // Text and barcode kinds keep a text number in column 14, and image and graphic
                // kinds an image number. Any other kind reads nothing here, so the cursor does not
                // advance.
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
                            file.TextNumber = Int32.Parse(fields[i++]);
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
                            file.ImageNumber = Int32.Parse(fields[i++]);
                            break;
                        }
                }
                // Steps past two of the trailing columns that the encoder fills with zeros. Their
                // values are not stored.
                i++;
                i++;
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}
