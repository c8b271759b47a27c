using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs.ScaleData
{
    /// <summary>
    /// Decodes the scale status record. Most fields are skipped positionally, and the iterator
    /// increments must stay one per column.
    /// </summary>
    internal sealed class YapDigiRm5800DecodeScaleDataFileCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        #region constructors

        public YapDigiRm5800DecodeScaleDataFileCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #endregion


        /// <summary>
        /// Only the serial number, mainboard version, MAC and IP addresses, memory and PLU counts,
        /// printer usage counters and model type are kept.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            // Any missing or non-numeric column marks the record corrupted and keeps the values
            // read so far.
            YapDigiScaleDataFile supportedFile = new YapDigiScaleDataFile();

            int iterator = 0;
            try {

                // сериный номер
                supportedFile.ScaleSerialNumber = fields[iterator++];
                // Сериальный номер ЦПУ
                iterator++;
                // Сериальный номер дисплея
                iterator++;
                // Версия  материнской платы (используется в программах печати типа "YAP LABEL")
                supportedFile.ScaleVersionNumberMainboard = fields[iterator++];
                // версия печатной платы
                iterator++;
                // версия программного ПО
                iterator++;
                // версия кернелла (всегда 0303)
                iterator++;
                // MASTER SLAVE HUB SHU110 (0: master, 1: slave, 7: HUB, 8: SHU110)
                iterator++;
                // ethernet MAC address
                supportedFile.ScaleEthernetAddress = fields[iterator++];
                // ip address 
                supportedFile.ScaleIPAddress = fields[iterator++];
                // RAM SIZE (КБ)
                supportedFile.ScaleRAMSize = int.Parse(fields[iterator++]);
                // NUMBER of PLU (количество записанных ПЛУ)
                supportedFile.ScaleNumberPLU = int.Parse(fields[iterator++]);
                // оставшиееся количество ПЛУ
                supportedFile.ScalePLURemain = int.Parse(fields[iterator++]);
                // версия ядра (0-карнелл, 1-корень файловой системы, 2-программное ПО)
                iterator++;
                // версия драйвера печатной платы I
                iterator++;
                // версия драйвера печатной платы I I
                iterator++;
                // версия драйвера печатной платы I I I
                iterator++;
                // версия драйвера печатной платы I V
                iterator++;
                // версия драйвера печатной платы V
                iterator++;
                // версия драйвера печатной платы V I
                iterator++;
                // ТЕРМОГОЛОВКА- пройденный путь (в метрах)
                supportedFile.ThermalHeadUsageDistance = int.Parse(fields[iterator++]);
                // ТЕРМОГОЛОВКА- Счетчик резки (в штуках)
                supportedFile.ThermalHeadUsageCutCount = int.Parse(fields[iterator++]);
                // ПЕРЕДНЯЯ ПАНЕЛЬ- напечатанный путь (в метрах)
                supportedFile.MainBoardPrintDistance = int.Parse(fields[iterator++]);
                // ПЕРЕДНЯЯ ПАНЕЛЬ- Счетчик резки (в штуках)
                supportedFile.MainBoardPrintCutCount = int.Parse(fields[iterator++]);
                // ТИП ВЕСЫ
                supportedFile.ScaleModelType = (YapModelTypes)int.Parse(fields[iterator++]);
                // ВРЕМЯ позитивного напряжения (в секундах).
                iterator++;
                // ВРЕМЯ негативного напряжения (в секундах).
                iterator++;
                // Время срабатывания реле (в секундах).
                iterator++;
                // Время срабатывания реле загрузчика в секундах.
                iterator++;
                // Время срабатывания реле загрузчика в микросекундах.
                iterator++;
                // Код версии преобразователя сети
                iterator++;
                // 0; TEMP RM5800: WRITTEN TIME OF PLU FILE (number of usec)     (RM5800 write 5-nsec precision)  (not RM5800 blank)
                iterator++;
            }
            catch (Exception ex) {
                // The index in CorruptedInfo counts columns from zero, one past the failing
                // column.
                supportedFile.IsCorrupted = true;
                supportedFile.CorruptedInfo = "i: " + iterator + " - " + ex;
            }


            return supportedFile;
        }
    }
}
