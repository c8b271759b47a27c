/*
 * Converts a job batch schedule update into the device schedule record. Plain values are copied
 * directly. The four enum fields each pass through a private switch that maps update enum values
 * to device enum values. Any value without a case throws NotImplementedException, which aborts the
 * whole conversion instead of producing a partial record.
 */
using System;
using Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateJobBatchScheduleToDigiJobBatchScheduleFileConverter : IFileConverter<DataUpdateJobBatchSchedule, YapDigiJobBatchScheduleFile>
    {
        public YapDigiJobBatchScheduleFile Convert(DataUpdateJobBatchSchedule source)
        {
            // No deleted-entry check exists here, so every schedule is converted in full.
            return new YapDigiJobBatchScheduleFile()
            {
                BatchNumber = source.BatchNumber,
                JobNumber = source.JobNumber,
                Name = source.Name,
                NumberReservedPackage = source.NumberReservedPackage,
                NumberCompletedPackage = source.NumberCompletedPackage,
                BatchStatus = ConvertBatchStatus(source.BatchStatus),
                JobStatus = ConvertJobStatus(source.JobStatus),
                PluNumber = source.PluNumber,
                SubCodeNumber = source.SubCodeNumber,
                ShopCode = source.ShopCode,
                Weighted = source.Weighted,
                UnitPrice = source.UnitPrice,
                QuantitySymbolType = ConvertQuantitySymbolType(source.QuantitySymbolType),
                Quantity = source.Quantity,
                FlagForReserve = ConvertFlagForReserve(source.FlagForReserve),
                NumberOfReservedTargetWeight = source.NumberOfReservedTargetWeight,
                NumberOfCompletedTargetWeight = source.NumberOfCompletedTargetWeight,
                AdvertisingNumber = source.AdvertisingNumber,
                PlaceOfOrigin = source.PlaceOfOrigin,
                MaxWeight = source.MaxWeight,
                MinWeight = source.MinWeight,
                LabelSizeNumber = source.LabelSizeNumber
            };
        }

        /// <summary>
        /// The mapping is one to one for Registration and Transmission. Any other batch status
        /// value throws.
        /// </summary>
        private YapDpsBatchStatus ConvertBatchStatus(DataUpdateBatchStatus batchStatus)
        {
            switch (batchStatus)
            {
                case DataUpdateBatchStatus.Registration:
                    return YapDpsBatchStatus.Registration;
                case DataUpdateBatchStatus.Transmission:
                    return YapDpsBatchStatus.Transmission;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Operation and Inoperative map to their device counterparts. The other cases are handled
        /// below.
        /// </summary>
        private YapDpsJobStatus ConvertJobStatus(DataUpdateJobStatus jobStatus)
        {
            switch (jobStatus)
            {
                case DataUpdateJobStatus.Operation:
                    return YapDpsJobStatus.Operation;
                case DataUpdateJobStatus.Inoperative:
                    return YapDpsJobStatus.Inoperative;
                // Two update states collapse into one device state. Both None and EndingProcessing
                // become YapDpsJobStatus.None, so the device cannot tell them apart.
                case DataUpdateJobStatus.None:
                case DataUpdateJobStatus.EndingProcessing:
                    return YapDpsJobStatus.None;
                // Only the four job states listed above are accepted. Any other value, including a
                // number cast into the enum, throws.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Seven symbols map to identically named device values, for example Sharp to Sharp and
        /// Slash to Slash. An unlisted value throws.
        /// </summary>
        private YapQuantitySymbolTypes ConvertQuantitySymbolType(DataUpdatePluQuantitySymbol quantitySymbolType)
        {
            switch (quantitySymbolType)
            {
                case DataUpdatePluQuantitySymbol.PluQuantityNotAvailable:
                    return YapQuantitySymbolTypes.PluQuantityNotAvailable;
                case DataUpdatePluQuantitySymbol.Atmark:
                    return YapQuantitySymbolTypes.Atmark;
                case DataUpdatePluQuantitySymbol.Sharp:
                    return YapQuantitySymbolTypes.Sharp;
                case DataUpdatePluQuantitySymbol.MinusSign:
                    return YapQuantitySymbolTypes.MinusSign;
                case DataUpdatePluQuantitySymbol.MultiplicationSign:
                    return YapQuantitySymbolTypes.MultiplicationSign;
                case DataUpdatePluQuantitySymbol.Colon:
                    return YapQuantitySymbolTypes.Colon;
                case DataUpdatePluQuantitySymbol.Slash:
                    return YapQuantitySymbolTypes.Slash;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Only NotOutOutput and OutOutput are accepted. Any other reserve flag value throws.
        /// </summary>
        private YapDpsFlagForReserve ConvertFlagForReserve(DataUpdateFlagForReserve flagForReserve)
        {
            switch (flagForReserve)
            {
                case DataUpdateFlagForReserve.NotOutOutput:
                    return YapDpsFlagForReserve.NotOutOutput;
                case DataUpdateFlagForReserve.OutOutput:
                    return YapDpsFlagForReserve.OutOutput;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
