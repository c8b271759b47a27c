/*
 * Decodes one pipe-separated print-format record into a YapDigiPrintFormatField. Values are
 * positional: one index walks the split arguments, and each slot is either parsed or stepped over
 * by incrementing the index, so every branch has to consume exactly one slot per step to keep
 * later slots aligned. The field name parsed from slot 0 decides which later slots are read and
 * how they are interpreted. Once the record is split, a parsing exception is caught and recorded
 * on the returned object instead of propagating.
 */
using System;
using System.Linq;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace PrintFormatJobs
{
    internal sealed class PrintFormatDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        // Constructors (1) 
        public PrintFormatDecodeJob(YapDigiAbstractDevice i) : base(i) { }

        // Methods (1) 
        public override YapDigiAbstractFile ProcessJob(string i)
        {
            YapDigiPrintFormatField fieldFile = new YapDigiPrintFormatField();

            // This is the index of the next argument, and it is also reported in CorruptedInfo.
            // The increment runs inside the indexer before the element is read or parsed, so a
            // failure leaves the index one past the slot that failed.
            int iterator = 0;
            // The split runs outside the try, so an exception from it reaches the caller rather
            // than marking the field corrupted.
            String[] arguments = YapCSVKontroler.Interpretuj(i, '|').ToArray();

            try
            {
                // Slot 0 is the device's field code, and it is mapped to the shared field name
                // that every later switch branches on.
                fieldFile.Fieldname = GetFieldName((YapDigiDPSFieldNames)(Int32.Parse(arguments[iterator++])));
                // Slots 1 and 2 are positions, and they are divided by the device's horizontal and
                // vertical dot values.
                fieldFile.X = ((Int32.Parse(arguments[iterator++])) / this.Device.DotsHorizontal);
                fieldFile.Y = ((Int32.Parse(arguments[iterator++])) / this.Device.DotsVertical);

                // Slot 3 is width. For Logz the slot is still present and is stepped over unread.
                if (YapFieldNames.Logz != fieldFile.Fieldname)
                {
                    fieldFile.Width = ((Int32.Parse(arguments[iterator++])) / this.Device.DotsHorizontal);
                }
                else
                {
                    iterator++;
                }

                // Slot 4 is height, which is not read for the money, time and date fields.
                switch (fieldFile.Fieldname)
                {
                    case YapFieldNames.Money:
                    case YapFieldNames.MacMoney:
                    case YapFieldNames.Time:
                    case YapFieldNames.Date:
                        iterator++;
                        break;
                    default:
                        fieldFile.Height = ((Int32.Parse(arguments[iterator++])) / this.Device.DotsVertical);
                        break;
                }

                // Slot 5 is read according to the field name as a font size code, a second size
                // code, a status colour code or a frame thickness. Field names not listed skip it.
                switch (fieldFile.Fieldname)
                {
                    case YapFieldNames.AccountMoney:
                    case YapFieldNames.ErrorMessage:
                    case YapFieldNames.DecimalMoneyFormat:
                    case YapFieldNames.PaperCode:
                    case YapFieldNames.Slogan:
                    case YapFieldNames.Money:
                    case YapFieldNames.KeyMap10FColor:
                    case YapFieldNames.MacMoney:
                    case YapFieldNames.KeyMap10HColor:
                    case YapFieldNames.Keys:
                    case YapFieldNames.Time:
                    case YapFieldNames.MoneyFormat:
                    case YapFieldNames.Tip:
                    case YapFieldNames.KeyAvailable:
                    case YapFieldNames.LogSummary:
                    case YapFieldNames.ClIterator:
                    case YapFieldNames.Energy:
                    case YapFieldNames.KeyChange:
                    case YapFieldNames.NumberOfAirPressure:
                    case YapFieldNames.Date:
                        fieldFile.CharacterSize = GetFontSize((YapDigiDPSFontSizeTypes)(Int32.Parse(arguments[iterator++])));
                        break;
                    case YapFieldNames.KeyboardKeys:
                    case YapFieldNames.KeyMap1:
                    case YapFieldNames.KeyMap2:
                    case YapFieldNames.KeyMap3:
                    case YapFieldNames.KeyMap4:
                    case YapFieldNames.KeyMap5:
                    case YapFieldNames.KeyMap6:
                    case YapFieldNames.KeyMap7:
                    case YapFieldNames.KeyMap8:
                    case YapFieldNames.KeyMap10GColor:
                    case YapFieldNames.KeyMap10NColor:
                    case YapFieldNames.Logos:
                    case YapFieldNames.KeyMap10Color:
                    case YapFieldNames.AirPressureKey:
                        fieldFile.CharacterSize = GetLetter2Size(Int32.Parse(arguments[iterator++]));
                        break;
                    case YapFieldNames.OnlineStatus:
                    case YapFieldNames.NTransfer:
                    case YapFieldNames.NReceipt:
                    case YapFieldNames.NPaidIn:
                    case YapFieldNames.Accept:
                    case YapFieldNames.NBack:
                    case YapFieldNames.PinkPig:
                    case YapFieldNames.SafeLock:
                    case YapFieldNames.PrimaryAlarm:
                    case YapFieldNames.SecondaryAlarm:
                    case YapFieldNames.Canister:
                    case YapFieldNames.SensorsNoBill:
                    case YapFieldNames.SensorsNoCoin:
                    case YapFieldNames.Backlight:
                    case YapFieldNames.LogDate:
                    case YapFieldNames.AcceptBackground:
                    case YapFieldNames.Click:
                    case YapFieldNames.Autostart:
                    case YapFieldNames.KeyChangeFile:
                    case YapFieldNames.NBackBackground:
                    case YapFieldNames.NBackOff:
                    case YapFieldNames.NBackOn:
                    case YapFieldNames.NPaidInOff:
                    case YapFieldNames.NPaidInOn:
                    case YapFieldNames.NReceiptOff:
                    case YapFieldNames.NReceiptOn:
                    case YapFieldNames.Num1000:
                    case YapFieldNames.Num10000:
                    case YapFieldNames.Num100000:
                    case YapFieldNames.Num1000000:
                        // Codes 1, 2 and 3 map to intensive green, light blue and red.
                        Int32 status = (Int32.Parse(arguments[iterator++]));
                        switch (status)
                        {
                            case 1:
                                fieldFile.Status = YapStatusTypes.IntensiveGreen;
                                break;
                            case 2:
                                fieldFile.Status = YapStatusTypes.LightBlue;
                                break;
                            case 3:
                                fieldFile.Status = YapStatusTypes.Red;
                                break;
                            // An unknown status code sets no status; the index stays where the
                            // status slot left it.
                            default:
                                break;
                        }
                        break;
                    case YapFieldNames.AccountBackground:
                    case YapFieldNames.ClIteratorSizeBackground:
                        status = (Int32.Parse(arguments[iterator++]));
                        // These backgrounds recognize only code 1, and any other value leaves
                        // Status unset.
                        if (status == 1)
                        {
                            fieldFile.Status = YapStatusTypes.IntensiveGreen;
                        }
                        break;

                    case YapFieldNames.LightTransfer:
                    case YapFieldNames.LightBasicAccept:
                    case YapFieldNames.LightBasicBackground:
                    case YapFieldNames.LightBasicNReceipt:
                    case YapFieldNames.LightBasicPaidIn:
                    case YapFieldNames.LightBasicTransfer:
                    case YapFieldNames.LightDispenser:
                    case YapFieldNames.LightMoney:
                    case YapFieldNames.LightPaidIn:
                    case YapFieldNames.LightReceipt:
                        fieldFile.ThicknessFrame = (Int32.Parse(arguments[iterator++]));
                        break;
                    default:
                        iterator++;
                        break;
                }

                // Slots 6 and 7 are skipped, slot 8 is the angle code and slot 9 is skipped.
                iterator++;
                iterator++;
                fieldFile.Angle = GetAngleType((YapDigiDPSAngleTypes)(Int32.Parse(arguments[iterator++])));
                iterator++;

                // Slot 10 is the digit count, read only for the numeric text fields listed.
                switch (fieldFile.Fieldname)
                {
                    case YapFieldNames.AccountMoney:
                    case YapFieldNames.ErrorMessage:
                    case YapFieldNames.DecimalMoneyFormat:
                    case YapFieldNames.PaperCode:
                    case YapFieldNames.Slogan:
                    case YapFieldNames.Keys:
                    case YapFieldNames.MoneyFormat:
                    case YapFieldNames.Tip:
                    case YapFieldNames.KeyAvailable:
                    case YapFieldNames.LogSummary:
                    case YapFieldNames.ClIterator:
                    case YapFieldNames.Energy:
                    case YapFieldNames.KeyChange:
                    case YapFieldNames.NumberOfAirPressure:
                        fieldFile.NumberDigits = Int32.Parse(arguments[iterator++]);
                        break;
                    default:
                        iterator++;
                        break;
                }

                // Slot 11 is skipped, and slot 12 carries the text number for the Num fields only.
                iterator++;

                switch (fieldFile.Fieldname)
                {
                    case YapFieldNames.Logz:
                        iterator++;
                        break;
                    case YapFieldNames.Num1000:
                    case YapFieldNames.Num10000:
                    case YapFieldNames.Num100000:
                    case YapFieldNames.Num1000000:
                        fieldFile.TextNumber = Int32.Parse(arguments[iterator++]);
                        break;
                    default:
                        iterator++;
                        break;
                }

                // Slot 13 is a flag for money, time and date fields: 1 selects 4 digits and any
                // other value selects 2. A Date record with 1 here gets NumberDigits = 4. These
                // fields skip slot 10, so this is where they get NumberDigits.
                switch (fieldFile.Fieldname)
                {
                    case YapFieldNames.Money:
                    case YapFieldNames.MacMoney:
                    case YapFieldNames.Time:
                    case YapFieldNames.Date:
                        Int32 number = Int32.Parse(arguments[iterator++]);

                        if (number == 1)
                        {
                            fieldFile.NumberDigits = 4;
                        }
                        else
                        {
                            fieldFile.NumberDigits = 2;
                        }
                        break;
                    case YapFieldNames.KeyMap10FColor:
                    case YapFieldNames.KeyMap10HColor:
                        iterator++;
                        break;
                    default:
                        iterator++;
                        break;
                }

                // Slot 14 is read for every field name, so this assignment replaces any
                // CharacterSize set from slot 5. A record needs at least 15 slots to decode
                // without being marked corrupted.
                fieldFile.CharacterSize = GetLetter1Size(Int32.Parse(arguments[iterator++]));
            }
            catch (Exception ex)
            {
                // A failure such as a non-numeric value or too few slots marks the field
                // corrupted, and properties already assigned keep their values.
                fieldFile.IsCorrupted = true;
                fieldFile.CorruptedInfo = "i: " + iterator.ToString() + " - " + ex.ToString();
            }

            return fieldFile;
        }
    }
}
