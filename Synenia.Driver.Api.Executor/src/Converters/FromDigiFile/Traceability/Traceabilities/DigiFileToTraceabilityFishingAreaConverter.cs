/*
 * Turns a scale fishing area record into a DataUpdateTraceabilityFishingArea, following the same
 * number-and-name pattern as the lookup converters in the Traceability namespace.
 */
using System;
using System.Linq.Expressions;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.Traceability;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Traceability.Traceabilities
{
    public class DigiFileToTraceabilityFishingAreaConverter : IFileConverter<YapDigiFishingAreaFile, DataUpdateTraceabilityFishingArea>
    {
        public DataUpdateTraceabilityFishingArea Convert(YapDigiFishingAreaFile source)
        {
            DataUpdateTraceabilityFishingArea area = new DataUpdateTraceabilityFishingArea();

            area.Number = source.FishingAreaNumber;
            // FishingAreaName reaches Name only through FromDigiString, while the number is copied
            // unchanged.
            area.Name = source.FishingAreaName.FromDigiString();

            return area;
        }
    }
}
