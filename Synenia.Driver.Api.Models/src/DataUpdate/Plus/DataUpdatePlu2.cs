/*
 * Second PLU record for the Plus data set, keyed by Number like DataUpdatePlu. It carries preset
 * name, multimedia files, display image, name and weight limits. ShouldSerialize predicates drop
 * blank or zero values from the XML.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Xml.Serialization;
  using Synenia.Driver.Api.Models.Common;
  using Synenia.Driver.Api.Models.DataUpdate;

  public class DataUpdatePlu2 : DataSetItem
  {
    [XmlIgnore]
    public override string Id => this.Number.ToString();

    public override DeviceDataSetType DataSet => DeviceDataSetType.Plus;

    public string PresetName { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePresetName()
      => !String.IsNullOrEmpty(this.PresetName) && this.PresetName.Trim() != "";

    public string MultimediaHtmlFile { get; set; }

    /// <summary>
    /// Only null is suppressed, so an empty file name is still written.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMultimediaHtmlFile() => this.MultimediaHtmlFile != null;

    public string MultimediaVideoFile { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMultimediaVideoFile() => this.MultimediaVideoFile != null;

    /// <summary>
    /// Obsolete alias with XmlIgnore, so the value reaches XML only once, under MultimediaHtmlFile.
    /// </summary>
    [Obsolete("Use MultimediaHtmlFile instead")]
    [XmlIgnore]
    public string HtmlFile
    {
      get => this.MultimediaHtmlFile;
      set => this.MultimediaHtmlFile = value;
    }

    [Obsolete("Use MultimediaVideoFile instead")]
    [XmlIgnore]
    public string VideoFile
    {
      get => this.MultimediaVideoFile;
      set => this.MultimediaVideoFile = value;
    }

    /// <summary>
    /// This has no predicate, unlike LinkedDisplayImageFile, which is dropped when null, empty or
    /// whitespace.
    /// </summary>
    public int? LinkedDisplayImage { get; set; }

    public string LinkedDisplayImageFile { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeLinkedDisplayImageFile() => !String.IsNullOrWhiteSpace(this.LinkedDisplayImageFile);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeName() => this.Name != null && this.Name.Count > 0;

    [Range(1, 999997)]
    public int Number { get; set; }

    public int? MinWeight { get; set; }

    /// <summary>
    /// A weight of 0 is omitted like null. The same holds for MaxWeight.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMinWeight() => this.MinWeight != null && this.MinWeight != 0;

    public int? MaxWeight { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMaxWeight() => this.MaxWeight != null && this.MaxWeight != 0;

    public List<TextLine> Name { get; set; } = new List<TextLine>();
  }
}
