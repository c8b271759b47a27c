namespace Synenia.Driver.YapDevice.Enums
{
    /// <summary>
    /// Device models of the device library (the part of the driver class name between YapDigi and Device).
    /// </summary>
    public enum YapDeviceTypes { Unknown, SMTCP, SM500, SM51001, SM51002, SM5500, SMFTP, SMFTPVirtual, RM5800, DPS, DPS3600, DPS5600, DPS5600LL, DEL700 }
}
