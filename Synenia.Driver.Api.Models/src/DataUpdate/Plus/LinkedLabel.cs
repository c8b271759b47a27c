/*
 * Linked element with a label type. The type is omitted while it holds the enum's default value.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
  using Synenia.Driver.Api.Models.Common;

  public class LinkedLabel : LinkedElement
  {
    public LinkedLabelType Type { get; set; }

    public bool ShouldSerializeType() => this.Type != default(LinkedLabelType);
  }
}
