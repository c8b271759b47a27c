/*
 * Copies a job batch schedule record field by field into a DataUpdateJobBatchSchedule. Four
 * enumerated fields go through private switch methods, and everything else passes straight across.
 * Each switch lists the values it knows and throws NotImplementedException for any other. One
 * unexpected batch status, job status, quantity symbol or reserve flag therefore ends the
 * conversion of the whole record, and no partial object is returned. Adding a member to one of the
 * source enums needs a matching case here before such records can convert.
 */
using System;
using Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Конвертер из <see cref="YapDigiJobBatchScheduleFile"/> в <see cref="DataUpdateJobBatchSchedule"/>
    /// </summary>
    public class DigiJobBatchScheduleFileToDataUpdateJobBatchScheduleConverter : IFileConverter<YapDigiJobBatchScheduleFile,
        DataUpdateJobBatchSchedule>
    {
        /// <summary>
        /// Преобразовать
        /// </summary>
        /// <param name="source">Источник</param>
        /// <returns>Конвертированный</returns>
        public DataUpdateJobBatchSchedule Convert(YapDigiJobBatchScheduleFile source)
        {
            // Weighted, UnitPrice, Quantity, the package counts and the target weight counts are
            // copied unchanged, with no unit or scale conversion.
            return new DataUpdateJobBatchSchedule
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
        /// Конвертировать статус пакета
        /// </summary>
        /// <param name="batchStatus">Статус пакета в Yap</param>
        /// <returns>Статус пакета в DataUpdate</returns>
        private DataUpdateBatchStatus ConvertBatchStatus(YapDpsBatchStatus batchStatus)
        {
            // Only two statuses are accepted. Any other value reaches the default branch and
            // throws, including a number cast into the enum that names no member.
            switch (batchStatus)
            {
                case YapDpsBatchStatus.NotComplete:
                    return DataUpdateBatchStatus.NOT_COMPLETE;
                case YapDpsBatchStatus.Completed:
                    return DataUpdateBatchStatus.COMPLETED;
                default:
                    // The exception is not caught inside this class, so it leaves Convert and the
                    // caller gets no result for this record.
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Конвертировать статус задания 
        /// </summary>
        /// <param name="jobStatus">Статус задания в Yap</param>
        /// <returns>Статус задания в DataUpdate</returns>
        private DataUpdateJobStatus ConvertJobStatus(YapDpsJobStatus jobStatus)
        {
            // Four job statuses are accepted, and they map onto three target values.
            switch (jobStatus)
            {
                case YapDpsJobStatus.NotComplete:
                    return DataUpdateJobStatus.NOT_COMPLETE;
                case YapDpsJobStatus.Completed:
                    return DataUpdateJobStatus.COMPLETED;
                // Both cancellation variants collapse into CANCELED, so the result cannot show
                // whether the cause was known.
                case YapDpsJobStatus.Cancelled:
                case YapDpsJobStatus.CancelledUnknownCause:
                    return DataUpdateJobStatus.CANCELED;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Конвертировать тип символов количества
        /// </summary>
        /// <param name="quantitySymbolType">Тип символов количества в Yap</param>
        /// <returns>Тип символов количества в DataUpdate</returns>
        private DataUpdatePluQuantitySymbol ConvertQuantitySymbolType(YapQuantitySymbolTypes quantitySymbolType)
        {
            // Each quantity symbol has exactly one counterpart, but the names differ (Litr becomes
            // LITRE, M becomes METRE), so every pair is written out case by case.
            switch (quantitySymbolType)
            {
                case YapQuantitySymbolTypes.None:
                    return DataUpdatePluQuantitySymbol.NONE;
                case YapQuantitySymbolTypes.Kg:
                    return DataUpdatePluQuantitySymbol.KG;
                case YapQuantitySymbolTypes.Litr:
                    return DataUpdatePluQuantitySymbol.LITRE;
                case YapQuantitySymbolTypes.M:
                    return DataUpdatePluQuantitySymbol.METRE;
                case YapQuantitySymbolTypes.M2:
                    return DataUpdatePluQuantitySymbol.M2;
                case YapQuantitySymbolTypes.M3:
                    return DataUpdatePluQuantitySymbol.M3;
                case YapQuantitySymbolTypes.PCs:
                    return DataUpdatePluQuantitySymbol.PCS;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Конвертировать флаг резервирования
        /// </summary>
        /// <param name="flagForReserve">Флаг резервирования в Yap</param>
        /// <returns>Флаг резервирования в DataUpdate</returns>
        private DataUpdateFlagForReserve ConvertFlagForReserve(YapDpsFlagForReserve flagForReserve)
        {
            // A reserve flag outside the two listed values throws, the same as in the other three
            // switches.
            switch (flagForReserve)
            {
                case YapDpsFlagForReserve.ReserveNumber:
                    return DataUpdateFlagForReserve.RESERVE_NUMBER;
                case YapDpsFlagForReserve.NotReserveNumber:
                    return DataUpdateFlagForReserve.NOT_RESERVE_NUMBER;
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
