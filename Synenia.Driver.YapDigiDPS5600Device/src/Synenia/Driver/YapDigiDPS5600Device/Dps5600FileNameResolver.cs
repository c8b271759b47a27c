/*
 * Builds the file name used when a data file of a given type is transferred to or from the device
 * over FTP. GetFtpFileName combines three parts: a four-character prefix looked up from a static
 * table by file type, a one-letter code from the command, and a three-letter code from the
 * command. The extension is then chosen by file type. Print format and image files skip this
 * pattern and return a fixed name that embeds the device number. The helpers are protected
 * virtual, so a subclass can change the mapping, and each throws NotImplementedException for a
 * value it does not map.
 */
using System;
using System.Collections.Generic;

using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiDPSDevice.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device
{
    public class Dps5600FileNameResolver
    {
        /// <summary>
        /// Shared by all instances and only read in this class. A file type missing from this table
        /// makes GetFileNamePrefix throw, so adding a type to the enum also needs an entry here.
        /// </summary>
        private static Dictionary<YapDigiDPS5600SupportedFileTypes, string> _prefixes =
            new Dictionary<YapDigiDPS5600SupportedFileTypes, string>
                {
                    { YapDigiDPS5600SupportedFileTypes.AdvertisementFile, "CMM0" }, { YapDigiDPS5600SupportedFileTypes.AICodeFile, "I128" },
                    { YapDigiDPS5600SupportedFileTypes.AllergenFile, "ALG0" }, { YapDigiDPS5600SupportedFileTypes.BarcodeFormatFile, "F128" },
                    { YapDigiDPS5600SupportedFileTypes.BarcodeNonAIFormatFile, "CFP0" }, { YapDigiDPS5600SupportedFileTypes.ClerkFile, "OPE0" },
                    { YapDigiDPS5600SupportedFileTypes.CountryFile, "CNT0" }, { YapDigiDPS5600SupportedFileTypes.CuttingHallFile, "CUT0" },
                    { YapDigiDPS5600SupportedFileTypes.DepartmentFile, "CLS2" }, { YapDigiDPS5600SupportedFileTypes.EECFile, "EEC0" },
                    { YapDigiDPS5600SupportedFileTypes.FishingAreaFile, "FSA0" }, { YapDigiDPS5600SupportedFileTypes.FishingGearTypeFile, "FGT0" },
                    { YapDigiDPS5600SupportedFileTypes.FishingSpeciesFile, "FSP0" }, { YapDigiDPS5600SupportedFileTypes.ImageFile, "IMG3" },
                    { YapDigiDPS5600SupportedFileTypes.ImageInfoFile, "IML3" }, { YapDigiDPS5600SupportedFileTypes.IngredientFile, "ING0" },
                    { YapDigiDPS5600SupportedFileTypes.MainGroupFile, "CLS1" }, { YapDigiDPS5600SupportedFileTypes.NutritionFieldFile, "NUT2" },
                    { YapDigiDPS5600SupportedFileTypes.NutritionFile, "NUT1" }, { YapDigiDPS5600SupportedFileTypes.NutritionStructureFile, "NUT4" },
                    { YapDigiDPS5600SupportedFileTypes.PasswordFile, "PAS0" }, { YapDigiDPS5600SupportedFileTypes.PLUFile, "PLU0" },
                    { YapDigiDPS5600SupportedFileTypes.PresetKeyFile, "PPS0" }, { YapDigiDPS5600SupportedFileTypes.PrintFormatFile, "FMT7" },
                    { YapDigiDPS5600SupportedFileTypes.PrintFormatListFile, "FML6" }, { YapDigiDPS5600SupportedFileTypes.ProductionMethodFile, "FPM0" },
                    { YapDigiDPS5600SupportedFileTypes.ProductionPlaceFile, "PLS0" }, { YapDigiDPS5600SupportedFileTypes.SearchingWordFile, "SNA0" },
                    { YapDigiDPS5600SupportedFileTypes.SecondNameFile, "CMN2" }, { YapDigiDPS5600SupportedFileTypes.SecondTextFile, "URL0" },
                    { YapDigiDPS5600SupportedFileTypes.ShopNameFile, "SHP0" }, { YapDigiDPS5600SupportedFileTypes.SlaughterhouseFile, "SLA0" },
                    { YapDigiDPS5600SupportedFileTypes.SpecialMessageFile, "SPM0" }, { YapDigiDPS5600SupportedFileTypes.StorageTemperatureFile, "TMP0" },
                    { YapDigiDPS5600SupportedFileTypes.SystemFile, "DAT0" }, { YapDigiDPS5600SupportedFileTypes.TextFile, "CMT2" },
                    { YapDigiDPS5600SupportedFileTypes.TraceabilityBreedFile, "KND3" }, { YapDigiDPS5600SupportedFileTypes.TraceabilityCategoryFile, "KND1" },
                    { YapDigiDPS5600SupportedFileTypes.TraceabilityFile, "TRC2" }, { YapDigiDPS5600SupportedFileTypes.TraceabilityKindFile, "KND0" },
                    { YapDigiDPS5600SupportedFileTypes.TraceabilitySupplierFile, "SUP0" }, { YapDigiDPS5600SupportedFileTypes.TraceabilityTypeFile, "KND2" },
                    { YapDigiDPS5600SupportedFileTypes.TrayFile, "TRY0" }, { YapDigiDPS5600SupportedFileTypes.ConsoleSpecification, "SPC0" },
                    { YapDigiDPS5600SupportedFileTypes.PackingSpecification, "SPC1" }, { YapDigiDPS5600SupportedFileTypes.Total, "RES0" },
                    { YapDigiDPS5600SupportedFileTypes.TotalItem, "RES1" }, { YapDigiDPS5600SupportedFileTypes.TotalPack, "RESV" },
                    { YapDigiDPS5600SupportedFileTypes.PluSubcode, "PSB0" }, { YapDigiDPS5600SupportedFileTypes.JobBatchSchedule, "JBS0" },
                    { YapDigiDPS5600SupportedFileTypes.HostMessage, "MES0" }
                };

        public string GetFtpFileName(YapDigiDPS5600SupportedFileTypes dps5600SupportedFileType, YapDigiDPSCommandFtpTypes command, string deviceNumber)
        {
            // All three parts are resolved before the special cases are checked. An unmapped
            // command therefore throws even for print format and image files, whose returned name
            // does not use these parts.
            var prefix = GetFileNamePrefix(dps5600SupportedFileType);
            var xFactor = GetXFactor(command);
            var yyyFactor = GetYYYFactor(command);

            if (dps5600SupportedFileType == YapDigiDPS5600SupportedFileTypes.PrintFormatFile)
            {
                // The command and looked-up prefix are ignored here and the prefix is written
                // literally. For example, a deviceNumber of "01" gives "FMT701_YYYYYYYY.BIN", with
                // the Y characters kept as literal text. deviceNumber is read only in this branch
                // and the next.
                return $"FMT7{deviceNumber}_YYYYYYYY.BIN";
            }

            if (dps5600SupportedFileType == YapDigiDPS5600SupportedFileTypes.ImageFile)
            {
                return $"IMG3{deviceNumber}_YYYYYYYY.BMP";
            }

            // Both specification types share this branch. ConsoleSpecification with Upload
            // resolves to "SPC0" + "D" + "ALL", which gives "SPC0DALL.BIN".
            if (dps5600SupportedFileType == YapDigiDPS5600SupportedFileTypes.ConsoleSpecification
                || dps5600SupportedFileType == YapDigiDPS5600SupportedFileTypes.PackingSpecification)
            {
                return $"{prefix}{xFactor}{yyyFactor}.BIN";
            }

            // HostMessage with Download gives "MES0UALL.TXT".
            if (dps5600SupportedFileType == YapDigiDPS5600SupportedFileTypes.HostMessage)
            {
                return $"{prefix}{xFactor}{yyyFactor}.TXT";
            }

            // Every other mapped type gets a CSV name. For example, PLUFile with Delete gives
            // "PLU0DALL.CSV", the same name Upload produces.
            return $"{prefix}{xFactor}{yyyFactor}.CSV";
        }

        protected virtual string GetFileNamePrefix(YapDigiDPS5600SupportedFileTypes supportedFileType)
        {
            string prefix;

            if (_prefixes.TryGetValue(supportedFileType, out prefix))
            {
                return prefix;
            }

            // The exception message is the enum member name, or the plain number if the value has
            // no named member.
            throw new NotImplementedException(supportedFileType.ToString());
        }

        protected virtual string GetXFactor(YapDigiDPSCommandFtpTypes command)
        {
            // Upload and Delete both yield "D", so the resulting names cannot tell those two
            // commands apart. Only Download yields "U".
            switch (command)
            {
                case YapDigiDPSCommandFtpTypes.Upload:
                case YapDigiDPSCommandFtpTypes.Delete:
                    return "D";
                case YapDigiDPSCommandFtpTypes.Download:
                    return "U";
                default:
                    throw new NotImplementedException(command.ToString());
            }
        }

        /// <summary>
        /// Every command this method accepts maps to "ALL", so the middle of a generated name never
        /// varies by command. Any other command throws.
        /// </summary>
        protected virtual string GetYYYFactor(YapDigiDPSCommandFtpTypes command)
        {
            switch (command)
            {
                case YapDigiDPSCommandFtpTypes.Upload:
                case YapDigiDPSCommandFtpTypes.Download:
                case YapDigiDPSCommandFtpTypes.Delete:
                    return "ALL";
                default:
                    throw new NotImplementedException(command.ToString());
            }
        }
    }
}
