namespace Synenia.Driver.YapDigiDPS5600Device.Enums
{
    /// <summary>
    /// This enum has no explicit values, so each member's value is its declaration position:
    /// Unknown is 0, DepartmentFile is 1, and so on. Inserting or reordering members shifts every
    /// later value, which breaks any code or stored data that uses those numbers.
    /// </summary>
    public enum YapDigiDPS5600SupportedFileTypes
    {
        /// <summary>
        /// Unknown is 0, which is also default(YapDigiDPS5600SupportedFileTypes). An uninitialised
        /// field therefore reads as Unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// 部門
        /// </summary>
        DepartmentFile,

        /// <summary>
        /// 産地
        /// </summary>
        ProductionPlaceFile,

        /// <summary>
        /// 店名
        /// </summary>
        ShopNameFile,

        /// <summary>
        /// テキストメモ
        /// </summary>
        TextFile,

        /// <summary>
        /// AD/登録済みキー
        /// </summary>
        PresetKeyFile,

        /// <summary>
        /// PLU
        /// </summary>
        PLUFile,

        /// <summary>
        /// メイングループ
        /// </summary>
        MainGroupFile,

        /// <summary>
        /// 原材料
        /// </summary>
        IngredientFile,

        /// <summary>
        /// 連絡表示
        /// </summary>
        SpecialMessageFile,

        /// <summary>
        /// 印刷文
        /// </summary>
        AdvertisementFile,

        /// <summary>
        /// 画像
        /// </summary>
        ImageFile,

        /// <summary>
        /// 印刷フォーマット
        /// </summary>
        PrintFormatFile,

        /// <summary>
        /// パスワード
        /// </summary>
        PasswordFile,

        /// <summary>
        /// アレルゲン
        /// </summary>
        AllergenFile,

        /// <summary>
        /// 従業員
        /// </summary>
        ClerkFile,

        /// <summary>
        /// 食肉処理場
        /// </summary>
        SlaughterhouseFile,

        /// <summary>
        /// 国
        /// </summary>
        CountryFile,

        /// <summary>
        /// 食肉加工場
        /// </summary>
        CuttingHallFile,

        /// <summary>
        /// 個体識別番号
        /// </summary>
        TraceabilityFile,

        /// <summary>
        /// 牛の種識別番号
        /// </summary>
        TraceabilityKindFile,

        /// <summary>
        /// 牛肉区分識別番号
        /// </summary>
        TraceabilityCategoryFile,

        /// <summary>
        /// 牛品種識別番号
        /// </summary>
        TraceabilityBreedFile,

        /// <summary>
        /// EEC
        /// </summary>
        EECFile,

        /// <summary>
        /// AIコード用データ
        /// </summary>
        AICodeFile,

        /// <summary>
        /// バーコードフォーマット
        /// </summary>
        BarcodeFormatFile,

        /// <summary>
        /// 非AIコードフォーマット
        /// </summary>
        BarcodeNonAIFormatFile,

        /// <summary>
        /// 検索語
        /// </summary>
        SearchingWordFile,

        /// <summary>
        /// 牛肉区分識別番号
        /// </summary>
        TraceabilityTypeFile,

        /// <summary>
        /// 包装形態
        /// </summary>
        TrayFile,

        /// <summary>
        /// 保存温度
        /// </summary>
        StorageTemperatureFile,

        /// <summary>
        /// 印刷フォーマット一覧
        /// </summary>
        PrintFormatListFile,

        /// <summary>
        /// 栄養表示項目
        /// </summary>
        NutritionFile,

        /// <summary>
        /// 栄養表示項目２
        /// </summary>
        NutritionFieldFile,

        /// <summary>
        /// 栄養表示項目３
        /// </summary>
        NutritionStructureFile,

        /// <summary>
        /// 第２テキスト
        /// </summary>
        SecondTextFile,

        /// <summary>
        /// 第３テキスト
        /// </summary>
        ThirdTextFile,

        /// <summary>
        /// 販売先(輸出)
        /// </summary>
        TraceabilitySupplierFile,

        /// <summary>
        /// 漁獲海域
        /// </summary>
        FishingAreaFile,

        /// <summary>
        /// 水産物生産方法
        /// </summary>
        ProductionMethodFile,

        /// <summary>
        /// 漁網型
        /// </summary>
        FishingGearTypeFile,

        /// <summary>
        /// 漁獲品種
        /// </summary>
        FishingSpeciesFile,

        /// <summary>
        /// システム情報
        /// </summary>
        SystemFile,

        /// <summary>
        /// Second Name
        /// </summary>
        SecondNameFile,

        /// <summary>
        /// Image Info
        /// </summary>  
        ImageInfoFile

    }
}
