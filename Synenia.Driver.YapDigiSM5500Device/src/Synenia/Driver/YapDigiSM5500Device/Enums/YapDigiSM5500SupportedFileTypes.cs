namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    /// <summary>
    /// The file codes of this model; the value cast to a byte is the file code on the wire. Image,
    /// preset key and system file keep the codes of the SMTCP family; the model's own files have
    /// codes of their own.
    /// </summary>
    public enum YapDigiSM5500SupportedFileTypes
    {
        Unknown = 0,
        SystemFile = 10,
        ImageFile = 55,
        PresetKeyFile = 65,
        PLU2File = 100,
        PLU3File = 101,
        PLU4File = 102,
        PlaylistFile = 103,
        PlaylistHeaderFile = 104,
        PlaylistLogFile = 105,
        PresetGroupNameFile = 106,
        PrintFormat2File = 107,
        PrintFormat3File = 108,
        RTReceiptBufferFile = 109,
        RTTotalReceiptBufferFile = 110,
        TagInfoFile = 111,
        TagRunStateFile = 112,
        InfomatFile = 113,
        ContainerTableFile = 114,
        BarcodeLookup = 115
    }
}
