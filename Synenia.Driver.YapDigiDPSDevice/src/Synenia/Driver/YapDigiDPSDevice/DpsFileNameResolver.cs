/*
 * Builds the file name a DPS device transfer uses over FTP: a prefix chosen by file type, a
 * direction letter chosen by the command, and either the device number or "ALL". GetFtpFileName
 * calls the three virtual helpers first, so an unmapped file type or command throws
 * NotImplementedException before the print-format and image special cases are checked. Subclasses
 * can override any helper to change one part of the name.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiDPSDevice.Enums;

namespace Synenia.Driver.YapDigiDPSDevice
{
    public class DpsFileNameResolver
    {
        /// <summary>
        /// One static table shared by every instance, mapping each file type to its name prefix. A
        /// type missing here makes GetFileNamePrefix throw. PrintFormatFile and ImageFile still
        /// need entries so the lookup succeeds, even though their returned names build their own
        /// prefixes.
        /// </summary>
        private static Dictionary<YapDigiDPSSupportedFileTypes, string> _prefixes = new Dictionary<YapDigiDPSSupportedFileTypes, string>
        {
            { YapDigiDPSSupportedFileTypes.AdvertisementFile, "CMM0" },
            { YapDigiDPSSupportedFileTypes.AICodeFile, "I128" },
            { YapDigiDPSSupportedFileTypes.AllergenFile, "ALG0" },
            { YapDigiDPSSupportedFileTypes.BarcodeFormatFile, "F128" },
            { YapDigiDPSSupportedFileTypes.ClerkFile, "OPE0" },
            { YapDigiDPSSupportedFileTypes.CountryFile, "CNT0" },
            { YapDigiDPSSupportedFileTypes.CuttingHallFile, "CUT0" },
            { YapDigiDPSSupportedFileTypes.DepartmentFile, "CLS2" },
            { YapDigiDPSSupportedFileTypes.EECFile, "EEC0" },
            { YapDigiDPSSupportedFileTypes.ImageFile, "PP1" },
            { YapDigiDPSSupportedFileTypes.IngredientFile, "ING0" },
            { YapDigiDPSSupportedFileTypes.MainGroupFile, "CLS1" },
            { YapDigiDPSSupportedFileTypes.NutritionFile, "NUT1" },
            { YapDigiDPSSupportedFileTypes.PasswordFile, "PAS0" },
            { YapDigiDPSSupportedFileTypes.PLUFile, "PLU0" },
            { YapDigiDPSSupportedFileTypes.PresetKeyFile, "PPS0" },
            { YapDigiDPSSupportedFileTypes.PrintFormatFile, "FMT7" },
            { YapDigiDPSSupportedFileTypes.ProductionPlaceFile, "PLS0" },
            { YapDigiDPSSupportedFileTypes.SearchingWordFile, "SNA0" },
            { YapDigiDPSSupportedFileTypes.ShopNameFile, "SHP0" },
            { YapDigiDPSSupportedFileTypes.SlaughterhouseFile, "SLA0" },
            { YapDigiDPSSupportedFileTypes.SpecialMessageFile, "SPM0" },
            { YapDigiDPSSupportedFileTypes.StorageTemperatureFile, "TMP0" },
            { YapDigiDPSSupportedFileTypes.SystemFile, "DAT0" },
            { YapDigiDPSSupportedFileTypes.TextFile, "CMT0" },
            { YapDigiDPSSupportedFileTypes.TraceabilityBreedFile, "KND3" },
            { YapDigiDPSSupportedFileTypes.TraceabilityCategoryFile, "KND1" },
            { YapDigiDPSSupportedFileTypes.TraceabilityFile, "TRC2" },
            { YapDigiDPSSupportedFileTypes.TraceabilityKindFile, "KND0" },
            { YapDigiDPSSupportedFileTypes.TraceabilityTypeFile, "KND2" },
            { YapDigiDPSSupportedFileTypes.TrayFile, "TRY0" },
            { YapDigiDPSSupportedFileTypes.Total, "RES0" },
            { YapDigiDPSSupportedFileTypes.TotalItem, "RES1" },
            { YapDigiDPSSupportedFileTypes.TotalPack, "RESV" }
        };

        /// <summary>
        /// deviceNumber is inserted as given, with no length or format check. For example, PLUFile
        /// with SendDataToDevice and "001" gives "PLU0D001.CSV", while GetDataFromDevice gives
        /// "PLU0UALL.CSV".
        /// </summary>
        public string GetFtpFileName(YapDigiDPSSupportedFileTypes dpsSupportedFileType, YapDigiDPSCommandFtpTypes command, string deviceNumber)
        {
            var prefix = GetFileNamePrefix(dpsSupportedFileType);
            var xFactor = GetXFactor(command);
            var yyyFactor = GetYYYFactor(command, deviceNumber);

            // Print formats use "FMT1", the direction letter and the device number for every
            // command, ignoring yyyFactor. For example, a send with "001" gives "FMT1D001.BIN".
            if (dpsSupportedFileType == YapDigiDPSSupportedFileTypes.PrintFormatFile)
            {
                return $"FMT1{xFactor}{deviceNumber}.BIN";
            }
            else if (dpsSupportedFileType == YapDigiDPSSupportedFileTypes.ImageFile)
            {
                // Images drop the direction letter entirely, so "001" gives "PP1001.BMP" whatever
                // the command.
                return $"PP1{deviceNumber}.BMP";
            }

            // General pattern: prefix, then the direction letter, then the device number or "ALL",
            // then ".CSV".
            return $"{prefix}{xFactor}{yyyFactor}.CSV";
        }

        /// <summary>
        /// Throws NotImplementedException carrying the type's name when the table has no entry for
        /// it.
        /// </summary>
        protected virtual string GetFileNamePrefix(YapDigiDPSSupportedFileTypes supportedFileType)
        {
            if (_prefixes.TryGetValue(supportedFileType, out var prefix))
            {
                return prefix;
            }

            throw new NotImplementedException(supportedFileType.ToString());
        }

        /// <summary>
        /// Send and delete share "D", and only a get uses "U"; delete is told apart from send by
        /// GetYYYFactor instead.
        /// </summary>
        protected virtual string GetXFactor(YapDigiDPSCommandFtpTypes command)
        {
            switch (command)
            {
                case YapDigiDPSCommandFtpTypes.SendDataToDevice:
                case YapDigiDPSCommandFtpTypes.DeleteDataFromDevice:
                    return "D";

                case YapDigiDPSCommandFtpTypes.GetDataFromDevice:
                    return "U";

                default:
                    throw new NotImplementedException(command.ToString());
            }
        }

        /// <summary>
        /// Only a send names a single device. Delete and get both target "ALL", so deviceNumber is
        /// ignored for them.
        /// </summary>
        protected virtual string GetYYYFactor(YapDigiDPSCommandFtpTypes command, string deviceNumber)
        {
            switch (command)
            {
                case YapDigiDPSCommandFtpTypes.SendDataToDevice:
                    return deviceNumber;

                case YapDigiDPSCommandFtpTypes.DeleteDataFromDevice:
                case YapDigiDPSCommandFtpTypes.GetDataFromDevice:
                    return "ALL";

                default:
                    throw new NotImplementedException(command.ToString());
            }
        }
    }
}
