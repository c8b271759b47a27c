namespace LogStatusModels
{
    using System;
    using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;

    /// <summary>
    /// Класс описания элемента списка выводов данных из Диагностического буфера/Буфера данных.
    /// </summary>
    internal class LogStatusEntry : IYapLogStatus
    {

            /// <summary>
            /// Every field starts at a neutral value: -1 for numeric IDs and position, empty string
            /// for text, so a consumer can tell an unset field from a real one without null checks.
            /// </summary>
            public LogStatusEntry()
            {
                this.BladID = -1;
                this.BladOpis = string.Empty;
                this.DaneTypID = -1;
                this.DaneTypOpis = string.Empty;
                // DataCzas is the only default that is not neutral: it takes the local clock time
                // at construction, so an entry never filled in still carries a plausible timestamp
                // rather than DateTime.MinValue.
                this.DataCzas = DateTime.Now;
                this.PlikNazwa = string.Empty;
                this.PolecenieID = -1;
                this.PolecenieOpis = string.Empty;
                // Pozycja of -1 cannot be a valid position in the buffer, so it marks an entry
                // whose place was never assigned.
                this.Pozycja = -1;
                // UrzadzenieID is text, not a number, so its unset value is an empty string rather
                // than -1.
                this.UrzadzenieID = string.Empty;
                this.UrzadzenieNazwa = string.Empty;
            }
            #region Public properties implementation

            /// <summary>
        /// номер блада.
        /// </summary>
            public int BladID
            {
                get;
                set;
            }

        /// <summary>
        /// Описание блада.
        /// </summary>
            public string BladOpis
            {
                get;
                set;
            }

        /// <summary>
        /// Тип данных.
        /// </summary>
            public int DaneTypID
            {
                get;
                set;
            }

        /// <summary>
        /// Описание типа данных.
        /// </summary>
            public string DaneTypOpis
            {
                get;
                set;
            }

        /// <summary>
        /// Дата и время данных фиксации в Буфере данных.
        /// </summary>
            public DateTime DataCzas
            {
                get;
                set;
            }

        /// <summary>
        /// Имя файла.
        /// </summary>
            public string PlikNazwa
            {
                get;
                set;
            }

        /// <summary>
        /// Идентификатор команды ДО.
        /// </summary>
            public int PolecenieID
            {
                get;
                set;
            }

        /// <summary>
        /// Описание команды ДО.
        /// </summary>
            public string PolecenieOpis
            {
                get;
                set;
            }

        /// <summary>
        /// Позиция в буфере ДО.
        /// </summary>
            public int Pozycja
            {
                get;
                set;
            }

        /// <summary>
        /// Идентификатор устройства в системе.
        /// </summary>
            public string UrzadzenieID
            {
                get;
                set;
            }

        /// <summary>
        /// Имя устройства.
        /// </summary>
            public string UrzadzenieNazwa
            {
                get;
                set;
            }
            #endregion
    }
}
