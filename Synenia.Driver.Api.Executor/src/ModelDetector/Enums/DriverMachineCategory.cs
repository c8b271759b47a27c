namespace Synenia.Driver.Api.Executor.ModelDetector.Enums
{
    /// <summary>
    /// SM-5500GMシリーズの機器分類を含めた列挙型
    /// </summary>
    public enum DriverMachineCategory
    {
        /// <summary>
        /// 013  *SM-80?
        /// </summary>
        SM80 = 0,
        /// <summary>
        /// 014 *SM-90?
        /// </summary>
        SM90 = 1,
        /// <summary>
        /// 015 *DP-90? FXシステム
        /// </summary>
        DP90 = 2,
        /// <summary>
        /// 016 SM-100V1
        /// </summary>
        SM100V1 = 3,
        /// <summary>
        /// 017 SM-5100V1
        /// </summary>
        SM5100V1 = 4,
        /// <summary>
        /// 018 SM-100V2
        /// </summary>
        SM100V2 = 5,
        /// <summary>
        /// 019 SM-320
        /// </summary>
        SM320 = 6,
        /// <summary>
        /// 020 SM-5100V2
        /// </summary>
        SM5100V2 = 7,
        /// <summary>
        /// 021 SM-120
        /// </summary>
        SM120 = 8,
        /// <summary>
        /// 022 SM-120LL
        /// </summary>
        SM120LL = 9,
        /// <summary>
        /// 023 SM-500
        /// </summary>
        SM500 = 10,
        /// <summary>
        /// 024 SM-500MK4/SM-150
        /// </summary>
        SM500MK4 = 11,
        /// <summary>
        /// 025 SM-5000
        /// </summary>
        SM5000 = 12,
        /// <summary>
        /// 026 SM-5000α
        /// </summary>
        SM5000α = 13,
        /// <summary>
        /// 027 SM-5000G
        /// </summary>
        SM5000G = 14,
        /// <summary>
        /// 028 SM-5300
        /// </summary>
        SM5300 = 15,
        /// <summary>
        /// 029 SM-5300L
        /// </summary>
        SM5300L = 16,
        /// <summary>
        /// 030 SM-5300LL
        /// </summary>
        SM5300LL = 17,
        /// <summary>
        /// 031 SM-5500
        /// </summary>
        SM5500 = 18,
        /// <summary>
        /// 032 SM-5500α
        /// </summary>
        SM5500Α = 19,
        /// <summary>
        /// 033 SM-5500G
        /// </summary>
        SM5500G = 20,
        /// <summary>
        /// 034 SM-5500LL
        /// </summary>
        SM5500LL = 21,
        /// <summary>
        /// 035 SM-6000
        /// </summary>
        SM6000 = 22,
        /// <summary>
        /// 037 DP-5000
        /// </summary>
        DP5000 = 23,
        /// <summary>
        /// 038 DPS-5000
        /// </summary>
        DPS5000 = 24,
        /// <summary>
        /// 039 DPS-3600
        /// </summary>
        DPS3600 = 25,
        /// <summary>
        /// 040 DPS-4600
        /// </summary>
        DPS4600 = 26,
        /// <summary>
        /// 041 DPS-5600
        /// </summary>
        DPS5600 = 27,
        /// <summary>
        /// 042 DPS-5600LL
        /// </summary>
        DPS5600LL = 28,
        /// <summary>
        /// 043 RM-5800
        /// </summary>
        RM5800 = 29,
        /// <summary>
        /// 044 RM-5800LL
        /// </summary>
        RM5800LL = 30,
        /// <summary>
        /// 045 RM-5800H
        /// </summary>
        RM5800H = 31,
    }
}
