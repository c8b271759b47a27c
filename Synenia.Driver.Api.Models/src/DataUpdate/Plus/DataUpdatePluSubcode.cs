/*
 * Pairs a PLU subcode number with a decimal price.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
  public class DataUpdatePluSubcode
  {
    public int SubcodeNumber { get; set; }

    public decimal Price { get; set; }
  }
}
