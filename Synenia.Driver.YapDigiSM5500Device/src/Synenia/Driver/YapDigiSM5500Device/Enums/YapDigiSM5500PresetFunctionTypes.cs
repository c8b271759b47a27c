namespace Synenia.Driver.YapDigiSM5500Device.Enums
{
    /// <summary>
    /// プリセットファンクションの種類を定義したもの
    /// </summary>

    public enum YapDigiSM5500PresetFunctionTypes
    {
        /// <summary>
        /// プリセットファンクションをクリアする
        /// </summary>
        Clear = 0,

        /// <summary>
        /// 広告文
        /// </summary>
        AdvertisementToBePrintedOut = 1,

        /// <summary>
        /// 固定金額引
        /// </summary>
        FixedPriceDiscount = 2,

        /// <summary>
        /// 値引率
        /// </summary>
        PricePercentageDiscount = 3,

        /// <summary>
        /// 固定単価
        /// </summary>
        FixedUnitPrice = 4,

        /// <summary>
        /// 単価率
        /// </summary>
        UnitPricePercentage = 5,

        /// <summary>
        /// 作成日とパック日
        /// </summary>
        PackDateIsTodayDateAndNumbersOfDaysEntered = 6,

        /// <summary>
        /// 作成日と使用期限日
        /// </summary>
        SellByDateIsTodayDateAndNumbersOfDaysEntered = 7,

        /// <summary>
        /// 単位表示
        /// </summary>
        UnitSymbol = 8,

        /// <summary>
        /// 定量品
        /// </summary>
        QuantityForNonWeighItem = 9,

        /// <summary>
        /// 価格修正
        /// </summary>
        PriceChange = 10,

        /// <summary>
        /// 返品
        /// </summary>
        RefundItem = 11,

        /// <summary>
        /// 本所名称設定
        /// </summary>
        ShopNameSet = 12,

        /// <summary>
        /// ロゴ
        /// </summary>
        Logo = 13,

        /// <summary>
        /// 印字分岐
        /// </summary>
        PrintSelect = 14,

        /// <summary>
        /// 小計処理
        /// </summary>
        Subtotal = 15,

        /// <summary>
        /// 合計 処理
        /// </summary>
        GrandTotal = 16,

        /// <summary>
        /// パック入り量
        /// </summary>
        PackedQuantity = 17,

        /// <summary>
        /// 値下げ額
        /// </summary>
        PriceMarkdown = 18,

        /// <summary>
        /// 値下げ額／定数
        /// </summary>
        PricePerMarkdown = 19,

        /// <summary>
        /// アップ額
        /// </summary>
        UpMarkdown = 20,

        /// <summary>
        /// アップ額／定数
        /// </summary>
        UpPerMarkdown = 21,

        /// <summary>
        /// 店格ランク
        /// </summary>
        StoreUp = 22,

        /// <summary>
        /// 産地
        /// </summary>
        Place = 23,

        /// <summary>
        /// ラベルフォーマット1
        /// </summary>
        LabelFormat1 = 25,

        /// <summary>
        /// ラベルフォーマット2
        /// </summary>
        LabelFormat2 = 26,

        /// <summary>
        /// プレパック非加算
        /// </summary>
        PrepackNonAdd = 27,

        /// <summary>
        /// 大類番号
        /// </summary>
        MainGroupNumber = 28,

        /// <summary>
        /// AUTO-PLU 呼出
        /// </summary>
        AutoPluCall = 29,

        /// <summary>
        /// プログラムスクロール順
        /// </summary>
        ProgramScrollSequence = 30,

        /// <summary>
        /// 手動重量指示
        /// </summary>
        SetManualWeight = 31,

        /// <summary>
        /// 商品コード
        /// </summary>
        ItemCode = 32,

        /// <summary>
        /// 正味
        /// </summary>
        NetContent = 33,

        /// <summary>
        /// ユーロ通貨切換
        /// </summary>
        EuroCurrencySwitch = 34,

        /// <summary>
        /// 黒字・赤字
        /// </summary>
        SwitchKey = 35,

        /// <summary>
        /// 小計値引き
        /// </summary>
        PriceKey = 36,

        /// <summary>
        /// PLU呼出
        /// </summary>
        ReferencePLU = 37,

        /// <summary>
        /// 釣銭計算
        /// </summary>
        PrintKey = 38,

        /// <summary>
        /// タテグ番号
        /// </summary>
        PLUCall = 39,

        /// <summary>
        /// 単品計上
        /// </summary>
        FlagCode = 40,

        /// <summary>
        /// 原材料切り替え
        /// </summary>
        IngredientSelection = 42,

        /// <summary>
        /// 個数重量下二桁入力
        /// </summary>
        PluQuantityAndPercentageHalf = 49,

        /// <summary>
        /// バッチ印字
        /// </summary>
        BatchPrinting = 51,

        /// <summary>
        /// ノーセール
        /// </summary>
        NoSale = 53,

        /// <summary>
        /// 税情報
        /// </summary>
        TaxInfo = 54,

        /// <summary>
        /// 単価変更パスワード
        /// </summary>
        UnitPriceOverridePassword = 55,

        /// <summary>
        /// AUTO-PLU 呼出 項目オーバー時の大類変更禁止設定
        /// </summary>
        ChangeMaingGroupcodeForAutoPLUcall = 56,

        /// <summary>
        /// BORN
        /// </summary>
        Born = 58,

        /// <summary>
        /// FATTEN
        /// </summary>
        Fatten = 59,

        /// <summary>
        /// SLAUGHTER
        /// </summary>
        Slaughter = 60,

        /// <summary>
        /// CUT
        /// </summary>
        Cut = 61,

        /// <summary>
        /// REFERENCE
        /// </summary>
        Reference = 62,

        /// <summary>
        /// ORIGIN
        /// </summary>
        Origin = 63,

        /// <summary>
        /// トレーサビリティ
        /// </summary>
        Traceability = 64,

        /// <summary>
        /// トレーサビリティリンク
        /// </summary>
        TraceabilityLink = 65,

        /// <summary>
        /// Customer Discount
        /// </summary>
        CustomerDiscount = 69,

        /// <summary>
        /// Restaurant Discount
        /// </summary>
        RestaurantDiscount = 70,

        /// <summary>
        /// Staff Discount
        /// </summary>
        StaffDiscount = 71,

        /// <summary>
        /// Multi-Subtotal
        /// </summary>
        MultiSubtotal = 72,

        /// <summary>
        /// Black Friday
        /// </summary>
        BlackTrading = 73,

        /// <summary>
        /// Floating Customer
        /// </summary>
        FloatingCustomer = 74,

        /// <summary>
        /// 重量チェック対象商品登録
        /// </summary>
        WeightCheckingFunction = 75,

        /// <summary>
        /// バーコードフォーマットハッシュ(21バーコードプリント用)
        /// </summary>
        ForBarcodeFormatHash21 = 76,

        /// <summary>
        /// 商品データ修正プログラム(一括修正)
        /// </summary>
        TraceabilityUpdateFunction = 77,

        /// <summary>
        /// 商品データ削除プログラム(指定PLU番号削除)
        /// </summary>
        PluDeleteFunction = 78,

        MultipleLanguage = 79,
        PrintContainerWeight = 80,
        OwnContainer = 81,
        Menu = 82,
        CustomFunction = 83,
    }
}
