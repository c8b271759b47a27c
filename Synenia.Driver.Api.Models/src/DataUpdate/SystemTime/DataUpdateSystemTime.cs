/*
 * Marker update with no fields that always reports itself non-empty.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Synenia.Driver.Api.Models.DataUpdate.SystemTime
{
    public class DataUpdateSystemTime
    {
        public bool IsNotEmpty => true;
    }
}
