/*
 * Turns loosely written connection and device type strings into a YapDeviceConnectionTypes value,
 * a family device type name and a linerless flag. Every entry point first runs the input through
 * Sanitize and then compares it in upper case, so case, hyphens and spaces don't affect matching.
 * An explicit connection type is parsed as an enum name. When none is given, the connection type
 * is inferred from the device type. That inference matches family names such as SMFTP and RM5800,
 * which ResolveDeviceType produces, so a raw model name like SM120 falls through to USB unless it
 * is resolved first.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDevice.Enums;

namespace Synenia.Driver.Api.Executor
{
    public class DefaultConnectionTypeProvider
    {
        public YapDeviceConnectionTypes GetConnectionType(string connectionType, string deviceType)
        {
            // A null or empty connection type means "infer from the device", so the device type
            // string is used instead.
            if (string.IsNullOrEmpty(connectionType))
            {
                return GetDefaultConnectionTypeForDeviceType(deviceType);
            }
            return GetConnectionType(connectionType);
        }

        private YapDeviceConnectionTypes GetConnectionType(string connectionType)
        {
            connectionType = Sanitize(connectionType);
            // Parsing ignores case, so "serial" or " Se-rial " (sanitized to "Serial") both give
            // Serial. A name that matches no enum member throws ArgumentException.
            return (YapDeviceConnectionTypes)Enum.Parse(typeof(YapDeviceConnectionTypes), connectionType,true);
        }

        private YapDeviceConnectionTypes GetDefaultConnectionTypeForDeviceType(string deviceType)
        {
            deviceType = Sanitize(deviceType);
            var resolvedDeviceType = deviceType.ToUpperInvariant();

            // USB is the fallback for any device type not matched below.
            YapDeviceConnectionTypes connectionType = YapDeviceConnectionTypes.USB;
            // This is a substring test, so every model containing DPS, e.g. "dps-5600" sanitized
            // to "DPS5600", becomes Serial.
            if (resolvedDeviceType.Contains("DPS"))
            {
                connectionType = YapDeviceConnectionTypes.Serial;
            }

            // Unlike the DPS test, these need an exact match, so "RM5800H" stays USB here while
            // "RM5800" becomes Serial.
            if (resolvedDeviceType == "SMFTP" || resolvedDeviceType == "RM5800")
            {
                connectionType = YapDeviceConnectionTypes.Serial;
            }
            return connectionType;
        }

        public string ResolveDeviceType(string deviceType)
        {
            deviceType = Sanitize(deviceType);

            // Each variant maps to a shared family name; for example "sm-100 v2" sanitizes to
            // "sm100v2", upper-cases to "SM100V2" and returns "SM51002".
            switch (deviceType.ToUpperInvariant())
            {
                case "SM80":
                case "SM90":
                case "DP90":
                    return "SMTCP";
                case "SM100V1":
                case "SM5100V1":
                    return "SM51001";
                case "SM100V2":
                case "SM320":
                case "SM5100V2":
                    return "SM51002";
                case "SM120":
                case "SM120LL":
                    return "SMFTP";
                case "SM500":
                case "SM500MK4":
                    return "SM500";
                case "SM5000":
                case "SM5000Α":
                case "SM5000G":
                case "SM5300":
                case "SM5300L":
                case "SM5300LL":
                case "SM5500":
                case "SM5500Α":
                case "SM5500G":
                case "SM5500LL":
                case "SM6000":
                case "DP5000":
                case "DPS5000":
                    return "SM5500";
                case "DPS3600":
                    return "DPS3600";
                case "DPS4600":
                    return "DPS";
                case "DPS5600":
                case "DPS5600LL":
                    return "DPS5600";
                case "RM5800LL":
                case "RM5800":
                case "RM5800H":
                    return "RM5800";
            }

            // An unmatched type comes back sanitized but with its original casing, e.g. "sm 7"
            // returns "sm7".
            return deviceType;
        }

        public bool ResolveLinerless(string deviceType)
        {
            deviceType = Sanitize(deviceType);

            // Only these three names return true; other LL-suffixed names such as SM5500LL or
            // SM5300LL return false here.
            switch (deviceType.ToUpperInvariant())
            {
                case "SM120LL":
                    return true;
                case "DPS5600LL":
                    return true;
                case "RM5800LL":
                    return true;
            }
            return false;
        }

        private static string Sanitize(string value)
        {
            // Null becomes empty, so callers never see null. Surrounding whitespace is trimmed,
            // then every hyphen and space is removed: " SM-5100 V1 " becomes "SM5100V1".
            return (value ?? "").Trim().Replace("-", "").Replace(" ", "");
        }
    }
}
