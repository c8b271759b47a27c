/*
 * Converts the additional product names of a YapNET file into YapDigiSecondNameFile records and
 * refuses every other read or write. Read and Write dispatch on the file type given at
 * construction. Reading throws for every handled type and for unknown ones. Writing produces
 * records only for YapNET and throws for the SM_ETH, Brarito and PelroRo types. The YapNET path
 * unwraps the file's SecondNameList and converts each name and its text lines, collecting failures
 * in the shared error list.
 */
namespace SecondNameExport
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using TextListExport;
    using Synenia.Driver.YapDataInterface;
    using Synenia.Driver.YapDataInterface.DataObjects;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
    using Synenia.Driver.YapDataInterface.Enums;
    using Synenia.Driver.YapDeviceDriver.YapDataObject.YapSecondName;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
    using Synenia.YapLog;
    using Synenia.YapTools;

    internal class SecondNameFileController : IYapSecondNameController
    {
        private YapDataFileTypes _dataFileType;
        /// <summary>
        /// Caller-owned; the YapNET writer appends failures here instead of throwing.
        /// </summary>
        private List<string> _errorList;
        private string _logLogger;
        private YapLogController _logPlik;
        private YapArgs _yapArgs;
        /// <summary>
        /// Created lazily by GetYapDataInterfaceController from _yapArgs and null until then.
        /// </summary>
        private IYapDataInterfaceController _yapDataInterfaceController;
        private TextListProcessor _textListProcessor;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecondNameFileController(YapLogController logPlik, string logLogger, YapDataFileTypes dataFileType, List<string> errorList, YapArgs yapArgs)
        {
            this._dataFileType = YapDataFileTypes.Unknown;
            this._logLogger = string.Empty;
            this._yapDataInterfaceController = null;
            this._textListProcessor = null;
            this._logPlik = logPlik;
            this._logLogger = logLogger;
            this._dataFileType = dataFileType;
            this._errorList = errorList;
            this._yapArgs = yapArgs;
            // Built after the fields above are assigned, so it receives the same logger, file
            // type, error list and arguments as this controller.
            this._textListProcessor = new TextListProcessor(this._logPlik, this._logLogger, this._dataFileType, this._errorList, this._yapArgs);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetYapDataInterfaceController()
        {
            // Creates the controller only once; later calls keep the existing instance.
            if (this._yapDataInterfaceController == null)
            {
                this._yapDataInterfaceController = new YapDataInterfaceController(this._yapArgs);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Read(Hashtable dataFile, IYapDataObjectFile _pid)
        {
            Hashtable _dataFile = dataFile;
            IYapDataObjectFile file = _pid;
            // Every branch, including the default, throws, so reading second names is refused for
            // all file types.
            switch (this._dataFileType)
            {
                case YapDataFileTypes.YapNET:
                    this.FileTypeIO_CIECH_ReadDataFile(_dataFile, file);
                    break;

                case YapDataFileTypes.SM_ETH:
                    this.FileTypeIO_PIG_ReadDataFile(_dataFile, file);
                    break;

                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.PelroRo_V1:
                    this.FileTypeIO_BEEF_ReadDataFile(_dataFile, file);
                    break;

                default:
                    throw new Exception("Nieznany typ obiektu: " + this._dataFileType.ToString() + ".");
            }
            this._logPlik.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._logLogger, "", "", "Lista dodatkowych nazw towaru odczytana.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(List<YapDigiAbstractFile> dataObjectList, IYapDataObjectFile _pid)
        {
            List<YapDigiAbstractFile> list2 = dataObjectList;
            IYapDataObjectFile file = _pid;
            this._logPlik.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._logLogger, "", "", "Generowanie dodatkowych nazw towaru.");
            // Types with no case add no records, though both log lines below still run; the SM_ETH
            // and Brarito/PelroRo helpers throw, and those exceptions are not caught here.
            switch (this._dataFileType)
            {
                case YapDataFileTypes.YapNET:
                    this.FileTypeIO_CIECH_WriteDataFile(list2, file);
                    break;

                case YapDataFileTypes.SM_ETH:
                    this.FileTypeIO_PIG_WriteDataFile(list2, file);
                    break;

                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.PelroRo_V1:
                    this.FileTypeIO_BEEF_WriteDataFile(list2, file);
                    break;
            }
            // Counts the whole list passed in, including any records it held before this call.
            this._logPlik.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._logLogger, "", "", "Odczytano " + list2.Count + " pozycji.");
            this._logPlik.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, this._logLogger, "", "", "Lista dodatkowych nazw towaru wygenerowana.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTypeIO_BEEF_ReadDataFile(Hashtable dataFile, IYapDataObjectFile _pid)
        {
            Hashtable hashtable = dataFile;
            IYapDataObjectFile yapDataObjectFile = _pid;
            throw new Exception("Odczyt SecondName nie jest obługiwany.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTypeIO_CIECH_ReadDataFile(Hashtable dataFile, IYapDataObjectFile _pid)
        {
            Hashtable hashtable = dataFile;
            IYapDataObjectFile yapDataObjectFile = _pid;
            throw new Exception("Odczyt SecondName nie jest obługiwany.");
        }

        /// <summary>
        /// Each name becomes one YapDigiSecondNameFile whose Number is the name's SecondNameNumber
        /// and whose Names hold one device string per text line, in TextLineList order; a name
        /// numbered 5 with two lines yields record 5 holding two strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTypeIO_CIECH_WriteDataFile(List<YapDigiAbstractFile> dataObjectList, List<IYapNETSecondName> _yapNetSecondNameList)
        {
            List<YapDigiAbstractFile> list = dataObjectList;
            List<IYapNETSecondName> list2 = _yapNetSecondNameList;
            string secondName = string.Empty;
            IYapNETSecondName name = null;
            YapDigiSecondNameFile file = null;
            YapDigiDeviceString text = null;
            try
            {
                foreach (IYapNETSecondName name2 in list2)
                {
                    // Kept outside the loop so the catch can report which name was being
                    // converted.
                    name = name2;
                    file = new YapDigiSecondNameFile();
                    file.Number = name2.SecondNameNumber;
                    using (List<IYapDataTextAndFont>.Enumerator enumerator = name2.TextLineList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            IYapDataTextAndFont local1 = enumerator.Current;
                            text = new YapDigiDeviceString();
                            // Enum.Parse throws when Font is not a YapFontSizeTypes name; the
                            // half-built record is then dropped, records for earlier names stay in
                            // the list, and later names are not converted.
                            text.FontSize = (YapFontSizeTypes) Enum.Parse(typeof(YapFontSizeTypes), local1.Font);
                            text.Text = local1.Text;
                            file.Names.Add(text);
                        }
                    }
                    // Added only after all its lines convert, so a failure never leaves a partial
                    // record in the list.
                    list.Add(file);
                }
            }
            catch (Exception exception)
            {
                this._errorList.Add("Błąd generowania listy drugich nazwa towaru: " + exception.Message + " SecondName: " + name.SecondNameNumber);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTypeIO_PIG_ReadDataFile(Hashtable dataFile, IYapDataObjectFile _pid)
        {
            Hashtable hashtable = dataFile;
            IYapDataObjectFile yapDataObjectFile = _pid;
            throw new Exception("Odczyt SecondName nie jest obługiwany.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTypeIO_BEEF_WriteDataFile(List<YapDigiAbstractFile> dataObjectList, IYapDataObjectFile _pid)
        {
            List<YapDigiAbstractFile> list = dataObjectList;
            IYapDataObjectFile yapDataObjectFile = _pid;
            // Writing second names is refused for these types with an exception that Write does
            // not catch.
            throw new Exception("Zapis SecondName nie jest obługiwany.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTypeIO_CIECH_WriteDataFile(List<YapDigiAbstractFile> dataObjectList, IYapDataObjectFile _pid)
        {
            List<YapDigiAbstractFile> list = dataObjectList;
            IYapDataObjectFile yapDataObjectFile = _pid;
            // The cast runs before the overload's try, so a file object that is not IYapNET_File
            // throws InvalidCastException to the caller instead of reaching the error list.
            this.FileTypeIO_CIECH_WriteDataFile(list, ((IYapNET_File) yapDataObjectFile).SecondNameList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTypeIO_PIG_WriteDataFile(List<YapDigiAbstractFile> dataObjectList, IYapDataObjectFile _pid)
        {
            List<YapDigiAbstractFile> list = dataObjectList;
            IYapDataObjectFile yapDataObjectFile = _pid;
            // Writing second names for SM_ETH is refused with an exception that Write does not
            // catch.
            throw new Exception("Odczyt SecondName nie jest obługiwany.");
        }
    }
}
