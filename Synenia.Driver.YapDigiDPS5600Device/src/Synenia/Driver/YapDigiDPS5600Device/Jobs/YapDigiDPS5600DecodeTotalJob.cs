/*
 * Decodes one CSV record into a YapDigiTotalFile by moving a single index, i, across a long
 * positional layout. Most columns are skipped one by one or in fixed-size loops. A small set are
 * parsed: identifiers, price figures, counts, a packed date made from two columns, and a final
 * cost. Any exception stops decoding, marks the file corrupted, and records the cursor position,
 * so the partly filled object is still returned.
 */
using System;
using System.Globalization;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    // CSD -> YapDigiTotalFile
    internal sealed class YapDigiDPS5600DecodeTotalJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTotalJob(YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        /// <summary>
        /// The skipped columns matter as much as the read ones. Following the increments,
        /// UnitOfQuantity is read at index 35 and TotalCost at index 163, so a record needs at
        /// least 164 fields.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTotalFile supportedFile = new YapDigiTotalFile();
            // Because fields[i++] increments before parsing, the i stored in CorruptedInfo is one
            // greater than the index of the failing column.
            int i = 0;
            try
            {
                i++; // SourceMachineFiller
                i++; // MessageIDFiller

                supportedFile.MachineNumber = Int32.Parse(fields[i++]);
                supportedFile.GroupNumber = Int32.Parse(fields[i++]);
                supportedFile.PluNumber = Int32.Parse(fields[i++]);
                i++; // ReadCodePLU;
                supportedFile.Ean = fields[i++];
                supportedFile.BarcodeType = (YapBarcodeFormatTypes)Int32.Parse(fields[i++]);
                // The flag is inverted into Weighted: 0 means a weighed item (Weighted = true),
                // and any other number, such as 1, means a fixed-weight item.
                int fixedWeight = Int32.Parse(fields[i++]);
                if (fixedWeight == 0)
                {
                    supportedFile.Weighted = true;
                }
                else
                {
                    supportedFile.Weighted = false;
                }
                supportedFile.Price = Int32.Parse(fields[i++]);
                i++; // SalesPrice
                supportedFile.MarkDownValue = Int32.Parse(fields[i++]);
                i++; // SalesMarkdownValue
                supportedFile.TotalPackage = Int32.Parse(fields[i++]);
                supportedFile.TotalWeight = Int32.Parse(fields[i++]);
                supportedFile.TotalPrice = Int32.Parse(fields[i++]);
                supportedFile.TotalNumberOfLabel = Int32.Parse(fields[i++]);
                string dateStr = fields[i++];
                string timeStr = fields[i++];
                // The date and time columns are joined without a separator, so each must keep its
                // full width. An 8-digit date plus a 3-digit time such as 945 gives 11 characters,
                // ParseExact throws, and the whole record is marked corrupted.
                string dateTimeStr = dateStr + timeStr; // yyyyMMddHHmm
                // InvariantCulture makes the parse independent of the machine's regional settings.
                supportedFile.PackedDate = DateTime.ParseExact(dateTimeStr, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                supportedFile.ShopNumber = Int32.Parse(fields[i++]);
                supportedFile.Cost = Int32.Parse(fields[i++]);
                i++; // CostValueUsing
                i++; // CostValue
                i++; // CommentStrNumArrayOfTenArrays(10)
                i++; // ToleranceDirection
                i++; // ToleranceValue
                i++; // TareUsingClass
                i++; // TareValue
                i++;
                // Five consecutive columns are skipped here.
                for (int j = 0; j < 5; j++)
                {
                    // IngredientNumberArray(5)
                    i++;
                }
                i++; // TareUsing
                supportedFile.UnitOfQuantity = Int32.Parse(fields[i++]);
                i++; // UnitOfQuantityUsing
                i++; // UnitOfQuantityClass
                i++; // UnitOfQuantityValue
                i++; // UnitOfQuantitySizeUsing
                i++; // UnitOfQuantitySize
                i++; // PackageNumber
                i++; // PackageUsing
                i++; // NutritionIndicationUsingClass
                i++; // NutritionIndicationNumber
                i++; // NutritionIndicationUsing
                i++; // OriginCountryUsing
                i++; // ProcessingUsingClass
                i++; // ProcessingMethodNumber
                i++; // ProcessingMethodUsing
                i++; // MeansOfBreedingUsingClass
                i++; // MeansOfBreedingNumber
                i++; // MeansOfBreedingUsing
                i++; // SlaughterHouseNumber
                i++; // UseByDateUsing
                // Eight unlabelled columns are skipped here, which moves i from 55 to 63.
                for (int j = 0; j < 8; j++)
                {
                    i++;
                }
                i++; // MinimumDurabilityUsingClass
                i++; // CountryOfOrigin
                i++; // Slaughterhouse
                i++; // UseByDate
                i++; // MinimumDurabilityUsing
                i++; // MinimumDurabilityClass
                i++; // MinimumDurabilityPeriodValue
                i++; // MinimumDurabilityDateDesignation
                i++; // ItemSeriesNumber
                i++; // ReadCodeItemSeries
                // Each FreeText group spans two columns, hence the paired increments.
                i++; // FreeText1..3
                i++; // FreeText1..3
                i++; // FreeText4..6
                i++; // FreeText4..6
                i++; // FreeText7..9
                i++; // FreeText7..9
                i++; // FreeText10..12
                i++; // FreeText10..12
                i++; // FreeText13..15
                i++; // FreeText13..15
                // Twenty columns are skipped, moving i from 83 to 103.
                for (int j = 0; j < 20; j++)
                {
                    // FreeTextNumberArray(20)
                    i++;
                }
                i++; // GTINNumber
                i++; // ReadCodeGTIN
                i++; // Completed1..4
                i++; // Completed1..4
                i++; // Completed5..7
                i++; // Completed5..7
                i++; // Completed8..10
                i++; // Completed8..10
                // Thirteen unlabelled single columns follow, taking i from 111 to 124.
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++; // ExtendedRePackUsing
                i++; // ExtendedRePackArray(10)
                // Together with the single skip before it, this covers 31 columns and leaves i at
                // 156.
                for (int j = 0; j < 30; j++)
                {
                    // ExtendedRePackArray(30)
                    i++;
                }
                i++; // FrameSettingFlag
                i++; // FrameNumberUsing
                i++; // FrameNumber
                i++; // ImageNumberUsing
                i++; // ImageNumber
                i++;
                i++;
                // TotalCost sits at index 163, after seven more single skips from 156.
                supportedFile.TotalCost = Int32.Parse(fields[i++]);
                // This skip does not affect the result. It only leaves i pointing past the last
                // known column.
                i++; // CostUsing
            }
            catch (Exception ex)
            {
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return supportedFile;
        }
    }
}
