/*
 * Full YapNET PLU record, all read-write. It covers price, quantity, weights, tare, dates, label
 * and barcode formats, PC-scale image and media files, texts, nutrition, images, and traceability
 * settings. Several text groups come as a list paired with a LinearlessStatus flag.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using YapNETItems = Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETPlu
    {
        int Plu { get; set; }
        Boolean Delete { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Price is a Double here, while other PLU contracts keep prices as an int or a string.
        /// </summary>
        Double Price { get; set; }
        int Quantity { get; set; }
        string QuantitySymbol { get; set; }
        bool IsWeighted { get; set; }
        int Tare { get; set; }
        int Group { get; set; }
        int TraceabilityNumber { get; set; }
        bool Traceability { get; set; }
        string EAN { get; set; }
        /// <summary>
        /// WeightMax and WeightMin are plain ints, and nothing requires the minimum to stay below
        /// the maximum.
        /// </summary>
        int WeightMax { get; set; }
        int WeightMin { get; set; }
        /// <summary>
        /// Date offsets are ints, and the packed and sell-by times are separate TimeSpan values.
        /// </summary>
        int PackedDate { get; set; }
        TimeSpan PackedTime { get; set; }
        int UsedByDate { get; set; }
        int SellByDate { get; set; }
        TimeSpan SellByTime { get; set; }
        int ProductionPlaceNumber { get; set; }
        string Label1Format { get; set; }
        string Label2Format { get; set; }
        string LabelSubTotalFormat { get; set; }
        string LabelGrandTotalFormat { get; set; }
        string Labeler { get; set; }
        YapBarcodeRightSideContentType BarcodeRightSideContent { get; set; }
        string FreeCode { get; set; }
        /// <summary>
        /// The ImagePCScale string sits beside an in-memory System.Drawing.Bitmap, and the
        /// interface does not keep the two in step.
        /// </summary>
        string ImagePCScale { get; set; }
        System.Drawing.Bitmap ImagePCScaleBitmap { get; set; }
        string HtmlFileNamePCScale { get; set; }
        string VideoFileNamePCScale { get; set; }
        int PluTextStartIndex { get; set; }
        /// <summary>
        /// The temperature limits are strings. There is also a single TemperatureText and an IList
        /// TemperaturesText further down.
        /// </summary>
        string TemperatureMin { get; set; }
        string TemperatureMax { get; set; }
        IYapDataTextAndFont TemperatureText { get; set; }

        IYapNETAdvertisement Advertisement { get; set; }

        IYapNETSecondName SecondName { get; set; }

        IYapNETShopName ShopName { get; set; }

        /// <summary>
        /// Each text list of this kind (commodity texts, ingredients, special messages) is paired
        /// with its own LinearlessStatus bool.
        /// </summary>
        List<IYapDataTextAndFont> CommodityTexts { get; set; }
        bool CommodityTextsLinearlessStatus { get; set; }

        string BarcodeFormat { get; set; }
        /// <summary>
        /// Extra barcode formats live in an IList beside the single BarcodeFormat string.
        /// </summary>
        IList<YapNETItems.IYapNETAdditionalBarcodeFormatsItem> AdditionalBarcodeFormatsList { get; set; }
        
        List<IYapDataTextAndFont> Ingredients { get; set; }
        bool IngredientsLinearlessStatus { get; set; }

        IList<IYapDataTextAndFont> TemperaturesText { get; set; }

        IList<YapNETItems.IYapNETNutritionItem> NutritionList { get; set; }

        List<YapNETItems.IYapNETImageItem> Image { get; set; }

        List<IYapDataTextAndFont> SpecialMessages { get; set; }
        bool SpecialMessagesLinearlessStatus { get; set; }
    }
}
