/*
 * Turns one comma-separated nutrition record string into a YapDigiNutritionFile. ProcessJob splits
 * the text with YapCSVKontroler.Interpretuj, then walks the resulting array with a single cursor,
 * index. It reads a fixed header, two energy entries and 33 nutrient entries in a hard-coded
 * order, so the order of the statements fixes the position of every value. Each amount arrives as
 * an integer mantissa followed by a base-ten exponent. A parsing or indexing failure inside the
 * try block flags the file as corrupted with the cursor position, and whatever was read up to that
 * point is still returned.
 */
using System.Linq;

namespace NutritionImport {
  /// <summary>
  /// Decode job for nutrition records that keeps no fields of its own; all of its work happens in
  /// the single ProcessJob override.
  /// </summary>
  sealed class NutritionFileReader: SmftpDecoding.SmftpDecodeJobBase {
    /// <summary>
    /// Passes the device straight to the base constructor and does nothing else; NoInlining keeps
    /// the JIT from inlining this call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
      System.Runtime.CompilerServices.MethodImplOptions.NoInlining
    )] public NutritionFileReader(
      Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device
    ):base(device) { }

    /// <summary>
    /// Reads data as a positional list of at least 144 values: 7 header values at indices 0 to 6, 5
    /// energy values at 7 to 11, and 4 values for each of 33 nutrients at 12 to 143. Values after
    /// index 143 are ignored. A malformed or missing value does not throw to the caller. Instead
    /// the returned file has IsCorrupted set and keeps every entry completed before the failure.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(
      System.Runtime.CompilerServices.MethodImplOptions.NoInlining
    )] public override Synenia.Driver.YapDigiFiles.YapDigiAbstractFile ProcessJob(
      string data
    ) {
      // Created before the try so the catch block can mark it and the partly filled object can
      // still be returned.
      Synenia.Driver.YapDigiFiles.YapDigiNutritionFile file = new 
        Synenia.Driver.YapDigiFiles.YapDigiNutritionFile();
      // Cursor into values; every read uses index++, so each read consumes exactly one position,
      // and the catch reports the cursor to locate a failure.
      int index = 0;
      // The split runs outside the try block, so an exception from Interpretuj or ToArray reaches
      // the caller instead of producing a corrupted file. ToArray materialises the sequence once
      // so the reads below index a string array.
      string[] values = 
        Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(
          data, ','
        ).ToArray();
      try {
        // Index 0. int.Parse accepts surrounding whitespace and a leading sign. It rejects empty
        // text, decimals and numbers beyond the int range, and any of these jumps to the catch.
        file.NutritionNumber = int.Parse(values[index++]);
        // Index 1 is stepped over without being read or stored; dropping this increment would
        // shift every later value by one position.
        index++;
        // Indices 2 and 3 are kept as raw strings, so no format check applies to them.
        file.ServingSize = values[index++];
        file.ServingContainer = values[index++];
        // Index 4. Casting an int to an enum does not check that the value is defined, so an
        // unknown number is stored as is rather than failing.
        file.SelectionOf100 = (
          Synenia.Driver.YapDigiFiles.Enums.YapNutritionSelectionOf100Types
        )(int.Parse(values[index++]));
        // Indices 5 and 6 are plain integers with no scaling exponent, unlike the amounts that
        // follow.
        file.UnitWeightPortion = int.Parse(values[index++]);
        file.NumberOfPortfions = int.Parse(values[index++]);
        // Energy is read twice: indices 7 and 8 give mantissa and exponent with a fixed Cal unit,
        // then 9 and 10 with a fixed Kj unit. Unlike the nutrients, neither energy entry reads a
        // unit code from the record.
        Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField field = new 
          Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Energy;
        // The integer mantissa is stored first and then replaced by the scaled value two lines
        // below.
        field.NumericValue = int.Parse(values[index++]);
        int exponent = int.Parse(values[index++]);
        // Math.Pow returns a double, so this is floating-point division. Mantissa 1234 with
        // exponent 2 gives 12.34, exponent 0 leaves 1234, and exponent -1 gives 12340.
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes.Cal;
        file.Fields.Add(field);
        // A fresh object is needed for each entry, because the list holds references and reusing
        // the previous object would change the entry already added.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Energy;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes.Kj;
        file.Fields.Add(field);
        // Index 11 is one percentage shared by both energy entries. It follows both energy values
        // in the record, which is why it is applied afterwards rather than while each entry is
        // built.
        int energyPercentage = int.Parse(values[index++]);
        // Filters Fields lazily for entries named Energy; at this point the match covers every
        // Energy entry in the list, including the two just added.
        System.Collections.Generic.IEnumerable<
          Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField
        > energyFields = file.Fields.Where<Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField>(
          f => f.FieldName == Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Energy
        );
        // The loop changes the field objects held in the list, so the percentage appears on the
        // stored entries without adding them again.
        foreach (Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField energyField in energyFields) {
          energyField.PercentageValue = energyPercentage;
        }
        // Every nutrient from here uses the same four-value layout: mantissa, exponent, unit code
        // and percentage. Nutrient k, counting from 1, starts at index 12 + 4*(k-1), so Protein
        // occupies indices 12 to 15.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Protein;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        // Unlike energy, each nutrient reads its unit from the record; the cast accepts any
        // integer, defined in the enum or not.
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        // The percentage is parsed as an integer, so a value such as 12.5 in the record throws
        // FormatException and marks the file corrupted.
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        // Total fat is the second nutrient, at indices 16 to 19; inserting or removing any block
        // above shifts the positions of all later values.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.TotalFat;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.SaturatedFat;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Carbohydrate;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Sugar;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Fiber;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        // Sodium is the seventh nutrient, at indices 36 to 39.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Sodium;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminA;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Selenium;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Chloride;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminC;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Molybdenum;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Manganese;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Iodine;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Thiamine;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminB6;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        // Iron is the seventeenth nutrient, at indices 76 to 79.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Iron;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Magnesium;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminD;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        // Riboflavin is the twentieth nutrient, at indices 88 to 91.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Riboflavin;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Phosphorus;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Copper;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Zinc;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        // Biotin is the twenty-fourth nutrient, at indices 104 to 107, so a failure inside this
        // block reports i between 105 and 108.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Biotin;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.ChromiumCr;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminK;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Niacin;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        // Folate is the twenty-eighth nutrient, at indices 120 to 123.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Folate;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Pantothenate;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Thiocyanate;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        // Natrium is read from its own positions, 132 to 135, apart from Sodium at 36 to 39, and
        // both entries end up in Fields.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Natrium;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminB12;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        file.Fields.Add(field);
        // Boron is the last nutrient, at indices 140 to 143, so a complete record needs at least
        // 144 values. With only 143, the percentage read at index 143 throws
        // IndexOutOfRangeException, CorruptedInfo starts with i: 144, and Boron is not added.
        field = new Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
        field.FieldName = Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Boron;
        field.NumericValue = int.Parse(values[index++]);
        exponent = int.Parse(values[index++]);
        field.NumericValue = field.NumericValue / System.Math.Pow(10, exponent);
        field.NumericValueUnitSymbol = (
          Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes
        )(int.Parse(values[index++]));
        field.PercentageValue = int.Parse(values[index++]);
        // No check follows for values left over after index 143, so a longer record parses without
        // complaint.
        file.Fields.Add(field);
      } catch (System.Exception ex) {
        // Catches every exception type, including IndexOutOfRangeException for a short record and
        // FormatException or OverflowException from int.Parse, so the caller sees a flag instead
        // of an exception.
        file.IsCorrupted=true;
        // Because index++ runs before the array access and before the parse, index already points
        // one past the failing value, so a bad value at position 12 is reported as i: 13. The
        // entry being built at that moment is never added, because Add comes last in each block.
        file.CorruptedInfo="i: "+index+" - "+ex.ToString();
      }
      // Returned in both outcomes; a caller has to check IsCorrupted to know whether the field
      // list is complete.
      return file;
    }
  }
}
