/*
 * Collapses detailed model identifiers into the driver's coarser machine categories. The DPS
 * overload groups variants by series, and the Yap overload does the same but splits SM90 by
 * mainboard type. Both throw YapDeviceFileNotSupportedException with the value's name for anything
 * unlisted, so unknown models fail instead of getting a default.
 */
using Synenia.Driver.Api.Executor.ModelDetector.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.Api.Executor.ModelDetector.Mappers
{
    public class MachineTypeMapper
    {
        /// <summary>
        /// Each DPS variant maps to its base series; for example, DPS_4600Ltd gives DPS4600.
        /// </summary>
        public DriverMachineCategory Map(DpsMachineCategory value)
        {
            switch (value)
            {
                case DpsMachineCategory.DPS_3600:
                case DpsMachineCategory.DPS_3600XT:
                case DpsMachineCategory.DPS_3600C:
                    return DriverMachineCategory.DPS3600;
                case DpsMachineCategory.DPS_4600:
                case DpsMachineCategory.DPS_4600Basic:
                case DpsMachineCategory.DPS_4600C:
                case DpsMachineCategory.DPS_4600Ltd:
                    return DriverMachineCategory.DPS4600;
                case DpsMachineCategory.DPS_5600:
                case DpsMachineCategory.DPS_5600SmallMonitor:
                    return DriverMachineCategory.DPS5600;
                default:
                    throw new YapDeviceFileNotSupportedException(value.ToString());
            }
        }

        /// <summary>
        /// SM90 is the one model whose category depends on the mainboard. V1 gives SM5100V1, V2
        /// gives SM5100V2, and any other mainboard falls back to SM90.
        /// </summary>
        public DriverMachineCategory Map(YapModelTypes value, YapMainBoardTypes mainboardType)
        {
            switch(value)
            {
                case YapModelTypes.SM90:
                    if (mainboardType == YapMainBoardTypes.SM90_MAINBOARD_TYPE_V1)
                    {
                        return DriverMachineCategory.SM5100V1;
                    }
                    if (mainboardType == YapMainBoardTypes.SM90_MAINBOARD_TYPE_V2)
                    {
                        return DriverMachineCategory.SM5100V2;
                    }
                    return DriverMachineCategory.SM90;
                case YapModelTypes.SM80:
                case YapModelTypes.SM80L:
                case YapModelTypes.CM10:
                    return DriverMachineCategory.SM80;
                case YapModelTypes.SM500:
                case YapModelTypes.SM500T:
                case YapModelTypes.SM500TC:
                case YapModelTypes.SM320:
                    return DriverMachineCategory.SM500;
                case YapModelTypes.SM500MK4:
                    return DriverMachineCategory.SM500MK4;
                default:
                    throw new YapDeviceFileNotSupportedException(value.ToString());
            }
        }

        /// <summary>
        /// Only the exact string "100" maps to RM5800; any other input, including null, yields
        /// SM120.
        /// </summary>
        public string Map(string value)
        {
            if (value == "100")
            {
                return "RM5800";
            }
            return "SM120";
        }
    }
}
