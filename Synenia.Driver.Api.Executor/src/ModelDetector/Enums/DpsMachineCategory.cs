namespace Synenia.Driver.Api.Executor.ModelDetector.Enums
{
    /// <summary>
    /// DPSシリーズの機器分類を含めた列挙型
    /// </summary>
    public enum DpsMachineCategory
    {
        /// <summary>
        /// 011 : DPS-3600
        /// </summary>
        DPS_3600     = 0,
        /// <summary>
        /// 012 : DPS-3600XT
        /// </summary>
        DPS_3600XT   = 1,
        /// <summary>
        /// 013 : AW-3600
        /// </summary>
        AW_3600      = 2,
        /// <summary>
        /// 014 : AW-3610
        /// </summary>
        AW_3610      = 3,
        /// <summary>
        /// 015 : FX-3600
        /// </summary>
        FX_3600      = 4,
        /// <summary>
        /// 016 : AW-3600PI
        /// </summary>
        AW_3600PI    = 5,
        /// <summary>
        /// 017 : FI-LCU/157x system
        /// </summary>
        FI_LCU       = 6,
        /// <summary>
        /// 018 :DPS-3600C
        /// </summary>
        DPS_3600C    = 7,
        /// <summary>
        /// 019 : DP-360
        /// </summary>
        DP_360       = 8,
        /// <summary>
        /// 020 : AW-3600SMART
        /// </summary>
        AW_3600SMART = 10,
        /// <summary>
        /// 021 : IL-3600/157x
        /// </summary>
        IL_3600      = 11,
        /// <summary>
        /// 022 : ILE-3600/1574E
        /// </summary>
        ILE_3600     = 12,
        /// <summary>
        /// 023 : RGW-40
        /// </summary>
        RGW_40       = 13,
        /// <summary>
        /// 011 : DPS-4600
        /// </summary>
        DPS_4600     = 20,
        /// <summary>
        /// 012 : DPS-4600Basic
        /// </summary>
        DPS_4600Basic= 21,
        /// <summary>
        /// 013 : DP-460
        /// </summary>
        DP_460       = 22,
        /// <summary>
        /// 014 : FI-Server
        /// </summary>
        FI_Server    = 23,
        /// <summary>
        /// 015 : DPS-4600C
        /// </summary>
        DPS_4600C    = 24,
        /// <summary>
        /// 016 : DP-460TR
        /// </summary>
        DP_460TR     = 25,
        /// <summary>
        /// 017 : DPS-4600Ltd
        /// </summary>
        DPS_4600Ltd  = 26,
        /// <summary>
        /// 018 : MP-1
        /// </summary>
        MP_1         = 27,
        /// <summary>
        /// 011 : SM-4600EL
        /// </summary>
        SM_4600EL    = 30,
        /// <summary>
        /// 012 : SM-4600PLUS
        /// </summary>
        SM_4600PLUS  = 31,
        /// <summary>
        /// 013 : DPR-460
        /// </summary>
        DPR_460      = 32,
        /// <summary>
        /// 014 : AW-4600
        /// </summary>
        AW_4600      = 33,
        /// <summary>
        /// 015 : AW-4600CP
        /// </summary>
        AW_4600CP    = 34,
        /// <summary>
        /// 016 : AW-4600DX
        /// </summary>
        AW_4600DX    = 35,
        /// <summary>
        /// 017 : AW-4600PI
        /// </summary>
        AW_4600PI    = 36,
        /// <summary>
        /// 018 : AW-4600CPR
        /// </summary>
        AW_4600CPR   = 37,
        /// <summary>
        /// 019 : SM-5600Ltd
        /// </summary>
        SM_5600Ltd   = 38,
        /// <summary>
        /// 020 : SM-5600Promo
        /// </summary>
        SM_5600Promo = 39,
        /// <summary>
        /// 021 : AW-4600e
        /// </summary>
        AW_4600e     = 40,
        /// <summary>
        /// 011 : AW-5600LargeMonitor
        /// </summary>
        AW_5600LargeMonitor = 50,
        /// <summary>
        /// 012 : AW-5600FX
        /// </summary>
        AW_5600FX    = 51,
        /// <summary>
        /// 013 : AW-5600CP
        /// </summary>
        AW_5600CP    = 52,
        /// <summary>
        /// 014 : AW-5600CPR
        /// </summary>
        AW_5600CPR   = 53,
        /// <summary>
        /// 015 : W-5600CPR
        /// </summary>
        W_5600CPR    = 54,
        /// <summary>
        /// 016 : DPS-5600
        /// </summary>
        DPS_5600     = 55,
        /// <summary>
        /// 017 : DP-5600
        /// </summary>
        DP_5600      = 56,
        /// <summary>
        /// 018 : LI-5600
        /// </summary>
        LI_5600      = 57,
        /// <summary>
        /// 019 : DPS-5600
        /// </summary>
        DPS_5600SmallMonitor = 58,
        /// <summary>
        /// 020 : DP-560
        /// </summary>
        DP_560       = 59,
        /// <summary>
        /// 021 : SWS-5600
        /// </summary>
        SWS_5600     = 60,
        /// <summary>
        /// 022 : NV-560
        /// </summary>
        NV_560       = 61,
        /// <summary>
        /// 023 : RGW-560
        /// </summary>
        RGW_560      = 62,
    }
}
