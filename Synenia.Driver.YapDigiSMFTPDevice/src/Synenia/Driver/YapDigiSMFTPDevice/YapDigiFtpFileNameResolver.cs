/*
 * Builds the name of the CSV file exchanged with a device over FTP for a given data kind and
 * command. GetFtpFileName joins three parts: a four-character prefix looked up in a static table,
 * a one-letter direction code, and a three-letter scope. It then appends ".CSV". Each part comes
 * from its own virtual method, so a subclass can replace one part and keep the others. An
 * unsupported file kind or command raises NotImplementedException with the enum value's text, and
 * no partial name is returned.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice
{
    public class YapDigiFtpFileNameResolver
    {
        #region Static Fields

        /// <summary>
        /// Maps each data kind to the four-character start of its transfer file name. Most prefixes
        /// end in "0", but TraceabilityTypeFile ends in "2". Any file kind left out of this table makes
        /// GetFileNamePrefix throw, so a new kind needs an entry here.
        /// </summary>
        private static Dictionary<YapDeviceSupportedFileTypes, string> _prefixes = new Dictionary<YapDeviceSupportedFileTypes, string>
        {
            { YapDeviceSupportedFileTypes.AdvertisementFile, "ADV0" },
            { YapDeviceSupportedFileTypes.AllergenFile , "ALF0" },
            { YapDeviceSupportedFileTypes.ClerkFile    , "OPE0" },
            { YapDeviceSupportedFileTypes.ClerkTotalFile, "CLT0" },
            { YapDeviceSupportedFileTypes.CntFile      , "CNT0" },
            { YapDeviceSupportedFileTypes.CuttingHallFile, "CUH0" },
            { YapDeviceSupportedFileTypes.DepFile      , "DEP0" },
            { YapDeviceSupportedFileTypes.ImageFile    , "IMA0" },
            { YapDeviceSupportedFileTypes.IngFile      , "ING0" },
            { YapDeviceSupportedFileTypes.LogoFile     , "LOG0" },
            { YapDeviceSupportedFileTypes.MainGroupFile, "MGP0" },
            { YapDeviceSupportedFileTypes.NutritionFile, "FLN0" },
            { YapDeviceSupportedFileTypes.PasswordFile , "PAS0" },
            { YapDeviceSupportedFileTypes.PluFile      , "PLU0" },
            { YapDeviceSupportedFileTypes.PresetKeyFile, "KAS0" },
            { YapDeviceSupportedFileTypes.PrfFile      , "PRF0" },
            { YapDeviceSupportedFileTypes.PrintFormatFieldFile, "PFF0" },
            { YapDeviceSupportedFileTypes.ProductionPlaceFile, "PLA0" },
            { YapDeviceSupportedFileTypes.ScdFile      , "SCD0" },
            { YapDeviceSupportedFileTypes.ScmFile      , "SCM0" },
            { YapDeviceSupportedFileTypes.ScsFile      , "SCS0" },
            { YapDeviceSupportedFileTypes.ShpFile      , "SHP0" },
            { YapDeviceSupportedFileTypes.SlhFile      , "SLH0" },
            { YapDeviceSupportedFileTypes.SpmFile      , "SPM0" },
            { YapDeviceSupportedFileTypes.SpecificationFile, "SPE0" },
            { YapDeviceSupportedFileTypes.StorageTemperatureFile, "LST0" },
            { YapDeviceSupportedFileTypes.SystemFile   , "DAT0" },
            { YapDeviceSupportedFileTypes.TaxFile      , "TAX0" },
            { YapDeviceSupportedFileTypes.TextFile     , "TEX0" },
            { YapDeviceSupportedFileTypes.TraceabilityBreedFile, "BRE0" },
            { YapDeviceSupportedFileTypes.CategoryFile , "CAT0" },
            { YapDeviceSupportedFileTypes.TraceabilityFile, "TRG0" },
            { YapDeviceSupportedFileTypes.KinFile      , "KIN0" },
            { YapDeviceSupportedFileTypes.TraceabilityTypeFile, "KND2" },
            { YapDeviceSupportedFileTypes.TransFile    , "TRA0" },
            { YapDeviceSupportedFileTypes.RMPresetKey  , "PST0" },
            { YapDeviceSupportedFileTypes.RMPresetKeyElement, "PKE0" },
            { YapDeviceSupportedFileTypes.RMPresetLayout, "PTL0" },
            { YapDeviceSupportedFileTypes.RMPresetButtonTemplate, "PBT0" },
            { YapDeviceSupportedFileTypes.RMPresetButtonTemplateElement, "PTE0" },
            { YapDeviceSupportedFileTypes.DepartmentTotalFile, "DPT0" },
            { YapDeviceSupportedFileTypes.MainGroupTotalFile, "MGT0" },
            { YapDeviceSupportedFileTypes.PLUTotalFile , "PLT0" },
            { YapDeviceSupportedFileTypes.PLUTransactionFile, "PTR0" },
        };

        #endregion Static Fields

        #region Public Methods
        /// <summary>
        /// Example: PluFile with SendDataToDevice gives "PLU0" + "D" + "ALL" + ".CSV" =
        /// "PLU0DALL.CSV", and with GetDataFromDevice gives "PLU0UALL.CSV". SendDataToDevice and
        /// DeleteDataFromDevice produce the same name, so the name alone does not tell them apart.
        /// </summary>
        public virtual string GetFtpFileName(YapDeviceSupportedFileTypes supportedFileType, YapDigiSMFTPCommandFtpTypes command)
        {
            // The prefix is resolved first, so an unmapped file kind throws before the command is
            // checked at all.
            string prefix = GetFileNamePrefix(supportedFileType);
            string commandX = GetXFactor(command);
            string commandYYY = GetYYYFactor(command);

            // The parts are joined without separators. With the default methods every result is
            // twelve characters long, since each table prefix is four characters, the direction
            // one and the scope three.
            return prefix + commandX + commandYYY + ".CSV";
        }

        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Looks the kind up in the static table shared by all instances. An override can add kinds
        /// or change prefixes without editing that table.
        /// </summary>
        protected virtual string GetFileNamePrefix(YapDeviceSupportedFileTypes supportedFileType)
        {
            string result;
            // TryGetValue lets a missing key fall through to the NotImplementedException below
            // instead of raising KeyNotFoundException from the indexer.
            if (_prefixes.TryGetValue(supportedFileType, out result))
                return result;

            throw new NotImplementedException(supportedFileType.ToString());
        }

        /// <summary>
        /// Both sending and deleting map to "D", and fetching maps to "U". Any other command value
        /// throws, so adding a command to the enum needs a case here.
        /// </summary>
        protected virtual string GetXFactor(YapDigiSMFTPCommandFtpTypes command)
        {
            switch (command)
            {
                case YapDigiSMFTPCommandFtpTypes.SendDataToDevice:
                case YapDigiSMFTPCommandFtpTypes.DeleteDataFromDevice:
                    return "D";
                case YapDigiSMFTPCommandFtpTypes.GetDataFromDevice:
                    return "U";
                default:
                    throw new NotImplementedException(command.ToString());
            }
        }

        /// <summary>
        /// Every handled command maps to "ALL", so with the default methods the scope part never
        /// varies. The switch still rejects unknown commands, matching GetXFactor, and an override
        /// can return another three-letter scope per command.
        /// </summary>
        protected virtual string GetYYYFactor(YapDigiSMFTPCommandFtpTypes command)
        {
            switch (command)
            {
                case YapDigiSMFTPCommandFtpTypes.DeleteDataFromDevice:
                case YapDigiSMFTPCommandFtpTypes.SendDataToDevice:
                case YapDigiSMFTPCommandFtpTypes.GetDataFromDevice:
                    return "ALL";
                default:
                    throw new NotImplementedException(command.ToString());
            }
        }

        #endregion Protected Methods
    }
}
