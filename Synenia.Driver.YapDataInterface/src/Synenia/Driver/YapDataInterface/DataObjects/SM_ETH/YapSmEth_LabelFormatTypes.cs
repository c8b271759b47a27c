/*
 * Label format selector with implicit values: Domyslny is 0, T1 to T12 are 1 to 12, S, A, B and C
 * are 13 to 16, and F1 to F8 are 17 to 24. Inserting a member shifts every later value.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public enum YapSmEth_LabelFormatTypes
    {
        Domyslny,
        T1,
        T2,
        T3,
        T4,
        T5,
        T6,
        T7,
        T8,
        T9,
        T10,
        T11,
        T12,
        S,
        A,
        B,
        C,
        F1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8
    }
}
