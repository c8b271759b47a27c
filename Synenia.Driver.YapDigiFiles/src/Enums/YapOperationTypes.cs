/*
 * Eight flag bits filling one byte; conditions combine by OR, for example PaperEnd | PaperJam is
 * 10.
 */
using System;

namespace Synenia.Driver.YapDigiFiles.Enums
{
    [Flags]
    public enum YapOperationTypes
    {
        CassetteOpen = 1,

        PaperEnd = 2,

        ThermalHeadUp = 4,

        PaperJam = 8,

        PeelSensorError = 16,

        LabelSwitch = 32,

        SpanSwitch = 64,

        RAMTestNotOK = 128,
    }
}
