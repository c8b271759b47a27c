/*
 * Two coordinate units: MMs (value 0) and Dots (value 1).
 */
namespace Synenia.Driver.Api.Models.Common
{
    public enum CoordinatesUnit
    {
        MMs,

        Dots
    }
}
