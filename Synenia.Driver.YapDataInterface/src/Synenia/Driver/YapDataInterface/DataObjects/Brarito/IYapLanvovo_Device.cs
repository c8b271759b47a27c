/*
 * Contract for one Brarito device record covering identity, connection settings, file references,
 * grouping and label options, all of them read-write. IYapLanvovo_File keeps a list of these in
 * DeviceList. Every port value is a string, so any parsing or range check falls to the code that
 * fills or reads the record.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public interface IYapLanvovo_Device
    {
        string Id { get; set; }
        YapDeviceInterfaceType Interface { get; set; }
        string Model { get; set; }
        string Nazwa { get; set; }
        string Adres { get; set; }
        string Firmware { get; set; }
        bool OnLine { get; set; }
        string TCPPort { get; set; }
        string FTPCommandPort { get; set; }
        string FTPDataPortMIN { get; set; }
        string FTPDataPortMAX { get; set; }
        /// <summary>
        /// The flag sits next to FtpActiveModeIPAddress and FtpActiveModeGetExternalIPAddressUrl,
        /// but the interface does not tie these three together.
        /// </summary>
        bool FtpActiveModeIPAddressAutoMode { get; set; } 
        string FtpActiveModeIPAddress { get; set; } 
        string FtpActiveModeGetExternalIPAddressUrl { get; set; }

        string EtykietyPlik { get; set; }
        string KlawiaturaPlik { get; set; }
        /// <summary>
        /// Group entries are plain strings. Nothing in this contract links them to
        /// IYapLanvovo_Group.ID.
        /// </summary>
        List<string> GrupaLista { get; set; }

        string DeviceID { get; set; }
        string DeviceTypeID { get; set; }
        string DepartmentID { get; set; }
        YapDeviceLabelTypes LabelsType { get; set; }
        bool Etykieta2Aktywna { get; set; }

        /// <summary>
        /// Plain int with no range enforced by the interface.
        /// </summary>
        int Etykieta1SkladnikiLinieMax { get; set; }
        bool DeleteBlankLine { get; set; }
    }
}
