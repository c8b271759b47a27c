/*
 * Models keyboard data for several device data sets, each with a collection type built on
 * DataUpdateDataSet. One group covers KeyboardPreset keys and KeyboardPresetGroup groups. A second
 * group covers the Key2, Key2Element, preset layout, button template and template element types.
 * Key2 and Key2Element report KeyboardPreset2, while layouts, button templates and template
 * elements report KeyboardLayout. DataUpdateKeyboards2 bundles those five collections and counts
 * as having content when any one of them does.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Keyboards
{
    /// <summary>
    /// A KeyboardPreset2 key placed by absolute position and size, with button template and layout
    /// codes stored as plain strings.
    /// </summary>
    public class DataUpdateKeyboardKey2 : DataSetItem
    {
        [ XmlIgnore ]
        public override string Id => PresetNumber.ToString ( );
        public override DeviceDataSetType DataSet => DeviceDataSetType.KeyboardPreset2;
        /// <summary>
        /// PresetNumber is written as an XML attribute rather than an element. Validation accepts
        /// only 1 to 99, so preset 100 fails.
        /// </summary>
        [ Range ( 1 , 99 ) , XmlAttribute ]
        public int PresetNumber { get; set; }
        public int PresetGroupNumber { get; set; }
        public DataUpdateKeyboard2KeyMode PresetKeyMode { get; set; }
        public int PresetPageNumber { get; set; }
        public DataUpdateKeyboard2KeyCode PresetKeyCode { get; set; }
        public string PresetKeyParameter { get; set; }
        public string PresetBtnTemplateCode { get; set; }
        public bool ReadOnly { get; set; }
        public double PositionX { get; set; }
        public double PositionY { get; set; }
        public double PresetButtonWidth { get; set; }
        public double PresetButtonHeight { get; set; }
        public string PresetLayoutCode { get; set; }
    }

    /// <summary>
    /// Also reports KeyboardPreset2 and takes its Id from PresetNumber, so an element and a key
    /// with the same preset number share an Id string. Here PresetNumber has no range check and is
    /// written as an element.
    /// </summary>
    public class DataUpdateKeyboardKey2Element : DataSetItem
    {
        [ XmlIgnore ]
        public override string Id => PresetNumber.ToString ( );
        public override DeviceDataSetType DataSet => DeviceDataSetType.KeyboardPreset2;
        public int PresetNumber { get; set; }
        public int PresetGroupNumber { get; set; }
        public DataUpdateKeyboard2KeyMode PresetKeyMode { get; set; }
        public DataUpdateKeyboard2KeyCode PresetKeyCode { get; set; }
        public string PresetKeyParameter { get; set; }
        public string PresetBtnTemplate { get; set; }
        public DataUpdateKeyboard2ElementType PresetElementType { get; set; }
        public string ElementKey { get; set; }
        public DataUpdateKeyboard2ElementValue PresetElementValue { get; set; }
        public string PresetElementValueValue { get; set; }
        /// <summary>
        /// Defaults to page 1. PresetPageNumber on DataUpdateKeyboardKey2 has no initializer and so
        /// starts at 0.
        /// </summary>
        public int PresetPageNumber { get; set; } = 1;
    }

    public class DataUpdateKeyboardKey2Elements : DataUpdateDataSet<DataUpdateKeyboardKey2Element>
    {
    }

    public class DataUpdateKeyboardKeys2 : DataUpdateDataSet<DataUpdateKeyboardKey2>
    {
    }

    public class DataUpdateKeyboardPresetButtonTemplate : DataSetItem
    {
        /// <summary>
        /// Id is the template code string itself, so a null code gives a null Id.
        /// </summary>
        [ XmlIgnore ]
        public override string Id => PresetBtnTemplateCode;
        public override DeviceDataSetType DataSet => DeviceDataSetType.KeyboardLayout;
        public string PresetBtnTemplateCode { get; set; }
        public double PresetButtonWidth { get; set; }
        public double PresetButtonHeight { get; set; }
    }

    public class DataUpdateKeyboardPresetButtonTemplateElement : DataSetItem
    {
        /// <summary>
        /// Id comes from PresetButtonTemplateElementId, not from ElementId.
        /// </summary>
        [ XmlIgnore ]
        public override string Id => PresetButtonTemplateElementId.ToString ( );
        public override DeviceDataSetType DataSet => DeviceDataSetType.KeyboardLayout;
        public int PresetButtonTemplateElementId { get; set; }
        public int ElementId { get; set; }
        public string PresetElementCode { get; set; }
        public int PresetType { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public int BgRgb { get; set; }
        public string Text { get; set; }
        public int TextRgb { get; set; }
        public DataUpdateKeyboard2TextFontStyle TextFontStyle { get; set; }
        public string TextFontName { get; set; }
        public int TextFontSize { get; set; }
        public DataUpdateKeyboard2TextAlign TextAlign { get; set; }
        public string ImagePath { get; set; }
        public bool PicWHKeep { get; set; }
        public string FontFilePath { get; set; }
        public bool BgRgbFading { get; set; }
        public int BgArcWidth { get; set; }
        public int BgArcHeight { get; set; }
        public DataUpdateKeyboard2ElementValue TextKey { get; set; }
    }

    public class DataUpdateKeyboardPresetButtonTemplateElements : DataUpdateDataSet<DataUpdateKeyboardPresetButtonTemplateElement>
    {
    }

    public class DataUpdateKeyboardPresetButtonTemplates : DataUpdateDataSet<DataUpdateKeyboardPresetButtonTemplate>
    {
    }

    public class DataUpdateKeyboardPresetLayout : DataSetItem
    {
        /// <summary>
        /// The Id uses PresetLayoutNumber even though the layout also carries a PresetLayoutCode
        /// string. Here PresetKeyCode is a plain int, not the enum used by the Key2 types.
        /// </summary>
        [ XmlIgnore ]
        public override string Id => PresetLayoutNumber.ToString ( );
        public override DeviceDataSetType DataSet => DeviceDataSetType.KeyboardLayout;
        public int PresetLayoutNumber { get; set; }
        public string PresetLayoutCode { get; set; }
        public DataUpdateKeyboard2KeyMode PresetKeyMode { get; set; }
        public string PresetBtnTemplateCode { get; set; }
        public double PositionX { get; set; }
        public double PositionY { get; set; }
        public double PresetButtonWidth { get; set; }
        public double PresetButtonHeight { get; set; }
        public int PresetKeyCode { get; set; }
    }

    public class DataUpdateKeyboardPresetLayouts : DataUpdateDataSet<DataUpdateKeyboardPresetLayout>
    {
    }

    /// <summary>
    /// Derives from the non-generic DataUpdateDataSet and exposes five typed collections; any of
    /// them may be left null.
    /// </summary>
    public class DataUpdateKeyboards2 : DataUpdateDataSet
    {
        public DataUpdateKeyboardKeys2 KeyboardKeys2 { get; set; }
        public DataUpdateKeyboardKey2Elements KeyboardKey2Elements { get; set; }
        public DataUpdateKeyboardPresetLayouts KeyboardPresetLayouts { get; set; }
        public DataUpdateKeyboardPresetButtonTemplates KeyboardPresetButtonTemplates { get; set; }
        public DataUpdateKeyboardPresetButtonTemplateElements KeyboardPresetButtonTemplateElements { get; set; }
        /// <summary>
        /// A null child counts as empty, because ?. yields null and null == true is false. With
        /// only KeyboardPresetLayouts holding items the result is true; with all five null it is
        /// false.
        /// </summary>
        public override bool IsNotEmpty => KeyboardKeys2?.IsNotEmpty == true || KeyboardKey2Elements?.IsNotEmpty == true || KeyboardPresetLayouts?.IsNotEmpty == true || KeyboardPresetButtonTemplates?.IsNotEmpty == true || KeyboardPresetButtonTemplateElements?.IsNotEmpty == true;
    }

    /// <summary>
    /// A KeyboardPreset key whose Id is its Number. ImageNumber, SystemFile and CustomFunctionCode
    /// are left out of XML when unset.
    /// </summary>
    public class DataUpdateKeyboardKey : DataSetItem
    {
        [ XmlIgnore ]
        public override string Id => Number.ToString ( );
        public override DeviceDataSetType DataSet => DeviceDataSetType.KeyboardPreset;
        public int Number { get; set; }
        public string Value { get; set; }
        public DataUpdateKeyboardKeyAction Action { get; set; }
        public string Text { get; set; }

        public int? ImageNumber { get; set; }

        /// <summary>
        /// XmlSerializer looks up ShouldSerialize plus the property name, so ImageNumber is written
        /// only when it has a value. EditorBrowsable hides the method from IntelliSense.
        /// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Never ) ]
        public bool ShouldSerializeImageNumber ( ) => ImageNumber.HasValue;

        public string SystemFile { get; set; }

        /// <summary>
        /// SystemFile is skipped when null or empty; CustomFunctionCode below follows the same
        /// rule.
        /// </summary>
        [ EditorBrowsable ( EditorBrowsableState.Never ) ]
        public bool ShouldSerializeSystemFile ( ) => !string.IsNullOrEmpty ( SystemFile );

        public string CustomFunctionCode { get; set; }

        [ EditorBrowsable ( EditorBrowsableState.Never ) ]
        public bool ShouldSerializeCustomFunctionCode ( ) => !string.IsNullOrEmpty ( CustomFunctionCode );

        public int? ContainerNumber { get; set; } = 0;

        [ EditorBrowsable ( EditorBrowsableState.Never ) ]
        public bool ShouldSerializeContainerNumber ( ) => ContainerNumber.HasValue || ContainerNumber != 0;
    }

    public class DataUpdateKeyboardPresetGroup : DataSetItem
    {
        [ XmlIgnore ]
        public override string Id => Number.ToString ( );
        /// <summary>
        /// Number is written as an XML attribute, and validation rejects negatives such as -1.
        /// </summary>
        [ Range ( 0 , int.MaxValue ) , XmlAttribute ]
        public int Number { get; set; }
        public override DeviceDataSetType DataSet => DeviceDataSetType.KeyboardPresetGroup;
        public string Name { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// Four fixed language slots, each holding a name and a separate codepage string.
        /// </summary>
        public string Language1Name { get; set; }
        public string Language1NameCodepage { get; set; }
        public string Language2Name { get; set; }
        public string Language2NameCodepage { get; set; }
        public string Language3Name { get; set; }
        public string Language3NameCodepage { get; set; }
        public string Language4Name { get; set; }
        public string Language4NameCodepage { get; set; }
    }

    public class DataUpdateKeyboardPresetGroups : DataUpdateDataSet<DataUpdateKeyboardPresetGroup>
    {
    }

    /// <summary>
    /// Collection of DataUpdateKeyboard items; unlike DataUpdateKeyboards2, it holds a single item
    /// type directly.
    /// </summary>
    public class DataUpdateKeyboards : DataUpdateDataSet<DataUpdateKeyboard>
    {
    }
}
