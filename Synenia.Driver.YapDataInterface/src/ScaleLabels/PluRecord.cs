/*
 * Holds the data for one PLU record as a mutable object that implements IYapNETPlu. The
 * constructor gives every backing field a known starting value: empty strings, zeros, zero-length
 * times, fresh empty lists, ten blank image slots, group 1 and a text start index of -1. After
 * that, callers read and overwrite values through properties whose accessors only get or set the
 * matching private field, with no validation, conversion or copying. Each instance keeps its own
 * state and shares nothing with other records, so the only order the code needs is to construct a
 * record before using it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace ScaleLabels
{
    /// <summary>
    /// Internal, so only this assembly can create it, but it can be passed anywhere an IYapNETPlu
    /// is expected. Every property except Name is backed by an explicit private field whose
    /// accessors are marked NoInlining, so the JIT keeps each getter and setter as a real call
    /// rather than folding it into the caller.
    /// </summary>
    internal class PluRecord : IYapNETPlu
    {
        /// <summary>
        /// Assigns each backing field so a fresh record never exposes a leftover default. Name is
        /// the exception and stays null. Each instance gets its own new lists, so two records share
        /// a list only if a caller assigns the same list object to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public PluRecord()
        {
            #region Assign defaults to YapPlu
            nutritionList = null;
            barcodeFormat = "";
            commodityTexts = new List<IYapDataTextAndFont>();
            delete = false;
            ean = string.Empty;
            // Starts at the Unknown member, so a record whose right-side content was never chosen
            // reports Unknown rather than an enum member meaning real content.
            barcodeRightSideContent = YapBarcodeRightSideContentType.Unknown;
            // Group starts at 1, not 0, so a record that never had its group set reports group 1.
            group = 1;
            ingredients = new List<IYapDataTextAndFont>();
            isWeighted = false;
            label1Format = "";
            label2Format = "";
            labelSubTotalFormat = "";
            labelGrandTotalFormat = "";
            // Dates are plain ints and start at 0; the matching times start as zero-length
            // TimeSpans, which is midnight when read as a time of day.
            packedDate = 0;
            packedTime = new TimeSpan(0, 0, 0);
            plu = 0;
            price = 0;
            quantity = 0;
            quantitySymbol = string.Empty;
            sellByDate = 0;
            sellByTime = new TimeSpan(0, 0, 0);   // reset the SellBy Time
            specialMessages = new List<IYapDataTextAndFont>();
            tare = 0;
            traceability = false;
            usedByDate = 0;
            productionPlaceNumber = 0;
            traceabilityNumber = 0;
            // Image is filled with ten fresh YapNETImageItem objects right away, so Image.Count is
            // 10 after construction. Indexes 0 through 9 can be read or overwritten without Add,
            // and an Add call appends an eleventh entry.
            image = new List<IYapNETImageItem>();
            for (int i = 0; i < 10; i++)
            {
                image.Add(new YapNETImageItem());
            }
            imagePCScale = "";
            htmlFileNamePCScale = "";
            videoFileNamePCScale = "";
            freeCode = "";
            weightMax = 0;
            weightMin = 0;
            // NutritionList ends as an empty list, not null, so callers can enumerate or add to it
            // without a null check.
            nutritionList = new List<IYapNETNutritionItem>();
            // -1 lies outside every zero-based index, so it cannot be mistaken for a real start
            // position such as 0.
            pluTextStartIndex = -1;
			additionalBarcodeFormatsList = new List<IYapNETAdditionalBarcodeFormatsItem>();
            temperatureMax = "";
            temperatureMin = "";
            // TemperatureText is one non-null text object, while TemperaturesText is a separate
            // list that starts empty.
            temperatureText = new YapDataTextAndFont();
            temperaturesText = new List<IYapDataTextAndFont>();
            labeler = "";
            // The three flags start false and are stored apart from their lists; filling or
            // replacing a list never changes its flag.
            commodityTextsLinearlessStatus = false;
            ingredientsLinearlessStatus = false;
            specialMessagesLinearlessStatus = false;
            // These four properties start null, so any reader must handle null until a caller
            // assigns a value.
            imagePCScaleBitmap = null;
            advertisement = null;
            secondName = null;
            shopName = null;
            #endregion
		}
		
        private string barcodeFormat;
		/// <summary>
		/// Like every accessor below, the setter stores the given value as is, including null or an
		/// empty string, and the getter returns it unchanged.
		/// </summary>
		public string BarcodeFormat        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return barcodeFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { barcodeFormat = value; }
		}		
		
		private YapBarcodeRightSideContentType barcodeRightSideContent;
		public YapBarcodeRightSideContentType BarcodeRightSideContent        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return barcodeRightSideContent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { barcodeRightSideContent = value; }
		}
		
		private List<IYapDataTextAndFont> commodityTexts;
		/// <summary>
		/// The getter returns the record's own list, so items a caller adds or removes show up in
		/// the record at once. The setter replaces the reference and does not copy the list.
		/// </summary>
		public List<IYapDataTextAndFont> CommodityTexts        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return commodityTexts; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { commodityTexts = value; }
		}
		
		private bool delete;
		public bool Delete        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return delete; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { delete = value; }
		}
		
		private string ean;
		public string EAN        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return ean; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { ean = value; }
		}
		
		private string freeCode;
		public string FreeCode        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return freeCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { freeCode = value; }
		}
		
		private int group;
		public int Group        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return group; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { group = value; }
		}
		
		/// <summary>
		/// Auto-property with no backing field set in the constructor, so it is null until
		/// assigned. Unlike the other properties, its accessors carry no NoInlining mark.
		/// </summary>
		public string Name { get; set; }

		private string htmlFileNamePCScale;
		public string HtmlFileNamePCScale        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return htmlFileNamePCScale; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { htmlFileNamePCScale = value; }
		}
		
		private List<IYapNETImageItem> image;
		/// <summary>
		/// Assigning a new list replaces the ten pre-filled slots, so a caller that sets a shorter
		/// list, or null, loses the guarantee that indexes 0 through 9 exist.
		/// </summary>
		public List<IYapNETImageItem> Image        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return image; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { image = value; }
		}
		
		private string imagePCScale;
		public string ImagePCScale        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return imagePCScale; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { imagePCScale = value; }
		}
		
		private List<IYapDataTextAndFont>ingredients;
		public List<IYapDataTextAndFont>Ingredients        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return ingredients; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { ingredients = value; }
		}
		
		private bool isWeighted;
		public bool IsWeighted        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return isWeighted; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { isWeighted = value; }
		}
		
		private string label1Format;
		public string Label1Format        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return label1Format; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { label1Format = value; }
		}
		
		private string label2Format;
		public string Label2Format        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return label2Format; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { label2Format = value; }
		}

        private IList<IYapNETNutritionItem> nutritionList;
        /// <summary>
        /// Typed as IList rather than List, so any IList implementation is accepted. If an array is
        /// assigned, Add and Remove on it throw NotSupportedException because arrays have a fixed
        /// size.
        /// </summary>
        public IList<IYapNETNutritionItem> NutritionList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return nutritionList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { nutritionList = value; }
        }

        private string labelSubTotalFormat;

        public string LabelSubTotalFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return labelSubTotalFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { labelSubTotalFormat = value; }
        }

        private string labelGrandTotalFormat;

		public string LabelGrandTotalFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return labelGrandTotalFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { labelGrandTotalFormat = value; }
        }
		
		private int packedDate;
		public int PackedDate        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return packedDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { packedDate = value; }
		}
		
		private TimeSpan packedTime;
		public TimeSpan PackedTime        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return packedTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { packedTime = value; }
		}
		
		private int plu;
		public int Plu        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return plu; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { plu = value; }
		}
		
		private double price;
		/// <summary>
		/// Price is a double while Tare, WeightMin and WeightMax are ints, so mixing them in
		/// arithmetic widens the ints to double.
		/// </summary>
		public double Price        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return price; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { price = value; }
		}
		
		private int productionPlaceNumber;
		public int ProductionPlaceNumber        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return productionPlaceNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { productionPlaceNumber = value; }
		}
		
		private int quantity;
		public int Quantity        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return quantity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { quantity = value; }
		}
		
		private string quantitySymbol;
		public string QuantitySymbol        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return quantitySymbol; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { quantitySymbol = value; }
		}
		
		private int sellByDate;
		public int SellByDate        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return sellByDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { sellByDate = value; }
		}
		
		private TimeSpan sellByTime;
		public TimeSpan SellByTime        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return sellByTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { sellByTime = value; }
		}
		
		private List<IYapDataTextAndFont> specialMessages;
		public List<IYapDataTextAndFont> SpecialMessages        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return specialMessages; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { specialMessages = value; }
		}
		
		/// <summary>
		/// Tare is stored as given; nothing here checks its sign or compares it with the weight
		/// limits.
		/// </summary>
		private int tare;
		public int Tare        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return tare; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { tare = value; }
		}
		
		private bool traceability;
		public bool Traceability        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return traceability; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { traceability = value; }
		}
		
		private int traceabilityNumber;
		public int TraceabilityNumber        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return traceabilityNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { traceabilityNumber = value; }
		}
		
		private int usedByDate;
		public int UsedByDate        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return usedByDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { usedByDate = value; }
		}
		
		private string videoFileNamePCScale;
		public string VideoFileNamePCScale        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return videoFileNamePCScale; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { videoFileNamePCScale = value; }
		}
		
		private int weightMax;
		/// <summary>
		/// WeightMax and WeightMin are independent fields: no setter checks that the minimum is at
		/// most the maximum or that either is non-negative, and both start at 0.
		/// </summary>
		public int WeightMax        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return weightMax; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { weightMax = value; }
		}
		
		private int weightMin;
		public int WeightMin        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return weightMin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { weightMin = value; }
		}
		
		private int pluTextStartIndex;
		public int PluTextStartIndex        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return pluTextStartIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { pluTextStartIndex = value; }
		}
		
		private IList<IYapNETAdditionalBarcodeFormatsItem> additionalBarcodeFormatsList;
		/// <summary>
		/// Starts as an empty list. The IList type means a replacement may be any implementation,
		/// with the same fixed-size caveat as NutritionList.
		/// </summary>
		public IList<IYapNETAdditionalBarcodeFormatsItem> AdditionalBarcodeFormatsList        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return additionalBarcodeFormatsList; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { additionalBarcodeFormatsList = value; }
		}
		
		private string temperatureMax;
		/// <summary>
		/// Temperatures are kept as strings, starting empty, so no numeric range or unit is
		/// enforced here.
		/// </summary>
		public string TemperatureMax        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return temperatureMax; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { temperatureMax = value; }
		}
		
		private string temperatureMin;
		public string TemperatureMin        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return temperatureMin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { temperatureMin = value; }
		}
		
		private IYapDataTextAndFont temperatureText;
		/// <summary>
		/// Can be set to null through the setter even though the constructor gives it an object, so
		/// readers outside construction cannot rely on it being non-null.
		/// </summary>
		public IYapDataTextAndFont TemperatureText        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return temperatureText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { temperatureText = value; }
		}
		
		private IList<IYapDataTextAndFont> temperaturesText;
		/// <summary>
		/// A separate collection from TemperatureText; assigning one does not change the other.
		/// </summary>
		public IList<IYapDataTextAndFont> TemperaturesText        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return temperaturesText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { temperaturesText = value; }
		}
		
		private string labeler;
		public string Labeler        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return labeler; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { labeler = value; }
		}
		
		private bool commodityTextsLinearlessStatus;
		/// <summary>
		/// A plain flag for CommodityTexts; nothing keeps it in step with whether that list is
		/// empty.
		/// </summary>
		public bool CommodityTextsLinearlessStatus        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return commodityTextsLinearlessStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { commodityTextsLinearlessStatus = value; }
		}
		
		private bool ingredientsLinearlessStatus;
		public bool IngredientsLinearlessStatus        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return ingredientsLinearlessStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { ingredientsLinearlessStatus = value; }
		}
		
		private bool specialMessagesLinearlessStatus;
		public bool SpecialMessagesLinearlessStatus        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get { return specialMessagesLinearlessStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { specialMessagesLinearlessStatus = value; }
		}
		
		/// <summary>
		/// The record only holds the Bitmap reference and nothing in this class disposes it; a
		/// Bitmap assigned here stays usable only as long as no other code disposes it.
		/// </summary>
		private Bitmap imagePCScaleBitmap;
		public Bitmap ImagePCScaleBitmap { [MethodImpl(MethodImplOptions.NoInlining)] get => imagePCScaleBitmap; [MethodImpl(MethodImplOptions.NoInlining)] set => imagePCScaleBitmap = value; }
		
		private IYapNETAdvertisement advertisement;
		/// <summary>
		/// Null until assigned, as set in the constructor; the setter also accepts null to clear it
		/// again.
		/// </summary>
		public IYapNETAdvertisement Advertisement { [MethodImpl(MethodImplOptions.NoInlining)] get => advertisement; [MethodImpl(MethodImplOptions.NoInlining)] set => advertisement = value; }
		
		private IYapNETSecondName secondName;
		/// <summary>
		/// Starts null, like Advertisement and ShopName, so a reader should test for null before
		/// using it.
		/// </summary>
		public IYapNETSecondName SecondName { [MethodImpl(MethodImplOptions.NoInlining)] get => secondName; [MethodImpl(MethodImplOptions.NoInlining)] set => secondName = value; }
		
		private IYapNETShopName shopName;
		/// <summary>
		/// Stored and returned as the same reference, with no copy made in either direction.
		/// </summary>
		public IYapNETShopName ShopName { [MethodImpl(MethodImplOptions.NoInlining)] get => shopName; [MethodImpl(MethodImplOptions.NoInlining)] set => shopName = value; }
		
    }
}
