/*
 * Contract for types that expose a nullable, settable LinkedCountry number.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public interface IHasLinkedCountry
    {
        int? LinkedCountry { get; set; }
    }
}
