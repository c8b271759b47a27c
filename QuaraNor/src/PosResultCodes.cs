using System;

namespace QuaraNor
{
    #region types
    /// <summary>
    /// Result of a call into the bridge library (Synchronize, Close). OK is 0 as in
    /// PosBridgeException.FN_RES; UNIMPLEMENTED is what a library without the function answers.
    /// </summary>
    enum POS__RESULT_CODE : uint
    {
        POS_RC__OK              = 0,
        POS_RC__UNIMPLEMENTED   = 12,
    }

    /// <summary>
    /// Result of a call of the fleet and gift applications, same codes as POS__RESULT_CODE.
    /// </summary>
    enum PB_ERRORCODE : uint
    {
        OK              = 0,
        INTERNAL_ERROR  = 9,
    }
    #endregion
}

namespace PosProtocol
{
    /// <summary>
    /// Tags of the creek TLV packets (one byte each, below 0x1F).
    /// </summary>
    enum POS_TAG : ushort
    {
        PACKET_TYPE             = 0x01,
        TLV_TAG_APPLICATION_ID  = 0x02,
        TLV_TAG_RESULT_CODE     = 0x03,
        TLV_TAG_RESPONSE_CODE   = 0x04,
        TLV_TAG_FLAGS           = 0x05,
        PP__FORM_TEXT           = 0x06,
        UTA_GRAPHIC_DATA        = 0x07,
        UTA_GRAPHIC_WIDTH       = 0x08,
        UTA_GRAPHIC_HEIGHT      = 0x09,
    }

    /// <summary>
    /// Packet types, numbered as QuaraNor.CI_FUNCTION.
    /// </summary>
    enum POS_PACKET_TYPE
    {
        CONNECTION_TEST         = 0x0000,
        UTA_APP_PRINT_RECEIPT,
        UTA_APP_LOAD_GRAPHICS,
    }

    enum POS_RESULT_CODE
    {
        POS_RC__OK      = 0,
        POS_RC__ERROR   = 9,
    }
}
