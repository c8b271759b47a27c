/*
 * Turns the breed entries of a YapNET traceability file into numbered breed records for the
 * device. BuildTextAndFontList passes each traceability item's breed text through TextListHelper
 * into a text-and-font list, which the controller caches in _textAndFontList. ConvertToTextAndFont
 * returns that cached list. For YapNET files, Write rebuilds the list and emits one
 * YapDigiTraceabilityBreedFile per entry. Errors during record generation go to the shared error
 * list instead of being thrown, and progress goes to the application log.
 */
namespace BreedExport
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using TextListUtilities;
    using Synenia.Driver.TextFontFileProcessors;
    using Synenia.Driver.YapDataInterface.DataObjects;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
    using Synenia.Driver.YapDataInterface.Enums;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
    using Synenia.YapLog;
    using Synenia.YapTools;

    internal partial class BreedFileController : ITextAndFontFileProcessor
    {
        /// <summary>
        /// File format fixed at construction; Read and Write branch on it.
        /// </summary>
        private YapDataFileTypes _dataFileType;
        /// <summary>
        /// Caller-owned list; record generation appends its failure messages here instead of
        /// throwing.
        /// </summary>
        private List<string> _errorList;
        private string _logLogger;
        private YapLogController _logPlik;
        private YapArgs _yapArgs;
        /// <summary>
        /// Cache of the last built list; null until ConvertToTextAndFont or a YapNET Write fills
        /// it.
        /// </summary>
        private List<IYapDataTextAndFont> _textAndFontList;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BreedFileController(YapLogController logPlik, string logLogger, YapDataFileTypes dataFileType, List<string> errorList, YapArgs yapArgs)
        {
            this._dataFileType = YapDataFileTypes.Unknown;
            this._logLogger = string.Empty;
            this._textAndFontList = null;
            this._logPlik = logPlik;
            this._logLogger = logLogger;
            this._dataFileType = dataFileType;
            this._errorList = errorList;
            this._yapArgs = yapArgs;
        }

        /// <summary>
        /// Builds the list only on the first call; later calls return the cached list even when
        /// given a different file, until a YapNET Write replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IYapDataTextAndFont> ConvertToTextAndFont(IYapDataObjectFile _pid)
        {
            IYapDataObjectFile file = _pid;
            if (this._textAndFontList == null)
            {
                this._textAndFontList = this.BuildTextAndFontList(file);
            }
            return this._textAndFontList;
        }

        /// <summary>
        /// Casts to IYapNET_File, so any other file object throws InvalidCastException here; each
        /// item's Breed is handed to TextListHelper.FindOrAddText with the list under construction,
        /// and the final contents depend on that helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<IYapDataTextAndFont> BuildTextAndFontList(IYapDataObjectFile _pid)
        {
            IYapDataObjectFile file = _pid;
            List<IYapDataTextAndFont> textAndFontList = new List<IYapDataTextAndFont>();
            int i = -1;
            foreach (IYapNETTraceabilityItem traceabilityBreed in ((IYapNET_File) file).TraceabilityList)
            {
                i = TextListHelper.FindOrAddText(textAndFontList, traceabilityBreed.Breed);
            }
            return textAndFontList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read(Hashtable dataFile, IYapDataObjectFile _pid)
        {
            Hashtable _dataFile = dataFile;
            IYapDataObjectFile file = _pid;
            // The switch has only a default branch, so this throws for every file type.
            switch (this._dataFileType)
            {
                default:
                    throw new Exception("Nieznany typ obiektu: " + this._dataFileType.ToString() + ".");
            }
            this._logPlik.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._logLogger, "", "", "Lista ras odczytana.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(List<YapDigiAbstractFile> dataObjectList, IYapDataObjectFile _pid)
        {
            List<YapDigiAbstractFile> list2 = dataObjectList;
            IYapDataObjectFile file = _pid;
            this._logPlik.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._logLogger, "", "", "Generowanie listy ras.");
            // Only YapNET produces records; any other type adds nothing but still logs both
            // messages below.
            switch (this._dataFileType)
            {
                case YapDataFileTypes.YapNET:
                    this.FileTypeIO_CIECH_WriteDataFile(list2, file);
                    break;

            }
            // The count covers the whole list passed in, including entries it held before this
            // call.
            this._logPlik.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._logLogger, "", "", "Odczytano " + list2.Count + " pozycji.");
            this._logPlik.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._logLogger, "", "", "Lista ras wygenerowana.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTypeIO_CIECH_WriteDataFile(List<YapDigiAbstractFile> dataObjectList, IYapDataObjectFile _pid)
        {
            List<YapDigiAbstractFile> list = dataObjectList;
            IYapDataObjectFile yapDataObjectFile = _pid;
            // Runs outside the try below, so a cast failure reaches the caller rather than the
            // error list; it also replaces the list ConvertToTextAndFont returns.
            this._textAndFontList = this.BuildTextAndFontList(yapDataObjectFile);
            string breedName = string.Empty;
            try
            {
                switch (yapDataObjectFile.Type)
                {
                    case YapDataTypes.Rasa:
                        // Numbers follow list order starting at 1: entries A, B, C become breeds
                        // 1, 2 and 3.
                        int numberBreed = 1;
                        using (List<IYapDataTextAndFont>.Enumerator enumerator = this._textAndFontList.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                YapDigiTraceabilityBreedFile file = new YapDigiTraceabilityBreedFile();
                                IYapDataTextAndFont local1 = enumerator.Current;
                                breedName = local1.Text;
                                // Enum.Parse throws when Font is not a YapFontSizeTypes name; the
                                // catch then records that entry's text, earlier records stay in
                                // the list and later entries are skipped.
                                file.BreedName = new YapDigiDeviceString(local1.Text, (YapFontSizeTypes) Enum.Parse(typeof(YapFontSizeTypes), local1.Font));
                                file.BreedNumber = numberBreed;
                                list.Add(file);
                                numberBreed++;
                            }
                        }
                        break;

                    default:
                        // Caught below and recorded with an empty breed name, since no entry has
                        // been read yet.
                        throw new Exception("Nieznany typ danych dla generowania danych dla rasy: " + yapDataObjectFile.Type);
                }
            }
            catch (Exception exception)
            {
                this._errorList.Add("Błąd generowania listy ras: (" + this._dataFileType.ToString() + "):(" + breedName + "): " + exception.Message);
            }
        }
    }
}
