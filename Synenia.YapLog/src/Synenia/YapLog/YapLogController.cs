/*
 * Writes application log entries. Each call first passes the entry to a database logger. If Info
 * is non-empty, it then formats a tab-separated line and appends it to a text file encoded as
 * windows-1250. All constructors go through Initialize, which creates the database controller,
 * picks the log directory and decides whether a per-day file name is used. The default directory
 * is a nested folder under the common application data folder, created as needed. Each file write
 * is guarded by a named system-wide mutex and a static semaphore shared by all instances, both
 * taken before opening the file and released in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using System.Threading;
namespace Synenia.YapLog
{
    public class YapLogController
    {
        /// <summary>
        /// Appended to the directory in place of _fileName when that is empty.
        /// </summary>
        private string _defaultFileName;
        /// <summary>
        /// Fixed file name given to the constructor, or, when daily files are on, the date stamp
        /// plus ".log" set on each write.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Full path of the file last written, kept so the finally block can set access rights on
        /// it.
        /// </summary>
        private string _currentFilePath;
        /// <summary>
        /// Static, so one count is shared by every instance in the process and only one thread at a
        /// time opens and writes the file.
        /// </summary>
        private static Semaphore _fileLock = new Semaphore(initialCount: 1, maximumCount: 1);
        /// <summary>
        /// Static and replaced on each LogAplikacjaDodaj call with a handle to the mutex named
        /// "Global\\YapNet", which is visible across processes and sessions.
        /// </summary>
        private static Mutex _globalMutex = null;
        private string _logDirectory;
        /// <summary>
        /// True when no file name was given, so each write picks a file named after the current
        /// date.
        /// </summary>
        private bool _dailyFile;
        private Synenia.YapLogDB.YapLogDBController _dbController;

        public string LogPlikSciezkaOdczytaj {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Built by plain concatenation, so _logDirectory must end with a separator; the
                // default directory does.
                return _logDirectory + _fileName;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapLogController(String LogSciezka, String PlikNazwa)
        {
            _defaultFileName = string.Empty;
            _fileName = string.Empty;
            _currentFilePath = string.Empty;
            _logDirectory = string.Empty;
            _dailyFile = false;
            _dbController = null;
            // Initialize throws if the directory can't be set up, so construction fails as well.
            Initialize(LogSciezka, PlikNazwa);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapLogController(String LogSciezka)
        {
            _defaultFileName = string.Empty;
            _fileName = string.Empty;
            _currentFilePath = string.Empty;
            _logDirectory = string.Empty;
            _dailyFile = false;
            _dbController = null;
            // An empty file name switches on daily files.
            Initialize(LogSciezka, "");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapLogController() {
            _defaultFileName = string.Empty;
            _fileName = string.Empty;
            _currentFilePath = string.Empty;
            _logDirectory = string.Empty;
            _dailyFile = false;
            _dbController = null;
            // Empty arguments select the default directory and daily files.
            Initialize("", "");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogAplikacjaDodaj(EventLogEntryType Typ, DateTime DataIGodzina, string PlikNazwa, string UrzadzenieID, string UrzadzenieOpis, string Info) {
            StreamWriter writer = null;
            bool mutexHeld = false;
            bool lockHeld = false;
            try
            {
                // Path.GetDirectoryName gives an empty string for a bare name such as "a.txt", so
                // only names with a folder part, such as "C:\\in\\a.txt", are cut to "a.txt".
                if ((PlikNazwa.Length > 0) && (Path.GetDirectoryName(PlikNazwa).Length > 0)) {
                    PlikNazwa = Path.GetFileName(PlikNazwa);
                }

                // The database entry is written first and regardless of Info; an empty Info skips
                // only the file line.
                _dbController.LogAplikacjaDodaj(Typ, DataIGodzina, PlikNazwa, UrzadzenieID, UrzadzenieOpis, Info);

                _globalMutex = new Mutex(false, "Global\\YapNet");
                if (string.IsNullOrEmpty(Info)) return;
                if (_dailyFile) {
                    // A fresh date stamp on each call makes the file roll over to a new name when
                    // the date changes.
                    _fileName = Timestamps.TimestampFormatter.GetDateStamp() + ".log";
                }
                if (_fileName.Equals(string.Empty))
                {
                    _currentFilePath = _logDirectory + _defaultFileName;
                }
                else
                {
                    _currentFilePath = _logDirectory + _fileName;
                }
                StringBuilder line = new StringBuilder();
                if (line.Length > 0) line.Remove(0, line.Length);
                line.Append(Typ.ToString() + " \t ");
                line.Append(DataIGodzina.ToString("yyyy-MM-dd \t HH:mm:ss:fff") + " \t ");

                // Empty fields still emit tabs so later columns keep their positions.
                if (PlikNazwa != "") 
                    line.Append("Plik: \t" + PlikNazwa + "\t");
                else
                    line.Append("\t\t");
                if (UrzadzenieID != "") 
                    line.Append("Urządzenie ID: \t" + UrzadzenieID + "\t");
                else
                    line.Append("\t\t");
                if (UrzadzenieOpis != "")
                    line.Append(UrzadzenieOpis + "\t");
                else
                    line.Append("\t");
                line.Append(Info);

                // The flags record which lock is held so the finally block releases only those.
                _globalMutex.WaitOne();
                mutexHeld = true;
                _fileLock.WaitOne();
                lockHeld = true;

                writer = null;
                // A missing file is created with CreateNew; an existing one is opened for append.
                if (!File.Exists(_currentFilePath))
                {
                    writer = new StreamWriter(File.Open(_currentFilePath, FileMode.CreateNew), System.Text.Encoding.GetEncoding("windows-1250"));
                }
                else
                {
                    // Opening for append is retried up to 100 times with 50 ms between tries,
                    // about five seconds in all.
                    int i = 0;
                    int maxRetries = 100;
                    bool done = false;
                    while (!done)
                    {
                        try
                        {
                            writer = new StreamWriter(File.Open(_currentFilePath, FileMode.Append), System.Text.Encoding.GetEncoding("windows-1250"));
                            done = true;
                        }
                        catch (Exception e)
                        {
                            if (i < maxRetries)
                            {
                                i++;
                                System.Threading.Thread.Sleep(50);
                            }
                            else
                            {
                                done = true;
                            }
                        }

                    }
                }

                writer.WriteLine(line.ToString());
            }
            catch (Exception e)
            {
            }
            finally
            {
                if (writer != null) writer.Close();
                // Access rights are set on the file path even when the write did not happen.
                Synenia.YapTools.YapPlikKontroler.PlikUstawDostepFull(_currentFilePath);
                if (mutexHeld) _globalMutex.ReleaseMutex();
                if (lockHeld) _fileLock.Release();
            }
        }
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureDirectory(String directory)
        {
            String path = directory;
            // Newly created directories get full access rights; existing ones are left as they
            // are.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                Synenia.YapTools.YapPlikKontroler.KatalogUstawDostepFull(directory);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize(String logDirectory, String fileName)
        {
            try
            {
                _dbController = new Synenia.YapLogDB.YapLogDBController();

                _logDirectory = logDirectory;
                if (_logDirectory == "")
                {
                    // The default is SyneniaPlus\YapNetDriver\Log under common application data.
                    // Each level is created in turn and ends with a separator so file names can be
                    // appended directly.
                    _logDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                    _logDirectory = Path.Combine(_logDirectory, "SyneniaPlus") + Path.DirectorySeparatorChar;
                    EnsureDirectory(_logDirectory);
                    _logDirectory = Path.Combine(_logDirectory, "YapNetDriver") + Path.DirectorySeparatorChar;
                    EnsureDirectory(_logDirectory);
                    _logDirectory = Path.Combine(_logDirectory, "Log") + Path.DirectorySeparatorChar;
                    EnsureDirectory(_logDirectory);

                }
                _fileName = fileName;
                if (_fileName == "")
                {
                    _dailyFile = true;
                }
            }
            catch (Exception e)
            {
                // Any setup failure is rethrown as a plain Exception carrying only the original
                // message.
                throw new Exception("Błąd inicjacji scieżki: " + e.Message);
            }

        }

        #endregion
    }
}
