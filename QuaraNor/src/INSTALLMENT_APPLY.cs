/*
 * Installment choice values, numbered 0 to 2 from PB_INST_NONE.
 */
namespace QuaraNor
{
    #region types
    public enum INSTALLMENT_APPLY
    {
        PB_INST_NONE = 0,
        PB_INST_DOMESTIC,
        PB_INST_FOREIGN,
    }
    #endregion

}
