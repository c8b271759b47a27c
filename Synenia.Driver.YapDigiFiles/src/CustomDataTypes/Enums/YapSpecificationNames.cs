namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Represents enum of all supported Yap spec names
    /// </summary>
    public enum YapSpecificationNames
    {
        /// <summary>
        /// Spec 0
        /// </summary>
        ItemBarcode,

        /// <summary>
        /// Spec 1
        /// </summary>
        RightSideDataOfItemBarcode,

        /// <summary>
        /// Spec 2
        /// </summary>
        RightSidePriceDataOfItemBarcode,

        /// <summary>
        /// Spec 3
        /// </summary>
        FlagDataF1AndF2For13DigitsNonPLUBarcode,

        /// <summary>
        /// Spec 4
        /// </summary>
        FlagDataF1AndF2For13DigitsPLUBarcode,

        /// <summary>
        /// Spec 5
        /// </summary>
        FlagDataF2For8DigitsNonPLUBarcode,

        /// <summary>
        /// Spec 6
        /// </summary>
        FlagDataF1AndF2For8DigitsPLUBarcode,

        /// <summary>
        /// Spec 7
        /// </summary>
        TotalBarcode,

        /// <summary>
        /// Spec 8
        /// </summary>
        LeftSideDataOfTotalLabel,

        /// <summary>
        /// Spec 9
        /// </summary>
        FixedDataForLeftSideDataOfTotalBarcode,

        /// <summary>
        /// Spec 10
        /// </summary>
        FlagDataF1AndF2ForTotalBarcode,

        /// <summary>
        /// Spec 11
        /// </summary>
        RightSideDataForTotalBarcode,

        /// <summary>
        /// Spec 12
        /// </summary>
        TotalBarcodePrintOnReceipt,

        /// <summary>
        /// Spec 13
        /// </summary>
        PrintReadableCharacterOfF1ForItemAndTotalBarcode,

        /// <summary>
        /// Spec 14
        /// </summary>
        PrintingPositionForAdvertisementMessage,

        /// <summary>
        /// Spec 15
        /// </summary>
        TurnoverPrintingForAdvertisementMessage,

        /// <summary>
        /// Spec 16
        /// </summary>
        ExitFromChangeModeWithinSpecifiedInterval,

        /// <summary>
        /// Spec 17
        /// </summary>
        OrderOfTheMonthDayAndYearForPrint,

        /// <summary>
        /// Spec 18
        /// </summary>
        OneOrTwoLinesCommodityNameOnReceipt,

        /// <summary>
        /// Spec 19
        /// </summary>
        LabelPrintingByClerkKey,

        /// <summary>
        /// Spec 20
        /// </summary>
        TotalLabelPrinting,

        /// <summary>
        /// Spec 21
        /// </summary>
        PrintingOperatorNameOnReceiptAndLabel,

        /// <summary>
        /// Spec 22
        /// </summary>
        ReceiptPaperWidth,

        /// <summary>
        /// Spec 23
        /// </summary>
        ManualPriceEntryForPrintingOrAccumulation,

        /// <summary>
        /// Spec 24
        /// </summary>
        DefaultLabelFormatForItemPrinting,

        /// <summary>
        /// Spec 25
        /// </summary>
        DefaultLabelFormatForTotalPrinting,

        /// <summary>
        /// Spec 26
        /// </summary>
        ShopNamePrintingOnLabel,

        /// <summary>
        /// Spec 27
        /// </summary>
        ForcedTareFunction,

        /// <summary>
        /// Spec 28
        /// </summary>
        PeelSensorFunctionInPrepackMode,

        /// <summary>
        /// Spec 29
        /// </summary>
        ContinuousPrintForLabelInPrepackMode,

        /// <summary>
        /// Spec 30
        /// </summary>
        SelectionOfCDV,

        /// <summary>
        /// Spec 31
        /// </summary>
        CDVType,

        /// <summary>
        /// Spec 32
        /// </summary>
        CDVModulus,

        /// <summary>
        /// Spec 33
        /// </summary>
        OnSpotCorrection,

        /// <summary>
        /// Spec 34
        /// </summary>
        SearchCorrection,

        /// <summary>
        /// Spec 35
        /// </summary>
        MoveBackCorrection,

        /// <summary>
        /// Spec 36
        /// </summary>
        PastSalesDataCorrection,

        /// <summary>
        /// Spec 37
        /// </summary>
        LabelPrintDensity,

        /// <summary>
        /// Spec 38
        /// </summary>
        ReceiptPrintDensity,

        /// <summary>
        /// Spec 39
        /// </summary>
        CallingOfPLU,

        /// <summary>
        /// Spec 40
        /// </summary>
        PLUDigitsForAutoPLUCalling_TimeoutCalling,

        /// <summary>
        /// Spec 41
        /// </summary>
        UnitPriceOfWeighPLUCanUseForPriceOfNonWeighPLUAndViceVersa,

        /// <summary>
        /// Spec 42
        /// </summary>
        UnitPriceOverride,

        /// <summary>
        /// Spec 43
        /// </summary>
        MainUsageForCommodityName_ShopNameAndSpecialMessage,

        /// <summary>
        /// Spec 44
        /// </summary>
        TareOverride,

        /// <summary>
        /// Spec 45
        /// </summary>
        ItemPrinting,

        /// <summary>
        /// Spec 46
        /// </summary>
        DefaultDataOfPrintingShopNameNumberForLabel,

        /// <summary>
        /// Spec 47
        /// </summary>
        DefaultDataOfPrintingShopNameNumberForReceipt,

        /// <summary>
        /// Spec 48
        /// </summary>
        SettingOfScaleNumber,

        /// <summary>
        /// Spec 49
        /// </summary>
        TypeOfClient_ServerInterface,

        /// <summary>
        /// Spec 50
        /// </summary>
        SettingOfClient_Server,

        /// <summary>
        /// Spec 51
        /// </summary>
        BuadRateOfSIO_RS232CPort,

        /// <summary>
        /// Spec 52
        /// </summary>
        DataLengthOfSIO_RS232CPort,

        /// <summary>
        /// Spec 53
        /// </summary>
        ParityBitOfSIO_RS232CPort,

        /// <summary>
        /// Spec 54
        /// </summary>
        StopBitOfSIO_RS232CPort,

        /// <summary>
        /// Spec 55
        /// </summary>
        BuadRateOfMultidropSIO_RS485_4LinesPort,

        /// <summary>
        /// Spec 56
        /// </summary>
        DataLengthOfMultidropSIO_RS485_4LinesPort,

        /// <summary>
        /// Spec 57
        /// </summary>
        ParityBitOfMultidropSIO_RS485_4LinesPort,

        /// <summary>
        /// Spec 58
        /// </summary>
        StopBitOfMultidropSIO_RS485_4LinesPort,

        /// <summary>
        /// Spec 59
        /// </summary>
        MultidropSIO_RS485_4LinesPortSelectJob,

        /// <summary>
        /// Spec 60
        /// </summary>
        SIO_RS232CPortSelectJob,

        /// <summary>
        /// Spec 61
        /// </summary>
        FloatingClerk,

        /// <summary>
        /// Spec 62
        /// </summary>
        ReceiptFreeFormat,

        /// <summary>
        /// Spec 63
        /// </summary>
        SM90AndDI10RS232CCommunication,

        /// <summary>
        /// Spec 64
        /// </summary>
        EnablePasswordMode,

        /// <summary>
        /// Spec 65
        /// </summary>
        ReportPrintingInDailyAndTermTransactionClear,

        /// <summary>
        /// Spec 66
        /// </summary>
        PackQuantityFunctionKey,

        /// <summary>
        /// Spec 67
        /// </summary>
        AdvertismentFunctionKey,

        /// <summary>
        /// Spec 68
        /// </summary>
        FixedTotalPriceDiscountFunctionKey,

        /// <summary>
        /// Spec 69
        /// </summary>
        TotalPricePercentageDiscountFunctionKey,

        /// <summary>
        /// Spec 70
        /// </summary>
        FixedUnitPriceFunctionKey,

        /// <summary>
        /// Spec 71
        /// </summary>
        FixedUnitPricePercentageFunctionKey,

        /// <summary>
        /// Spec 72
        /// </summary>
        PackDateFunctionKey,

        /// <summary>
        /// Spec 73
        /// </summary>
        MinusPackDateFunctionKey,

        /// <summary>
        /// Spec 74
        /// </summary>
        SellByDateFunctionKey,

        /// <summary>
        /// Spec 75
        /// </summary>
        UnitSymbolFunctionKey,

        /// <summary>
        /// Spec 76
        /// </summary>
        QuantitySetFunctionKey,

        /// <summary>
        /// Spec 77
        /// </summary>
        PriceChangeFunctionKey,

        /// <summary>
        /// Spec 78
        /// </summary>
        RefundItemFunctionKey,

        /// <summary>
        /// Spec 79
        /// </summary>
        ShopNameFunctionKey,

        /// <summary>
        /// Spec 80
        /// </summary>
        LogoFunctionKey,

        /// <summary>
        /// Spec 81
        /// </summary>
        PrintSelectFunctionKey,

        /// <summary>
        /// Spec 82
        /// </summary>
        PrintPlaceOfProductionOnLabel,

        /// <summary>
        /// Spec 83
        /// </summary>
        SelectionOfMarkdown,

        /// <summary>
        /// Spec 84
        /// </summary>
        SubtotalFunctionKey,

        /// <summary>
        /// Spec 85
        /// </summary>
        GrandTotalFunctionKey,

        /// <summary>
        /// Spec 86
        /// </summary>
        GapSize,

        /// <summary>
        /// Spec 87
        /// </summary>
        LabelType,

        /// <summary>
        /// Spec 88
        /// </summary>
        SellByDateTitlePrintOut,

        /// <summary>
        /// Spec 89
        /// </summary>
        ASCIICodeEntryInSMode,

        /// <summary>
        /// Spec 90
        /// </summary>
        SubtotalMarkdown,

        /// <summary>
        /// Spec 91
        /// </summary>
        PrinterSpeedForReceipt,

        /// <summary>
        /// Spec 92
        /// </summary>
        PrinterSpeedForLabel,

        /// <summary>
        /// Spec 93
        /// </summary>
        PrintSecondReceipt,

        /// <summary>
        /// Spec 94
        /// </summary>
        PositionOfCurrencySymbol,

        /// <summary>
        /// Spec 95
        /// </summary>
        ReceiptPrintingWithDualCopy,

        /// <summary>
        /// Spec 96
        /// </summary>
        AdvertismentMessageOnAllLabel,

        /// <summary>
        /// Spec 97
        /// </summary>
        ManualPrintInPrepackModeForWeighItem,

        /// <summary>
        /// Spec 98
        /// </summary>
        QuantityAndSymbolPrintOutForNonWeighItemInManualMode,

        /// <summary>
        /// Spec 99
        /// </summary>
        UnitPrintOutForNonWeighItemInManualMode,

        /// <summary>
        /// Spec 100
        /// </summary>
        DiscountInPLUProgramming,

        /// <summary>
        /// Spec 101
        /// </summary>
        ZeroSuppressForDateAndTime,

        /// <summary>
        /// Spec 102
        /// </summary>
        DiscountPesentationInReceipt,

        /// <summary>
        /// Spec 103
        /// </summary>
        UnitPriceAssignmentFunctionKeyForPLU,

        /// <summary>
        /// Spec 104
        /// </summary>
        DiscountPriceRoundingMethod,

        /// <summary>
        /// Spec 105
        /// </summary>
        FixedTotalPriceMarkdownFunctionKey,

        /// <summary>
        /// Spec 106
        /// </summary>
        TotalPricePercentageMarkdownFunctionKey,

        /// <summary>
        /// Spec 107
        /// </summary>
        FixedUnitPriceMarkdownFunctionKey,

        /// <summary>
        /// Spec 108
        /// </summary>
        FixedUnitPricePercentageMarkdownFunctionKey,

        /// <summary>
        /// Spec 109
        /// </summary>
        SourceOfSellByDate,

        /// <summary>
        /// Spec 110
        /// </summary>
        YearType,

        /// <summary>
        /// Spec 111
        /// </summary>
        PriceSymbolOnReceipt,

        /// <summary>
        /// Spec 112
        /// </summary>
        DefaultDataOfPrintingSpecialMessageNumberForReceipt,

        /// <summary>
        /// Spec 113
        /// </summary>
        LabelLogoPrintingStatus,

        /// <summary>
        /// Spec 114
        /// </summary>
        ReceiptLogoPrintingStatus,

        /// <summary>
        /// Spec 115
        /// </summary>
        TypeOfEntryForUsedByDateAndSellByDate,

        /// <summary>
        /// Spec 116
        /// </summary>
        BarcodePrintingInFirstLabelForDualLabelPrintout,

        /// <summary>
        /// Spec 117
        /// </summary>
        ZeroMinutesPrinting,

        /// <summary>
        /// Spec 118
        /// </summary>
        BothPriceBeforeAndAfterDiscount,

        /// <summary>
        /// Spec 119
        /// </summary>
        UnitSymbolPrintoutInReceipt,

        /// <summary>
        /// Spec 120
        /// </summary>
        PLUNumberPrint,

        /// <summary>
        /// Spec 121
        /// </summary>
        ThickJapaneseCharacterPrintout,

        /// <summary>
        /// Spec 122
        /// </summary>
        PrepareModeAfterPowerOn,

        /// <summary>
        /// Spec 123
        /// </summary>
        PrintingThankYouMessageOnReceipt,

        /// <summary>
        /// Spec 124
        /// </summary>
        PLUUnitPriceAfterDiscount,

        /// <summary>
        /// Spec 125
        /// </summary>
        PositionOfSpecialMessageOnReceipt,

        /// <summary>
        /// Spec 126
        /// </summary>
        FunctionKeysProtectionForSelfService,

        /// <summary>
        /// Spec 127
        /// </summary>
        PrintingOfChecksumForItemBarcode,

        /// <summary>
        /// Spec 128
        /// </summary>
        SettingOfHostNumberForSM15MultiDrop,

        /// <summary>
        /// Spec 129
        /// </summary>
        TypeOfHostToBeCommunicated,

        /// <summary>
        /// Spec 130
        /// </summary>
        SelectionOfPrintItemOnPrepackTotalLabel,

        /// <summary>
        /// Spec 131
        /// </summary>
        PrintPLUSettingQuantityInManualMode,

        /// <summary>
        /// Spec 132
        /// </summary>
        ReceiptTotalReport,

        /// <summary>
        /// Spec 133
        /// </summary>
        ChangeAllPLUDefaultFormatWhenDefaultSPECChange,

        /// <summary>
        /// Spec 134
        /// </summary>
        HostCommunication,

        /// <summary>
        /// Spec 135
        /// </summary>
        PortNumber,

        /// <summary>
        /// Spec 136
        /// </summary>
        OneOrTwoTouchForSelfServiceOperation,

        /// <summary>
        /// Spec 137
        /// </summary>
        CenteringOfIngredientData,

        /// <summary>
        /// Spec 138
        /// </summary>
        PermanentPriceOrDiscountPriceChangeViaFunctionKey,

        /// <summary>
        /// Spec 139
        /// </summary>
        NumberOfDigitsForTeraokaCode,

        /// <summary>
        /// Spec 140
        /// </summary>
        AAMessageSize,

        /// <summary>
        /// Spec 141
        /// </summary>
        YearFormat,

        /// <summary>
        /// Spec 142
        /// </summary>
        SelectionOfDayDisplayForSellByDate,

        /// <summary>
        /// Spec 143
        /// </summary>
        PeelSensorTriggerVoltage,

        /// <summary>
        /// Spec 144
        /// </summary>
        DisplayPrepackQuantityBalance,

        /// <summary>
        /// Spec 145
        /// </summary>
        PrintSelectFunctionAcrossTheBoard,

        /// <summary>
        /// Spec 146
        /// </summary>
        LabelFormat1AndFormat2FunctionKey,

        /// <summary>
        /// Spec 147
        /// </summary>
        PrepackNonAddFunctionKey,

        /// <summary>
        /// Spec 148
        /// </summary>
        FIS3000Code,

        /// <summary>
        /// Spec 149
        /// </summary>
        MainGroupFunctionKey,

        /// <summary>
        /// Spec 150
        /// </summary>
        PresetKeyAssignmentForClient,

        /// <summary>
        /// Spec 151
        /// </summary>
        ChangeSellByDateOrUsedByDateWhenPackedDateChanged,

        /// <summary>
        /// Spec 152
        /// </summary>
        SellByDateOrSellByTimeForIndividualPLU,

        /// <summary>
        /// Spec 153
        /// </summary>
        UserProgrammableRightSideDataForItemBarcode,

        /// <summary>
        /// Spec 154
        /// </summary>
        KeysheetLetterSize,

        /// <summary>
        /// Spec 155
        /// </summary>
        TestPrintOnReceipt,

        /// <summary>
        /// Spec 156
        /// </summary>
        ImageCopyFromFreeFormat,

        /// <summary>
        /// Spec 157
        /// </summary>
        TrainingMode1,

        /// <summary>
        /// Spec 158
        /// </summary>
        FSDPriceAndImage,

        /// <summary>
        /// Spec 159
        /// </summary>
        OnePerTwoAndOnePerFourKeyFunction,

        /// <summary>
        /// Spec 160
        /// </summary>
        TwistedPairCableForEthernet,

        /// <summary>
        /// Spec 161
        /// </summary>
        DiscountLabelFormat,

        /// <summary>
        /// Spec 162
        /// </summary>
        ItemCodeFunctionKey,

        /// <summary>
        /// Spec 163
        /// </summary>
        TransactionDataStoreInClientMemory,

        /// <summary>
        /// Spec 164
        /// </summary>
        MaximumLabelLength,

        /// <summary>
        /// Spec 165
        /// </summary>
        UpdateReportForClient_ServerSystem,

        /// <summary>
        /// Spec 166
        /// </summary>
        AveragePriceAndWeightLabelFunction,

        /// <summary>
        /// Spec 167
        /// </summary>
        LabelDateTitlePrint,

        /// <summary>
        /// Spec 168
        /// </summary>
        GBCode,

        /// <summary>
        /// Spec 169
        /// </summary>
        PrintPLUSettingUnitInManualMode,

        /// <summary>
        /// Spec 170
        /// </summary>
        UserSpecification_REZERO_141_AccessibleFromZModeOnly,

        /// <summary>
        /// Spec 171
        /// </summary>
        EuroMode,

        /// <summary>
        /// Spec 172
        /// </summary>
        DualDeclarations,

        /// <summary>
        /// Spec 173
        /// </summary>
        Mask7SegmentDisplayInX_S_ZMode,

        /// <summary>
        /// Spec 174
        /// </summary>
        FixedClerkAssignToPresetKey8_16_24_32,

        /// <summary>
        /// Spec 175
        /// </summary>
        ThirtyLBTo15KGConversion,

        /// <summary>
        /// Spec 176
        /// </summary>
        DiscountTimeOnDailyBasis,

        /// <summary>
        /// Spec 177
        /// </summary>
        WeightCheckFunction,

        /// <summary>
        /// Spec 178
        /// </summary>
        UnitPriceOverridePerPLU,

        /// <summary>
        /// Spec 179
        /// </summary>
        BlackBarSensingLabel,

        /// <summary>
        /// Spec 180
        /// </summary>
        ScrollMessageGroup,

        /// <summary>
        /// Spec 181
        /// </summary>
        ContinuousLabel,

        /// <summary>
        /// Spec 182
        /// </summary>
        CharacterSizeForBarcodeData,

        /// <summary>
        /// Spec 183
        /// </summary>
        PLUClearAfter3MinutesTimeout,

        /// <summary>
        /// Spec 184
        /// </summary>
        DuplicateUnitAndTotalPriceOnLabel,

        /// <summary>
        /// Spec 185
        /// </summary>
        WeighPLUCanUseForNonWeighPLUAndViceVersaFunctionKey,

        /// <summary>
        /// Spec 186
        /// </summary>
        PrintDollarAndWeightUnitOnLabel,

        /// <summary>
        /// Spec 187
        /// </summary>
        ClearTotalDataByServer,

        /// <summary>
        /// Spec 188
        /// </summary>
        TareDecimalPointLeftShiftForSM25_FIS3D,

        /// <summary>
        /// Spec 189
        /// </summary>
        PLUAutoDelete,

        /// <summary>
        /// Spec 190
        /// </summary>
        SwapWeightAndUnitPriceOnReceipt,

        /// <summary>
        /// Spec 191
        /// </summary>
        DefaultItemCodeEqualsToPLUNumber,

        /// <summary>
        /// Spec 192
        /// </summary>
        NutritionTemplate,

        /// <summary>
        /// Spec 193
        /// </summary>
        NutritionAdjustmentFeed,

        /// <summary>
        /// Spec 194
        /// </summary>
        ServerIPAddress,

        /// <summary>
        /// Spec 195
        /// </summary>
        WeightPrintForNonWeighItem,

        /// <summary>
        /// Spec 196
        /// </summary>
        ScaleFile,

        /// <summary>
        /// Spec 197
        /// </summary>
        PrintFormatOfMonth,

        /// <summary>
        /// Spec 198
        /// </summary>
        FSDSavingCalculation,

        /// <summary>
        /// Spec 199
        /// </summary>
        FIS3000TimeOut,

        /// <summary>
        /// Spec 200
        /// </summary>
        PLUCallUpRange,

        /// <summary>
        /// Spec 201
        /// </summary>
        SellByDateForManualMode,

        /// <summary>
        /// Spec 202
        /// </summary>
        PrintingOfItemLabelWhenBarcodeDataOverflow,

        /// <summary>
        /// Spec 203
        /// </summary>
        PresetKeysPages,

        /// <summary>
        /// Spec 204
        /// </summary>
        ReferencePLUFunctionKey,

        /// <summary>
        /// Spec 205
        /// </summary>
        PrintFunctionKey,

        /// <summary>
        /// Spec 206
        /// </summary>
        PrintBarcodeWhenRightSideDataOverflow,

        /// <summary>
        /// Spec 207
        /// </summary>
        WeightDecimalPointPositionForBarcodeAndLabelPrinting,

        /// <summary>
        /// Spec 208
        /// </summary>
        NetworkTimeOut,

        /// <summary>
        /// Spec 209
        /// </summary>
        FSDCalculation,

        /// <summary>
        /// Spec 210
        /// </summary>
        PLURepeatFunctionKey,

        /// <summary>
        /// Spec 211
        /// </summary>
        Pick_N_PayProtocol,

        /// <summary>
        /// Spec 212
        /// </summary>
        DepartmentNumberForPick_N_Pay,

        /// <summary>
        /// Spec 213
        /// </summary>
        FlagCodeFunctionKey,

        /// <summary>
        /// Spec 214
        /// </summary>
        DHCPFunction,

        /// <summary>
        /// Spec 215
        /// </summary>
        CenteringOfSpecialMessage,

        /// <summary>
        /// Spec 216
        /// </summary>
        JISCodeTable,

        /// <summary>
        /// Spec 217
        /// </summary>
        DefaultLabelFormat2ForItemPrinting,

        /// <summary>
        /// Spec 218
        /// </summary>
        ZeroUnitPriceForUnitPriceChangeFunctionKey,

        /// <summary>
        /// Spec 219
        /// </summary>
        NumericKeyEntryReset,

        /// <summary>
        /// Spec 220
        /// </summary>
        ItemBarcodeRightSideDataDependentOnUnit,

        /// <summary>
        /// Spec 221
        /// </summary>
        ReceiptWithTaxInformationFunctionKey,

        /// <summary>
        /// Spec 222
        /// </summary>
        OpenCashDrawerWithoutSalesFunctionKey,

        /// <summary>
        /// Spec 223
        /// </summary>
        NegativeUnitPriceFunction,

        /// <summary>
        /// Spec 224
        /// </summary>
        FIS3000WireType,

        /// <summary>
        /// Spec 225
        /// </summary>
        PrepackGrandTotalForIndividualPLU,

        /// <summary>
        /// Spec 226
        /// </summary>
        ReverseCalculationOfITFCheckDigit,

        /// <summary>
        /// Spec 227
        /// </summary>
        UnitPriceOverridePasswordFunction,

        /// <summary>
        /// Spec 228
        /// </summary>
        IndividualPLUTotalTransaction,

        /// <summary>
        /// Spec 229
        /// </summary>
        PresetKeyGroup,

        /// <summary>
        /// Spec 230
        /// </summary>
        AutoPrintAfterPLUCall,

        /// <summary>
        /// Spec 231
        /// </summary>
        ZeroUnitPriceForPLUAndUnitPriceOverride,

        /// <summary>
        /// Spec 232
        /// </summary>
        FeedForContinuousLabel,

        /// <summary>
        /// Spec 233
        /// </summary>
        TimeFormat,

        /// <summary>
        /// Spec 234
        /// </summary>
        SubtotalAndGrandTotalBarcode,

        /// <summary>
        /// Spec 235
        /// </summary>
        MaskBarcodeLastHumanReadableCheckDigit,

        /// <summary>
        /// Spec 236
        /// </summary>
        CharacterGeneratorForKorea,

        /// <summary>
        /// Spec 237
        /// </summary>
        HalfkeyFunction,

        /// <summary>
        /// Spec 238
        /// </summary>
        FIS3000FreeFormatUnit,

        /// <summary>
        /// Spec 239
        /// </summary>
        ChequeAndCreditPaymentFunctionKey,

        /// <summary>
        /// Spec 240
        /// </summary>
        VoucherPaymentFunctionKey,

        /// <summary>
        /// Spec 241
        /// </summary>
        PLUCodeForIR_POSAndTMR,

        /// <summary>
        /// Spec 242
        /// </summary>
        DiscountWithoutLimitFunctionKey,

        /// <summary>
        /// Spec 243
        /// </summary>
        ConcatenateCommodityNameDisplay,

        /// <summary>
        /// Spec 244
        /// </summary>
        EnablePLUPriceChangeFlag,

        /// <summary>
        /// Spec 245
        /// </summary>
        PrintSellByDateOrUsedByDateWhenDateEqualsPackedDate,

        /// <summary>
        /// Spec 246
        /// </summary>
        PrintFirstAndCheckDigitsOutsideBarcode,

        /// <summary>
        /// Spec 247
        /// </summary>
        PrintPackedDate,

        /// <summary>
        /// Spec 248
        /// </summary>
        PrintSellByDate,

        /// <summary>
        /// Spec 249
        /// </summary>
        PrintUsedByDate,

        /// <summary>
        /// Spec 250
        /// </summary>
        CenteringShopNameOnLabel,

        /// <summary>
        /// Spec 251
        /// </summary>
        ShopNameOnReceipt,

        /// <summary>
        /// Spec 252
        /// </summary>
        AutoReconnectWhenServerDown,

        /// <summary>
        /// Spec 253
        /// </summary>
        ClientAutoPLUUpdate,

        /// <summary>
        /// Spec 254
        /// </summary>
        AutoUpdateOfClientOfflineReport,

        /// <summary>
        /// Spec 255
        /// </summary>
        RetryEthernetCommunication,

        /// <summary>
        /// Spec 256
        /// </summary>
        DisplayPriceWithTaxAfterClerkKeyPress,

        /// <summary>
        /// Spec 257
        /// </summary>
        ChangePlaceNameToPLUViaFunctionKey,

        /// <summary>
        /// Spec 258
        /// </summary>
        BeefLabeling,

        /// <summary>
        /// Spec 259
        /// </summary>
        AutoPrintSubtotalLabelInPrepack,

        /// <summary>
        /// Spec 260
        /// </summary>
        BeefLabelingPrintCountry,

        /// <summary>
        /// Spec 261
        /// </summary>
        Reserve,

        /// <summary>
        /// Spec 262
        /// </summary>
        SelectionOfReceipt_Label,

        /// <summary>
        /// Spec 263
        /// </summary>
        FSDNetValueMinimum,

        /// <summary>
        /// Spec 264
        /// </summary>
        PrintIngredientDataOnNextLabel,

        /// <summary>
        /// Spec 265
        /// </summary>
        ClientUsingLocalFreeFormatLabel,

        /// <summary>
        /// Spec 266
        /// </summary>
        FSDWeight,

        /// <summary>
        /// Spec 267
        /// </summary>
        CPDLLanguageSelection,

        /// <summary>
        /// Spec 268
        /// </summary>
        DisplaySpecialScaleMessageForDiscountedItem,

        /// <summary>
        /// Spec 269
        /// </summary>
        AutoClerkAccumulation,

        /// <summary>
        /// Spec 270
        /// </summary>
        IndividualReportPrintAndClearInZMode,

        /// <summary>
        /// Spec 271
        /// </summary>
        StoreTotalReportClear,

        /// <summary>
        /// Spec 272
        /// </summary>
        BeefReferenceNumber,

        /// <summary>
        /// Spec 273
        /// </summary>
        ItemCodeFollowPLUNumber,

        /// <summary>
        /// Spec 274
        /// </summary>
        BenchKeyPad,

        /// <summary>
        /// Spec 275
        /// </summary>
        TaiwanReceiptPrinter,

        /// <summary>
        /// Spec 276
        /// </summary>
        FloatingServer,

        /// <summary>
        /// Spec 277
        /// </summary>
        RealTimeBuffer,

        /// <summary>
        /// Spec 278
        /// </summary>
        TraceabilityReport,

        /// <summary>
        /// Spec 279
        /// </summary>
        U1SelfService,

        /// <summary>
        /// Spec 280
        /// </summary>
        RealTimeCustomerNumber,

        /// <summary>
        /// Spec 281
        /// </summary>
        RealTimeBufferReceipt,

        /// <summary>
        /// Spec 282
        /// </summary>
        BarcodeFunction,

        /// <summary>
        /// Spec 284
        /// </summary>
        OpenCashDrawerOnCreditPayment = 284,

        /// <summary>
        /// Spec 285
        /// </summary>
        AustraliaECRFunction,

        /// <summary>
        /// Spec 286
        /// </summary>
        EnforceAmountTendered,

        /// <summary>
        /// Spec 287
        /// </summary>
        EnforceChangeKey,

        /// <summary>
        /// Spec 288
        /// </summary>
        PlannedPricePrintedInReport,

        /// <summary>
        /// Spec 289
        /// </summary>
        RepeatPLUCall,

        /// <summary>
        /// Spec 290
        /// </summary>
        PaymentKey,

        /// <summary>
        /// Spec 291
        /// </summary>
        GapValueInFeedOperation,

        /// <summary>
        /// Spec 292
        /// </summary>
        SM200PowerSave,

        /// <summary>
        /// Spec 293
        /// </summary>
        PLUScrollingMessageDisplayInterval,

        /// <summary>
        /// Spec 294
        /// </summary>
        SM200BatteryOption,

        /// <summary>
        /// Spec 295
        /// </summary>
        SM300ScrollingMessageUpdateRate,

        /// <summary>
        /// Spec 296
        /// </summary>
        IngredientFileSizeExpansion,

        /// <summary>
        /// Spec 297
        /// </summary>
        PrintPLUIngredientInReceipt,

        /// <summary>
        /// Spec 298
        /// </summary>
        TraceabilityUpdateFunction,

        /// <summary>
        /// Spec 299
        /// </summary>
        KeyboardSelection1,

        /// <summary>
        /// Spec 300
        /// </summary>
        SM500SelfService1,

        /// <summary>
        /// Spec 301
        /// </summary>
        PrintReceiptAfterAccumulation,

        /// <summary>
        /// Spec 302
        /// </summary>
        FixedPortNumberForEthernet,

        /// <summary>
        /// Spec 303
        /// </summary>
        DHCPAddressIPLeaseTime,

        /// <summary>
        /// Spec 304
        /// </summary>
        ServerPortNumber,

        /// <summary>
        /// Spec 305
        /// </summary>
        CharacterSpreadingSpeedUp,

        /// <summary>
        /// Spec 306
        /// </summary>
        UnitPrintOnReceipt,

        /// <summary>
        /// Spec 307
        /// </summary>
        CodePage,

        /// <summary>
        /// Spec 308
        /// </summary>
        SM500SecondReceiptPrinter,

        /// <summary>
        /// Spec 309
        /// </summary>
        PraxisFunction,

        /// <summary>
        /// Spec 310
        /// </summary>
        RSS14Barcode,

        /// <summary>
        /// Spec 311
        /// </summary>
        OperatorLoggingFunction,

        /// <summary>
        /// Spec 312
        /// </summary>
        PriceChangePassword,

        /// <summary>
        /// Spec 313
        /// </summary>
        PriceChangeLogFile,

        /// <summary>
        /// Spec 314
        /// </summary>
        TrainingMode2,

        /// <summary>
        /// Spec 315
        /// </summary>
        PrintPLUTraceabilityInReceipt,

        /// <summary>
        /// Spec 316
        /// </summary>
        IncludePrepackTotalInManualTotalReport,

        /// <summary>
        /// Spec 317
        /// </summary>
        WirelessCommunication,

        /// <summary>
        /// Spec 318
        /// </summary>
        WirelessFtpPortNumber,

        /// <summary>
        /// Spec 319
        /// </summary>
        DeleteTraceabilityRecord,

        /// <summary>
        /// Spec 320
        /// </summary>
        PLULinkToTextField,

        /// <summary>
        /// Spec 321
        /// </summary>
        JulianDateForPackedAndSellDate,

        /// <summary>
        /// Spec 322
        /// </summary>
        PricePrintingSizeLargeFont,

        /// <summary>
        /// Spec 323
        /// </summary>
        AutoPLUBroadcasting,

        /// <summary>
        /// Spec 324
        /// </summary>
        DecimalPointForUnitPriceAndTotalPrice1,

        /// <summary>
        /// Spec 325
        /// </summary>
        PeelSensorValue,

        /// <summary>
        /// Spec 326
        /// </summary>
        ON_OffKey,

        /// <summary>
        /// Spec 327
        /// </summary>
        SM300PrintControl,

        /// <summary>
        /// Spec 328
        /// </summary>
        TU9DigitTotalPrice,

        /// <summary>
        /// Spec 329
        /// </summary>
        PLUTareCallUp,

        /// <summary>
        /// Spec 330
        /// </summary>
        IndividualScaleStoreTotalReport,

        /// <summary>
        /// Spec 331
        /// </summary>
        DefaultITFForBarcode,

        /// <summary>
        /// Spec 332
        /// </summary>
        ItemTextFrom5To16PrintOnTotalLabel,

        /// <summary>
        /// Spec 333
        /// </summary>
        ImageAtTopReceipt,

        /// <summary>
        /// Spec 334
        /// </summary>
        ImageAtBottomReceipt,

        /// <summary>
        /// Spec 335
        /// </summary>
        TraceabilityEatByDate,

        /// <summary>
        /// Spec 336
        /// </summary>
        TraceabilityMaxWeight,

        /// <summary>
        /// Spec 337
        /// </summary>
        TraceabilityDefaultLabelFormat,

        /// <summary>
        /// Spec 338
        /// </summary>
        TraceabilityBarcode,

        /// <summary>
        /// Spec 339
        /// </summary>
        TraceabilityBarcode2,

        /// <summary>
        /// Spec 340
        /// </summary>
        EnforceScan,

        /// <summary>
        /// Spec 341
        /// </summary>
        TVP2000SM300,

        /// <summary>
        /// Spec 342
        /// </summary>
        LCD1LineScroll,

        /// <summary>
        /// Spec 343
        /// </summary>
        ClearKeyInPrepack,

        /// <summary>
        /// Spec 344
        /// </summary>
        PrintPackDate,

        /// <summary>
        /// Spec 345
        /// </summary>
        UpdateSpecForServer_ClientSystem,

        /// <summary>
        /// Spec 346
        /// </summary>
        UpdateLabelTurnOverInReceiptBuffer,

        /// <summary>
        /// Spec 347
        /// </summary>
        TareLinkToPLU,

        /// <summary>
        /// Spec 348
        /// </summary>
        TaiwanPOPLabel,

        /// <summary>
        /// Spec 349
        /// </summary>
        DirectAccessToClerkMode,

        /// <summary>
        /// Spec 350
        /// </summary>
        AdditionalRoundingInReceipt,

        /// <summary>
        /// Spec 351
        /// </summary>
        ScaleBroadcast,

        /// <summary>
        /// Spec 352
        /// </summary>
        MAGALITraceability,

        /// <summary>
        /// Spec 353
        /// </summary>
        UnitPriceAndWeightCheckBeforeLabelPrint,

        /// <summary>
        /// Spec 354
        /// </summary>
        RomanianCurrency,

        /// <summary>
        /// Spec 355
        /// </summary>
        CallPLUFromPC,

        /// <summary>
        /// Spec 356
        /// </summary>
        ExpandRecordForImage,

        /// <summary>
        /// Spec 357
        /// </summary>
        MultiBarcodeForItemAndTotalLabel,

        /// <summary>
        /// Spec 358
        /// </summary>
        AutoPrintPerPLU,

        /// <summary>
        /// Spec 359
        /// </summary>
        TotalPriceBasedOnBarcode,

        /// <summary>
        /// Spec 360
        /// </summary>
        GenericBarcode,

        /// <summary>
        /// Spec 361
        /// </summary>
        TextCopyFromFreeFormat,

        /// <summary>
        /// Spec 362
        /// </summary>
        PriceCalculationBasedOnGrossWeight,

        /// <summary>
        /// Spec 363
        /// </summary>
        BarcodeReadableCharacter,

        /// <summary>
        /// Spec 364
        /// </summary>
        DecimalPointForAI392x,

        /// <summary>
        /// Spec 365
        /// </summary>
        BackupServerIPAddress,

        /// <summary>
        /// Spec 366
        /// </summary>
        CommodityNamePrinting,

        /// <summary>
        /// Spec 367
        /// </summary>
        LargeCurrencyRounding,

        /// <summary>
        /// Spec 368
        /// </summary>
        SM500V2MK4PrinterType,

        /// <summary>
        /// Spec 369
        /// </summary>
        DHCPStatus,

        /// <summary>
        /// Spec 370
        /// </summary>
        ImageExpressPrint,

        /// <summary>
        /// Spec 371
        /// </summary>
        StoreCode,

        /// <summary>
        /// Spec 372
        /// </summary>
        EthernetICReset,

        /// <summary>
        /// Spec 373
        /// </summary>
        PrintLastAccumulateItemTotalMultibarcode,

        /// <summary>
        /// Spec 374
        /// </summary>
        MaximumOfLogFileSave,

        /// <summary>
        /// Spec 375
        /// </summary>
        ReducePrespreadForPrepackMode,

        /// <summary>
        /// Spec 376
        /// </summary>
        WirelessBridgeType,

        /// <summary>
        /// Spec 377
        /// </summary>
        SM500V2MK4PrinterWidth,

        /// <summary>
        /// Spec 378
        /// </summary>
        MaximumOfErrorLogFileSave,

        /// <summary>
        /// Spec 379
        /// </summary>
        ColdStoreFeature,

        /// <summary>
        /// Spec 380
        /// </summary>
        OffModeWithDataSync,

        /// <summary>
        /// Spec 381
        /// </summary>
        PLU2_3LinesCommodityDisplay,

        /// <summary>
        /// Spec 382
        /// </summary>
        AutoClerkLogOff,

        /// <summary>
        /// Spec 383
        /// </summary>
        ExternalUART,

        /// <summary>
        /// Spec 384
        /// </summary>
        WEP_WPAView,

        /// <summary>
        /// Spec 385
        /// </summary>
        PriceAndTareAuthorization,

        /// <summary>
        /// Spec 386
        /// </summary>
        Discount_MarkdownFunctionClerkLogin,

        /// <summary>
        /// Spec 387
        /// </summary>
        Discount_MarkdownPriceFontSize,

        /// <summary>
        /// Spec 388
        /// </summary>
        SymbolUnitPrinting,

        /// <summary>
        /// Spec 389
        /// </summary>
        NutritionOrientation,

        /// <summary>
        /// Spec 390
        /// </summary>
        ShopNamePrintOnNutritionLabel,

        /// <summary>
        /// Spec 391
        /// </summary>
        AutoAdjustmentOfFreeFormat,

        /// <summary>
        /// Spec 392
        /// </summary>
        Ftp,

        /// <summary>
        /// Spec 393
        /// </summary>
        GeorgianCharacter,

        /// <summary>
        /// Spec 394
        /// </summary>
        EthernetSpeed,

        /// <summary>
        /// Spec 395
        /// </summary>
        DistributeRoundingToTax,

        /// <summary>
        /// Spec 396
        /// </summary>
        BarcodeRotationSpeed,

        /// <summary>
        /// Spec 397
        /// </summary>
        SecondPrinterSelection,

        /// <summary>
        /// Spec 398
        /// </summary>
        ArabicNumericPrintOnLabel,

        /// <summary>
        /// Spec 399
        /// </summary>
        CVSEuro2ndCurrencyPriceCalculation,

        /// <summary>
        /// Spec 400
        /// </summary>
        Add_0_InEuroUnitPricePrintingCVS,

        /// <summary>
        /// Spec 401
        /// </summary>
        ZeroUnitPriceOverride,

        /// <summary>
        /// Spec 402
        /// </summary>
        DuplexMode,

        /// <summary>
        /// Spec 403
        /// </summary>
        BracketsPrintOnLabelFor2ndCurrencyPrice,

        /// <summary>
        /// Spec 404
        /// </summary>
        FormatForThermalHeadDiagnostic,

        /// <summary>
        /// Spec 405
        /// </summary>
        HongKongNutritionTransFat,

        /// <summary>
        /// Spec 406
        /// </summary>
        MemoryClear,

        /// <summary>
        /// Spec 407
        /// </summary>
        ArabicFontSize,

        /// <summary>
        /// Spec 408
        /// </summary>
        ArabicCharacter,

        /// <summary>
        /// Spec 409
        /// </summary>
        UpdatePromptMessage,

        /// <summary>
        /// Spec 410
        /// </summary>
        V2DisplayAngle,

        /// <summary>
        /// Spec 411
        /// </summary>
        ALTUsedByDatePrintingByAI15,

        /// <summary>
        /// Spec 412
        /// </summary>
        FixKeys,

        /// <summary>
        /// Spec 413
        /// </summary>
        HKQuantitySymbol,

        /// <summary>
        /// Spec 414
        /// </summary>
        ThermalHeadDiagnosticInterval,

        /// <summary>
        /// Spec 415
        /// </summary>
        RSSHumanReadablePrint,

        /// <summary>
        /// Spec 416
        /// </summary>
        EUROFunctionPrinting,

        /// <summary>
        /// Spec 417
        /// </summary>
        FixFormat1Function,

        /// <summary>
        /// Spec 418,
        /// </summary>
        MTUSizeMaximumTransmissionUnit,

        /// <summary>
        /// Spec 600
        /// </summary>
        PriceBaseForPriceCalculationForWeightedItem = 600,

        /// <summary>
        /// Spec 601
        /// </summary>
        AutoZeroFunction = 601,

        /// <summary>
        /// Spec 602
        /// </summary>
        DisplayType = 602,

        /// <summary>
        /// Spec 603
        /// </summary>
        Tax = 603,

        /// <summary>
        /// Spec 604
        /// </summary>
        MinusWeightMasking = 604,

        /// <summary>
        /// Spec 605
        /// </summary>
        ManualScaleStart = 605,

        /// <summary>
        /// Spec 606
        /// </summary>
        ZeroLampLightingPosition = 606,

        /// <summary>
        /// Spec 607
        /// </summary>
        DecimalPointPositionForWeight = 607,

        /// <summary>
        /// Spec 608
        /// </summary>
        ZeroPointSettingRangeWhen_A_C_DisplaySwitchOn = 608,

        /// <summary>
        /// Spec 609
        /// </summary>
        DecimalPointForUnitPriceAndTotalPrice2 = 609,

        /// <summary>
        /// Spec 610
        /// </summary>
        UnitPriceDecimalRightShift = 610,

        /// <summary>
        /// Spec 611
        /// </summary>
        UnitPriceDecimalLeftShift = 611,

        /// <summary>
        /// Spec 612
        /// </summary>
        SwitchingOfPriceBase = 612,

        /// <summary>
        /// Spec 613
        /// </summary>
        ExitFromAccumulationModeAfter15SecondTimeOut = 613,

        /// <summary>
        /// Spec 614
        /// </summary>
        ZeroSettingRangeWhenWeightResetSwitchIsOnOrZeroTracking = 614,

        /// <summary>
        /// Spec 615
        /// </summary>
        Capacity = 615,

        /// <summary>
        /// Spec 616
        /// </summary>
        WeightDual_SingleRange = 616,

        /// <summary>
        /// Spec 617
        /// </summary>
        New_A_D = 617,

        /// <summary>
        /// Spec 618
        /// </summary>
        Net_GrossDualRange = 618,

        /// <summary>
        /// Spec 619
        /// </summary>
        PLUWeightItemCommodityNameDisplay = 619,

        /// <summary>
        /// Spec 620
        /// </summary>
        TareAccumulation = 620,

        /// <summary>
        /// Spec 621
        /// </summary>
        TareSubstraction = 621,

        /// <summary>
        /// Spec 622
        /// </summary>
        ManualClearOfTare = 622,

        /// <summary>
        /// Spec 623
        /// </summary>
        WeightResetOperationDuringTare = 623,

        /// <summary>
        /// Spec 624
        /// </summary>
        ZeroTrackingDuringTare = 624,

        /// <summary>
        /// Spec 625
        /// </summary>
        AccumulationWhenTare = 625,

        /// <summary>
        /// Spec 626
        /// </summary>
        DigitTare = 626,

        /// <summary>
        /// Spec 627
        /// </summary>
        DecimalPointFigure = 627,

        /// <summary>
        /// Spec 628
        /// </summary>
        PriceRoundingMethodForDecimalDigitsOnWeighedItem = 628,

        /// <summary>
        /// Spec 629
        /// </summary>
        AdditionalPriceRoundingMethodForItemPrice = 629,

        /// <summary>
        /// Spec 630
        /// </summary>
        SelectionOfAutoClearOfUnitPrice = 630,

        /// <summary>
        /// Spec 631
        /// </summary>
        SelectionOfMaximumCapacity = 631,

        /// <summary>
        /// Spec 632
        /// </summary>
        SelectionOfTareValueExhange = 632,

        /// <summary>
        /// Spec 633
        /// </summary>
        AutoClearOfTare = 633,

        /// <summary>
        /// Spec 634
        /// </summary>
        AutoTareClearWhenRezero = 634,

        /// <summary>
        /// Spec 635
        /// </summary>
        TriggerPointOfTare_UnitPriceAutoClear = 635,

        /// <summary>
        /// Spec 636
        /// </summary>
        AutoZeroReset = 636,

        /// <summary>
        /// Spec 637
        /// </summary>
        NegativeWeightTareClear = 637,

        /// <summary>
        /// Spec 638
        /// </summary>
        TareRange = 638,

        /// <summary>
        /// Spec 639
        /// </summary>
        ExitFromAccumulationModeWhenWeightChange = 639,

        /// <summary>
        /// Spec 640
        /// </summary>
        PriceAccumulationWithWeightChangeMoreThanPlus_Minus10d = 640,

        /// <summary>
        /// Spec 641
        /// </summary>
        AccumulationAvailableOnlyAfterScaleShowsWeightIsEqualZero = 641,

        /// <summary>
        /// Spec 642
        /// </summary>
        TareDisplayForOneTouchTare = 642,

        /// <summary>
        /// Spec 643
        /// </summary>
        WeightRangeForNonWeighItem = 643,

        /// <summary>
        /// Spec 644
        /// </summary>
        WeightStabilityCondition = 644,

        /// <summary>
        /// Spec 645
        /// </summary>
        WeightRangeFor_R_ModePrinting = 645,

        /// <summary>
        /// Spec 646
        /// </summary>
        WeightRangeForPrepack = 646,

        /// <summary>
        /// Spec 647
        /// </summary>
        PLUTare = 647,

        /// <summary>
        /// Spec 648
        /// </summary>
        ItemPrintWhenTare = 648,

        /// <summary>
        /// Spec 649
        /// </summary>
        TaxRoundingMethod = 649,

        /// <summary>
        /// Spec 650
        /// </summary>
        CheckingSpanSwitchForInternalCount = 650,

        /// <summary>
        /// Spec 651
        /// </summary>
        CertainFunctionKeyOrder = 651,

        /// <summary>
        /// Spec 652
        /// </summary>
        AngleRotationForCertainItemPrinitng = 652,

        /// <summary>
        /// Spec 653
        /// </summary>
        TotalPriceDiscount = 653,

        /// <summary>
        /// Spec 654
        /// </summary>
        PackedDateFunctionInManualMode = 654,

        /// <summary>
        /// Spec 655
        /// </summary>
        PrepackMode = 655,

        /// <summary>
        /// Spec 656
        /// </summary>
        ScaleType = 656,

        /// <summary>
        /// Spec 657
        /// </summary>
        PasswordSetting = 657,

        /// <summary>
        /// Spec 658
        /// </summary>
        ExtraLabelForPrepackPrinting = 658,

        /// <summary>
        /// Spec 659
        /// </summary>
        ItemPricingPrinting = 659,

        /// <summary>
        /// Spec 660
        /// </summary>
        BarcodeCheckLine = 660,

        /// <summary>
        /// Spec 661
        /// </summary>
        AdditionalPriceRoundingMethodForTotalPrice = 661,

        /// <summary>
        /// Spec 662
        /// </summary>
        UnitPriceRecalculation = 662,

        /// <summary>
        /// Spec 663
        /// </summary>
        NoricCountry = 663,

        /// <summary>
        /// Spec 664
        /// </summary>
        SelfServiceType = 664,

        /// <summary>
        /// Spec 665
        /// </summary>
        SwapOfUnitPriceAndTotalPriceDisplayIn_R_Mode = 665,

        /// <summary>
        /// Spec 666
        /// </summary>
        MultiplicationOperationInPrepackMode = 666,

        /// <summary>
        /// Spec 668
        /// </summary>
        DisplayInterval = 668,

        /// <summary>
        /// Spec 669
        /// </summary>
        MaskWeightDisplay = 669,

        /// <summary>
        /// Spec 670
        /// </summary>
        ScrollMessageDisplay = 670,

        /// <summary>
        /// Spec 671
        /// </summary>
        DisplayCPUSelection = 671,

        /// <summary>
        /// Spec 672
        /// </summary>
        KeyboardSelection2 = 672,

        /// <summary>
        /// Spec 673
        /// </summary>
        HangingScale = 673,

        /// <summary>
        /// Spec 674
        /// </summary>
        MaskingLastDigitOver15lb = 674,

        /// <summary>
        /// Spec 675
        /// </summary>
        AutoZeroAdjustmentRange1 = 675,

        /// <summary>
        /// Spec 676
        /// </summary>
        RightSideBarcodeDataShiftingForItemAndTotalBarcode = 676,

        /// <summary>
        /// Spec 677
        /// </summary>
        AutoZeroAdjustmentRange2 = 677,

        /// <summary>
        /// Spec 678
        /// </summary>
        PrintingOfItemLabelAfterWeightChange = 678,

        /// <summary>
        /// Spec 679
        /// </summary>
        CattyKatiAndTael = 679,

        /// <summary>
        /// Spec 680
        /// </summary>
        TareClearWhenExitFrom_Z_Mode_PasswordMode_ChangingOfCustomer_WeightAndMeasureSpecification = 680,

        /// <summary>
        /// Spec 681
        /// </summary>
        EuroSecondPriceRoundingMethod = 681,

        /// <summary>
        /// Spec 682
        /// </summary>
        AdditionalEuroSecondPriceRoundingMethod = 682,

        /// <summary>
        /// Spec 683
        /// </summary>
        ForeignCodeForStandardCountries = 683,

        /// <summary>
        /// Spec 684
        /// </summary>
        CalibrationAt1Per5ofTheCapacity = 684,

        /// <summary>
        /// Spec 685
        /// </summary>
        AutoSelectionBetweenTwoLabelFormat = 685,

        /// <summary>
        /// Spec 686
        /// </summary>
        RoundingForWeight = 686,

        /// <summary>
        /// Spec 687
        /// </summary>
        PropotionalTare = 687,

        /// <summary>
        /// Spec 688
        /// </summary>
        SM500SelfService2 = 688,

        /// <summary>
        /// Spec 689
        /// </summary>
        ConsecutiveDisplay = 689,

        /// <summary>
        /// Spec 690
        /// </summary>
        TestProgram = 690,

        /// <summary>
        /// Spec 691
        /// </summary>
        OneTouchTare = 691,

        /// <summary>
        /// Spec 692
        /// </summary>
        ScrollingMessage = 692,

        /// <summary>
        /// Spec 693
        /// </summary>
        FlexiSelfServiceKeyGrouping = 693,

        /// <summary>
        /// Spec 694
        /// </summary>
        WeightHoldFunction = 694,

        /// <summary>
        /// Spec 695
        /// </summary>
        ClerkPasswordSetting = 695,

        /// <summary>
        /// Spec 696
        /// </summary>
        QuantitySymbolRecalculation = 696,

        /// <summary>
        /// Spec 697
        /// </summary>
        ScrollWhenWeightNot0 = 697,

        /// <summary>
        /// Spec 698
        /// </summary>
        DEC_PLUTare = 698,

        /// <summary>
        /// Spec 699
        /// </summary>
        RightSideBarcodeDataForShift = 699,

        /// <summary>
        /// Spec 700
        /// </summary>
        ADSensitivity = 700,

        /// <summary>
        /// Spec 701
        /// </summary>
        BarcodeTP_SF_SD = 701,

        /// <summary>
        /// Spec 702
        /// </summary>
        DistributorMode = 702,

        /// <summary>
        /// Spec 9999
        /// </summary>
        Scaleport = 9999
    }
}
