/*
 * Imports scale data files into a DataFile2 object and reports each run back. The constructor
 * fixes the configuration directory, the device and group XML paths and the input format. Importuj
 * then loads device and group configuration, picks the data kind from the input file name prefix
 * and fills dataFile with one of the fixed-width or XML parsers; on a first run the loaders create
 * the XML files from INI files or built-in samples. Callers read the result through DaneObiekt,
 * may call Export for read commands, and finish with RaportGeneruj, which writes the user log and
 * moves the input file with an _ok or _err suffix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.YapTools.DziennikZdarzen;
using Synenia.YapTools.Ini;
using Synenia.YapTools.NET;
using System.Runtime.CompilerServices;

namespace BraritoControllers
{
    /// <summary>
    /// Kontroler danych dla wag: import plików wejściowych, obsługa konfiguracji urządzeń i grup,
    /// raportowanie wyniku operacji i przenoszenie przetworzonych plików
    /// </summary>
    class ScaleDataController : IYapDataObjectKontroler
    {
        /// <summary>
        /// Obiekt klasy YapLog dla kolekcjonowania danych o zdarzeniach
        /// </summary>
        private YapLogController log;
        /// <summary>
        /// Obiekt klasy DziennikZdarzen do logowania zdarzeń
        /// </summary>
        private YapDziennikZdarzenKontroler eventJournal;
        /// <summary>
        /// Obiekt YapToolsController udostępniający obsługę plików ini
        /// </summary>
        private YapToolsController toolsController;
        /// <summary>
        /// Obiekt klasy YapArgs
        /// </summary>
        private YapArgs args;
        /// <summary>
        /// Obiekt klasy XmlDocument do obsługi pliku XML
        /// </summary>
        private XmlDocument xmlDocument;
        /// <summary>
        /// Obiekt implementujący DataObject
        /// </summary>
        private ScaleExport.DataFile.DataFile2 dataFile;
        /// <summary>
        /// Plik z danymi wejsciowymi
        /// </summary>
        private string inputFile;
        /// <summary>
        /// Katalog z konfiguracją
        /// </summary>
        private string configDirectory;
        /// <summary>
        /// Plik z grupami
        /// </summary>
        private string groupsFile;
        /// <summary>
        /// Plik z urządzeniami
        /// </summary>
        private string devicesFile;
        /// <summary>
        /// Typ pliku importu - z parametrów uruchomienia
        /// </summary>
        private YapDataFileTypes fileType;
        /// <summary>
        /// Data uruchomienia programu
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// Data zakończenia programu
        /// </summary>
        private DateTime endTime;
        /// <summary>
        /// Identyfikator typu danych wejsciowych
        /// </summary>
        private YapDataTypes dataType;
        #region Pochodzenie mieso drobiowe POCZATEK
        /// <summary>
        /// Lista plu dla pochodzenia towaru
        /// </summary>
        private IList<string> traceabilityPluList;
        #endregion Pochodzenie mieso drobiowe KONIEC
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="yapArgs">Obiekt klasy YapArgs zawierający paramatry uruchomienia aplikacji</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScaleDataController(YapArgs yapArgs)
        {
            dataFile = null;
            inputFile = string.Empty;
            fileType = YapDataFileTypes.Unknown;
            groupsFile = string.Empty;
            configDirectory = string.Empty;
            devicesFile = string.Empty;
            xmlDocument = null;
            toolsController = null;
            eventJournal = null;
            log = null;
            dataType = YapDataTypes.Unknown;
            // Starts empty, so the per-line traceability lookups in the parsers find nothing until
            // Importuj replaces the list for a PLU import with traceability switched on.
            traceabilityPluList = new List<string>();
            // startTime is taken at construction and is the start time later written to the user
            // log by LogowanieStanuOperacji; endTime stays unset until RaportGeneruj assigns it.
            startTime = DateTime.Now;
            args = yapArgs;

            // Both loggers are created before anything else runs, because the configuration
            // directory branch below already writes through log.
            eventJournal = new YapDziennikZdarzenKontroler(YapDziennikZdarzenTyp.LimitZdarzen, args.DziennikZdarzenWindows);
            log = new YapLogController();
            #region Tworzenie katalogu z plikami konfiguracyjnymi POCZATEK

            // In both branches configDirectory ends with a directory separator, so later code can
            // append a plain file name to it.
            configDirectory = "";
            // An empty KatalogKonfig selects the per-machine common application data folder with
            // two fixed subfolders; any other value is used exactly as given, only with a
            // separator appended.
            if (args.KatalogKonfig != "")
            {
                configDirectory = configDirectory + args.KatalogKonfig + System.IO.Path.DirectorySeparatorChar;
                log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Information,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Użyto konfigurację podstawową: " + configDirectory + "."
                            );
            }
            else
            {
                configDirectory = configDirectory + System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                configDirectory = configDirectory + System.IO.Path.DirectorySeparatorChar + "SyneniaPlus" + System.IO.Path.DirectorySeparatorChar + "YapNetDriver" + System.IO.Path.DirectorySeparatorChar;
                log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Information,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Użyto konfigurację orginalną: " + configDirectory + "."
                            );
            }

            // A missing directory is created and given full access rights, so SaveDevices and
            // SaveGroups can later write their XML files there on a first run.
            if (!Directory.Exists(configDirectory))
            {
                Directory.CreateDirectory(configDirectory);
                YapPlikKontroler.KatalogUstawDostepFull(configDirectory);
            }
            #endregion Tworzenie katalogu z plikami konfiguracyjnymi KONIEC

            #region Ustawienia nazw plików konfiguracyjnych POCZATEK
            // devicesFile and groupsFile are the targets written by SaveDevices and SaveGroups;
            // LoadGroups also uses groupsFile to decide whether a first-run import is needed.
            devicesFile = "";
            devicesFile += configDirectory;
            devicesFile += System.IO.Path.DirectorySeparatorChar + "Urzadzenia.xml";
            groupsFile = "";
            groupsFile += configDirectory;
            groupsFile += System.IO.Path.DirectorySeparatorChar + "Grupy.xml";
            #endregion Ustawienia nazw plików konfiguracyjnych KONIEC

            // Enum.Parse throws for a DaneTyp that names no YapDataFileTypes member, and a member
            // outside the three handled formats reaches the default branch and throws as well, so
            // a constructed controller always holds a dataFile.
            fileType = (YapDataFileTypes)Enum.Parse(typeof(YapDataFileTypes), args.DaneTyp);
            switch (fileType)
            {
                case YapDataFileTypes.Brarito_DigiScales_V1:
                case YapDataFileTypes.Brarito_DigiScales_V2:
                case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                    dataFile = new ScaleExport.DataFile.DataFile2();
                    break;
                default:
                    throw new Exception("Zły format danych.");

            }

            toolsController = new YapToolsController();
        }
        /// <summary>
        /// Ładowanie konfiguracji
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadConfiguration()
        {
            // Devices load before groups; both lists are rebuilt from scratch on every call, and
            // either loader may create its XML file when it is missing.
            LoadDevices();
            LoadGroups();
        }
        /// <summary>
        /// Importuj dane wejściowe DigiScale V1
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportDigiScalesV1()
        {
            // The type is set before any check, so even a failed import leaves dataFile marked as
            // PLU data.
            dataFile.Type = YapDataTypes.PLU;

            List<string> stringList = new List<string>();
            // Both checks throw; Importuj catches these exceptions and only logs a warning, so the
            // run continues and the PLU list keeps its previous contents because it has not been
            // cleared yet.
            if (inputFile == string.Empty)
            {
                throw new Exception("Brak nazwy dla pliku wejściowego.");
            }
            if (!File.Exists(inputFile))
            {
                throw new Exception("Brak pliku z danymi wejściowymi.");
            }
            int lineCount = 0;
            #region Wczytanie pliku z danymi PLU POCZATEK
            string Wiersz;
            // The whole file is read into memory as Windows-1250 text before parsing starts; an
            // empty file yields an empty PLU list.
            StreamReader reader = new StreamReader(inputFile, System.Text.Encoding.GetEncoding("Windows-1250"));
            while ((Wiersz = reader.ReadLine()) != null)
            {
                stringList.Add(Wiersz);
                lineCount++;
            }
            reader.Close();

            #endregion Wczytanie pliku z danymi PLU KONIEC

            #region Import danych PLU DigiScale POCZATEK
            // Cleared only after the file was read, so a parse error part way through leaves the
            // PLUs of the lines before the failing one in the list.
            dataFile.DigiScalesPluList.Clear();

            IYapLanvovo_DigiScales_Plu plu;

            int position;
            int length;
            // Each line is a fixed-width record: name 30, price 8, EAN 13, PLU 4, shelf life 3,
            // weighed flag 1, delete flag 1, group 8, then eight 60-character info blocks and
            // fifteen 60-character ingredient blocks, 1448 characters in all. A shorter line makes
            // Substring throw, which ends the whole import.
            foreach (string line in stringList)
            {
                plu = new ScaleExport.Plu.PluItem();

                position = 0;
                length = 30;
                plu.Name = line.Substring(position, length);
                // Trim removes the padding on both ends, so a name padded to 30 characters comes
                // back with only its visible text.
                plu.Name = plu.Name.Trim();
                position = position + length;

                length = 8;
                // Convert.ToInt32 accepts the zero-padded field, so '00001299' gives 1299; a
                // non-numeric price throws and stops the import.
                plu.Cena = Convert.ToInt32(line.Substring(position, length));
                position = position + length;

                length = 13;
                // The EAN is stored untrimmed, exactly 13 characters as cut from the line.
                plu.Ean = line.Substring(position, length);
                position = position + length;

                length = 4;
                // The PLU code keeps its leading zeros as a 4-character string; only the
                // traceability lookup and the all-zero check below look at it.
                plu.PluCode = line.Substring(position, length);
                position = position + length;
                #region WYM POCZATEK
                YapC4.Default.Reload();

                // Reload runs for every line before the setting is read. The PLU is normalised by
                // an int round trip, so '0042' becomes '42', the same form LoadTraceabilityPluList
                // stores, and a match sets Pochodzenie; a non-numeric PLU throws here when
                // traceability is on.
                if (YapC4.Default.TraceabilityEnable)
                {
                    int index = traceabilityPluList.IndexOf(Convert.ToInt32(plu.PluCode).ToString());
                    if (index > -1)
                    {
                        plu.Pochodzenie = true;
                    }
                }
                #endregion WYM KONIEC


                length = 3;
                // The three-digit shelf-life field is parsed as a 16-bit integer, so '005' gives
                // 5.
                plu.OkresPrzydatnosci = Convert.ToInt16(line.Substring(position, length));
                position = position + length;

                length = 1;
                // Only '0' marks a weighed item; any other character, a space included, marks it
                // as not weighed.
                if (line.Substring(position, length) == "0")
                {
                    plu.CzyWazony = true;
                }
                else
                {
                    plu.CzyWazony = false;
                }
                position = position + length;

                length = 1;
                // Only 'S' and 'Z' clear CzyKasowac; every other character, a space included, sets
                // it.
                if (line.Substring(position, length) == "S" || line.Substring(position, length) == "Z")
                {
                    plu.CzyKasowac = false;
                }
                else
                {
                    plu.CzyKasowac = true;
                }
                position = position + length;

                length = 8;
                // Trimming turns an all-space group field into an empty string.
                plu.Grupa = line.Substring(position, length);
                plu.Grupa = plu.Grupa.Trim(); // Zeruje miejsca puste
                position = position + length;

                string text = string.Empty;

                // Eight 60-character info blocks follow; a block holding only whitespace is
                // skipped entirely, so blank blocks between filled ones do not keep their place in
                // the list.
                for (int p7 = 1; p7 <= 8; p7++)
                {
                    length = 60;
                    text = line.Substring(position, length);
                    // The \s+ replacement is only a blankness test; the stored text is cut from
                    // the line again and trimmed at both ends.
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");
                    if (text.Length > 0)
                    {
                        text = line.Substring(position, length);
                        text = text.Trim(); // Zeruje miejsca puste
                        plu.InformacjeDodatkowe.Add(text);
                    }
                    else
                    {
                        // Nic nie dodam
                    }
                    position = position + length;
                }
                // Fifteen ingredient blocks are handled the same way and, together with the info
                // blocks, end at column 1448.
                for (int h4 = 1; h4 <= 15; h4++)
                {
                    length = 60;
                    text = line.Substring(position, length);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");
                    if (text.Length > 0)
                    {
                        text = line.Substring(position, length);
                        text = text.Trim(); // Zeruje miejsca puste
                        plu.Ingredients.Add(text);
                    }
                    else
                    {
                        // Nic nie dodam
                    }
                    position = position + length;
                }


                // Walks the list from its end: whitespace-only entries are removed while nothing
                // but such entries has been seen from the back, and once a filled entry is met,
                // any later blank entry is replaced by a single space.
                bool trailingEmpty = true;
                for (int q0 = plu.InformacjeDodatkowe.Count; q0 > 0; q0--)
                {
                    text = plu.InformacjeDodatkowe[q0 - 1];
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");

                    if (text == "" && trailingEmpty)
                    {
                        //puste
                        plu.InformacjeDodatkowe.RemoveAt(q0 - 1);
                    }
                    else
                    {
                        trailingEmpty = false;
                        if (text == "")
                        {
                            text = " ";
                            plu.InformacjeDodatkowe[q0 - 1] = text;
                        }
                    }

                }
                // Same pass over the ingredient lines, continuing with the flag value left by the
                // info-line loop rather than a fresh one.
                for (int gF0 = plu.Ingredients.Count; gF0 > 0; gF0--)
                {
                    text = plu.Ingredients[gF0 - 1];
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");

                    if (text == "" && trailingEmpty)
                    {
                        //puste
                        plu.Ingredients.RemoveAt(gF0 - 1);
                    }
                    else
                    {
                        trailingEmpty = false;
                        if (text == "")
                        {
                            text = " ";
                            plu.Ingredients[gF0 - 1] = text;
                        }
                    }

                }



                // A record whose PLU field is '0000' is parsed in full but not added to the list.
                if (plu.PluCode != "0000")
                {
                    dataFile.DigiScalesPluList.Add(plu);
                }
            }
            #endregion Import danych PLU DigiScale KONIEC
        }
        /// <summary>
        /// Importuj dane wejściowe DigiScale V2
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportDigiScalesV2()
        {
            // The flow matches ImportDigiScalesV1 step for step: same checks, same reading, same
            // clean-up passes; only the PLU field is wider.
            dataFile.Type = YapDataTypes.PLU;

            List<string> stringList = new List<string>();
            if (inputFile == string.Empty)
            {
                throw new Exception("Brak nazwy dla pliku wejściowego.");
            }
            if (!File.Exists(inputFile))
            {
                throw new Exception("Brak pliku z danymi wejściowymi.");
            }
            int lineCount = 0;
            #region Wczytanie pliku z danymi PLU POCZATEK
            string Wiersz;
            // Read as Windows-1250 into memory first, as in the V1 parser.
            StreamReader reader = new StreamReader(inputFile, System.Text.Encoding.GetEncoding("Windows-1250"));
            while ((Wiersz = reader.ReadLine()) != null)
            {
                stringList.Add(Wiersz);
                lineCount++;
            }
            reader.Close();

            #endregion Wczytanie pliku z danymi PLU KONIEC

            #region Import danych PLU DigiScale POCZATEK
            // Cleared after reading, so a parse error keeps the PLUs of the lines that came before
            // it.
            dataFile.DigiScalesPluList.Clear();

            IYapLanvovo_DigiScales_Plu plu;

            int position;
            int length;
            // Layout as in V1 except for the PLU field, so a full line needs 1449 characters.
            foreach (string line in stringList)
            {
                plu = new ScaleExport.Plu.PluItem();

                position = 0;
                length = 30;
                plu.Name = line.Substring(position, length);
                plu.Name = plu.Name.Trim();
                position = position + length;

                length = 8;
                plu.Cena = Convert.ToInt32(line.Substring(position, length));
                position = position + length;

                length = 13;
                plu.Ean = line.Substring(position, length);
                position = position + length;

                // Five characters here, so the shelf-life field starts at column 56 instead of 55
                // and every later field moves one column to the right.
                length = 5;
                plu.PluCode = line.Substring(position, length);
                position = position + length;
                #region WYM POCZATEK
                YapC4.Default.Reload();

                if (YapC4.Default.TraceabilityEnable)
                {
                    // As in V1, '00042' normalises to '42' for the lookup against the traceability
                    // list.
                    int index = traceabilityPluList.IndexOf(Convert.ToInt32(plu.PluCode).ToString());
                    if (index > -1)
                    {
                        plu.Pochodzenie = true;
                    }
                }
                #endregion WYM KONIEC


                length = 3;
                plu.OkresPrzydatnosci = Convert.ToInt16(line.Substring(position, length));
                position = position + length;

                length = 1;
                if (line.Substring(position, length) == "0")
                {
                    plu.CzyWazony = true;
                }
                else
                {
                    plu.CzyWazony = false;
                }
                position = position + length;

                length = 1;
                if (line.Substring(position, length) == "S" || line.Substring(position, length) == "Z")
                {
                    plu.CzyKasowac = false;
                }
                else
                {
                    plu.CzyKasowac = true;
                }
                position = position + length;

                length = 8;
                plu.Grupa = line.Substring(position, length);
                plu.Grupa = plu.Grupa.Trim(); // Zeruje miejsca puste
                position = position + length;

                string text = string.Empty;

                for (int p7 = 1; p7 <= 8; p7++)
                {
                    length = 60;
                    text = line.Substring(position, length);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");
                    if (text.Length > 0)
                    {
                        text = line.Substring(position, length);
                        text = text.Trim(); // Zeruje miejsca puste
                        plu.InformacjeDodatkowe.Add(text);
                    }
                    else
                    {
                        // Nic nie dodam
                    }
                    position = position + length;
                }
                for (int h4 = 1; h4 <= 15; h4++)
                {
                    length = 60;
                    text = line.Substring(position, length);
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");
                    if (text.Length > 0)
                    {
                        text = line.Substring(position, length);
                        text = text.Trim(); // Zeruje miejsca puste
                        plu.Ingredients.Add(text);
                    }
                    else
                    {
                        // Nic nie dodam
                    }
                    position = position + length;
                }


                // Same backward clean-up as in V1, with the flag shared by both lists.
                bool trailingEmpty = true;
                for (int q0 = plu.InformacjeDodatkowe.Count; q0 > 0; q0--)
                {
                    text = plu.InformacjeDodatkowe[q0 - 1];
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");

                    if (text == "" && trailingEmpty)
                    {
                        //puste
                        plu.InformacjeDodatkowe.RemoveAt(q0 - 1);
                    }
                    else
                    {
                        trailingEmpty = false;
                        if (text == "")
                        {
                            text = " ";
                            plu.InformacjeDodatkowe[q0 - 1] = text;
                        }
                    }

                }
                for (int gF0 = plu.Ingredients.Count; gF0 > 0; gF0--)
                {
                    text = plu.Ingredients[gF0 - 1];
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");

                    if (text == "" && trailingEmpty)
                    {
                        //puste
                        plu.Ingredients.RemoveAt(gF0 - 1);
                    }
                    else
                    {
                        trailingEmpty = false;
                        if (text == "")
                        {
                            text = " ";
                            plu.Ingredients[gF0 - 1] = text;
                        }
                    }

                }

                // The all-zero check uses five zeros to match the wider field.
                if (plu.PluCode != "00000")
                {
                    dataFile.DigiScalesPluList.Add(plu);
                }
            }
            #endregion Import danych PLU DigiScale KONIEC
        }
        /// <summary>
        /// Importuj dane wejściowe InScales wraz ze składnikami z pliku INSKLAD
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportInScales()
        {
            // Reads two sibling files next to inputFile, INSKLAD with ingredient lines and
            // INSCALES with PLU records, and attaches each record's ingredients by matching EAN
            // codes; the name of inputFile itself only supplies the directory.
            dataFile.Type = YapDataTypes.PLU;

            List<string> stringList = new List<string>();

            string scalesFileName = Path.GetDirectoryName(inputFile) + System.IO.Path.DirectorySeparatorChar + "INSCALES";
            string skladniki = Path.GetDirectoryName(inputFile) + System.IO.Path.DirectorySeparatorChar + "INSKLAD";
            // Both files must exist; the checks run before anything is read, so a missing file
            // leaves InScalesPluList untouched.
            if (!File.Exists(scalesFileName))
            {
                throw new Exception("Brak pliku INSCALES z danymi wejściowymi.");
            }
            if (!File.Exists(skladniki))
            {
                throw new Exception("Brak pliku INSKLAD z danymi wejściowymi.");
            }

            int lineCount = 0;

            #region Wczytanie pliku z danymi SKLADNIKI POCZATEK

            stringList.Clear();
            string Wiersz;
            // INSKLAD is decoded as windows-1250, while INSCALES further down is decoded as
            // iso-8859-2.
            StreamReader ingredientsReader = new StreamReader(skladniki, Encoding.GetEncoding("windows-1250"));
            while ((Wiersz = ingredientsReader.ReadLine()) != null)
            {
                // Lines of 20 characters or fewer are dropped, so empty lines and short trailers
                // never reach the fixed-width parsing.
                if (Wiersz.Length > 20)
                {
                    stringList.Add(Wiersz);
                    lineCount++;
                }
            }
            ingredientsReader.Close();

            // IngredientRecord is a struct: record holds the group being built, and the copy
            // stored by records.Add shares the same IngredientLines list object.
            IngredientRecord record = new IngredientRecord();
            List<IngredientRecord> records = new List<IngredientRecord>();
            string pluCode = "";
            string previousPluCode = "";
            string typeCode = "";
            string eanCode = "";
            string ingredientType = "";
            string text = "";

            // INSKLAD layout: 9-character code, 2-character type, 13-character EAN, 2-character
            // line type and 50-character text, 76 characters in all; a kept line shorter than that
            // makes Substring throw and ends the import.
            foreach (string line in stringList)
            {

                int position = 0;
                int length = 9;
                // The first field only advances position; pluCode is recomputed from the EAN
                // below.
                pluCode = line.Substring(position, length);
                position = position + length;

                length = 2; // Typ
                typeCode = line.Substring(position, length);
                position = position + length;

                length = 13; // EAN13
                eanCode = line.Substring(position, length);
                position = position + length;
                // Only the first 12 EAN digits are kept, the form later compared with the rebuilt
                // EanCode of each INSCALES item.
                eanCode = eanCode.Substring(0, 12);

                length = 2; // Typ skladnika
                ingredientType = line.Substring(position, length);
                position = position + length;

                length = 50; // Tekst
                text = line.Substring(position, length);
                position = position + length;

                // Where the PLU digits sit depends on the EAN prefix: for '22' and for any other
                // prefix they are 0-based offsets 2 to 5, so '221234500000' gives '1234'; for '20'
                // they are offsets 4 to 7, so '203012340000' gives '1234'.
                string typPodstawowy = eanCode.Substring(0, 2);
                pluCode = eanCode.Substring(2, 4);
                if (typPodstawowy == "22")
                {
                    pluCode = eanCode.Substring(2, 4);
                }
                if (typPodstawowy == "20")
                {
                    pluCode = eanCode.Substring(4, 4);
                }

                bool trailingEmpty = true;
                // A change of PLU code opens a new group whose first line is the current text;
                // later lines with the same code append to it.
                if (pluCode != previousPluCode)
                {
                    record = new IngredientRecord();
                    record.IngredientLines = new List<string>();
                    record.GroupCode = pluCode;
                    record.TypeCode = typeCode;
                    record.EanCode = eanCode;
                    record.IngredientLines.Add(text);
                    previousPluCode = pluCode;
                }
                else
                {
                    // Line type '39' closes the group: the line is appended, the group cleaned and
                    // stored, and previousPluCode cleared so the next line always opens a new
                    // group. A group reaches records only through this branch.
                    if (ingredientType != "39")
                    {
                        record.IngredientLines.Add(text);
                    }
                    else
                    {
                        record.IngredientLines.Add(text);

                        // Backward walk: blank lines at the end are removed, and once a filled
                        // line is met the remaining blank lines become a single space, so [A,
                        // blank, B, blank, blank] becomes [A, ' ', B].
                        for (int q0 = record.IngredientLines.Count; q0 > 0; q0--)
                        {
                            string lineText = record.IngredientLines[q0 - 1];
                            lineText = System.Text.RegularExpressions.Regex.Replace(lineText, @"\s+", "");

                            if (lineText == "" && trailingEmpty)
                            {
                                //puste
                                record.IngredientLines.RemoveAt(q0 - 1);
                            }
                            else
                            {
                                trailingEmpty = false;
                                if (lineText == "")
                                {
                                    lineText = " ";
                                    record.IngredientLines[q0 - 1] = lineText;
                                }
                            }

                        }
                        // Runs of single-space lines then collapse to one; walking from the end
                        // keeps removals from shifting unvisited indexes, so [A, ' ', ' ', B]
                        // becomes [A, ' ', B].
                        for (int gF0 = record.IngredientLines.Count; gF0 > 1; gF0--)
                        {
                            string current = record.IngredientLines[gF0 - 1];
                            string previous = record.IngredientLines[gF0 - 2];
                            if (current == " " && previous == " ")
                            {
                                record.IngredientLines.RemoveAt(gF0 - 1);
                            }
                        }

                        records.Add(record);
                        previousPluCode = "";
                    }
                }
            }

            #endregion Wczytanie pliku z danymi SKLADNIKI KONIEC

            #region Wczytanie pliku z danymi PLU POCZATEK

            stringList.Clear();

            // INSCALES is read with iso-8859-2 and the same rule of keeping only lines longer than
            // 20 characters.
            StreamReader scalesReader = new StreamReader(scalesFileName, Encoding.GetEncoding("iso-8859-2"));
            while ((Wiersz = scalesReader.ReadLine()) != null)
            {
                if (Wiersz.Length > 20)
                {
                    stringList.Add(Wiersz);
                    lineCount++;
                }
            }

            scalesReader.Close();


            // Cleared only after both files were read, so a read failure leaves the previous list.
            dataFile.InScalesPluList.Clear();

            IYapLanvovo_InScales item;
            List<string> skippedPlu = new List<string>();
            foreach (string line in stringList)
            {
                // INSCALES layout from column 0: code 9, update type 1, EAN block 15, item type 1,
                // code type 2, group 5, name 20, unit 1, unit price 8, unit 1, selling price 8,
                // not-for-sale 1, days 3, label type 2, then five 50-character info lines, 327
                // characters in all.
                item = new ScaleItems.ScaleItem();

                int position = 0;
                int length = 9;
                item.ItemCode = line.Substring(position, length);
                position = position + length;
                // The prefix and PLU digits are read at fixed columns inside the EAN block: prefix
                // at 12, PLU at 15 by default, 14 for prefix '22' and 16 for prefix '20'; for the
                // two named prefixes these are the same EAN offsets used for INSKLAD.
                string typPodstawowy = line.Substring(12, 2);
                item.ItemCode = line.Substring(15, 4);
                if (typPodstawowy == "22")
                {
                    item.ItemCode = line.Substring(14, 4);
                }
                if (typPodstawowy == "20")
                {
                    item.ItemCode = line.Substring(16, 4);
                }

                try
                {
                    // A code above 1000000 is listed in skippedPlu and its line is not imported; a
                    // code that is not a number is replaced by an empty string and the item is
                    // still imported.
                    if (Convert.ToInt32(item.ItemCode) > 1000000)
                    {
                        skippedPlu.Add(item.ItemCode);
                        continue;
                    }
                }
                catch
                {
                    item.ItemCode = "";
                }

                #region WYM POCZATEK
                YapC4.Default.Reload();

                if (YapC4.Default.TraceabilityEnable)
                {
                    int index = traceabilityPluList.IndexOf(Convert.ToInt32(item.ItemCode).ToString());
                    if (index > -1)
                    {
                        item.Pochodzenie = true;
                    }
                }
                #endregion WYM KONIEC


                length = 1;
                // position is still 9 here, so parsing resumes right after the first field; the
                // fixed-column reads above did not move it.
                item.UpdateType = line.Substring(position, length);
                position = position + length;
                length = 15;
                item.EanCode = line.Substring(position, length);
                position = position + length;
                // The raw EAN is overwritten below, so only the rebuilt value stays: prefix '20'
                // gives '2030' plus the PLU and zeros, so PLU '1234' gives '203012340000', and any
                // other prefix gives prefix plus PLU, e.g. '221234000000'. Both are 12 characters,
                // the form compared with IngredientRecord.EanCode.
                item.EanCode = item.EanCode.Substring(2, 12);
                if (typPodstawowy == "20")
                {
                    item.EanCode = (typPodstawowy + "30" + item.ItemCode + "000000000000").Substring(0, 12);
                }
                else
                {
                    item.EanCode = (typPodstawowy + item.ItemCode + "000000000000").Substring(0, 12);
                }

                length = 1;
                item.ItemType = line.Substring(position, length);
                position = position + length;
                length = 2;
                item.ItemCodeType = line.Substring(position, length);
                position = position + length;
                length = 5;
                item.ItemGroup = line.Substring(position, length);
                position = position + length;
                // Only the first two characters of the 5-character group field are kept.
                item.ItemGroup = item.ItemGroup.Substring(0, 2);
                length = 20;
                item.ItemName = line.Substring(position, length);
                position = position + length;
                length = 1;
                item.StdUnitMeasure = line.Substring(position, length);
                position = position + length;
                length = 8;
                item.UnitPrice = line.Substring(position, length);
                position = position + length;
                length = 1;
                item.UnitMeasure = line.Substring(position, length);
                position = position + length;
                length = 8;
                item.SellingPrice = line.Substring(position, length);
                position = position + length;
                length = 1;
                item.NotForSale = line.Substring(position, length);
                position = position + length;
                length = 3;
                item.NumberDays = line.Substring(position, length);
                position = position + length;
                length = 2;
                item.TypeLabel = line.Substring(position, length);
                position = position + length;
                length = 50;
                item.InfoLN1 = line.Substring(position, length);
                position = position + length;
                length = 50;
                item.InfoLN2 = line.Substring(position, length);
                position = position + length;
                length = 50;
                item.InfoLN3 = line.Substring(position, length);
                position = position + length;
                length = 50;
                item.InfoLN4 = line.Substring(position, length);
                position = position + length;
                length = 50;
                item.InfoLN5 = line.Substring(position, length);
                position = position + length;

                // Linear search: the first record with an equal 12-character EAN supplies all of
                // its lines, and an item without a matching record gets no ingredients.
                foreach (ScaleDataController.IngredientRecord ingredientRecord in records)
                {
                    if (item.EanCode == ingredientRecord.EanCode)
                    {
                        foreach (string ingredient in ingredientRecord.IngredientLines)
                        {
                            item.Skladniki.Add(ingredient);
                        }
                        break;
                    }
                }

                dataFile.InScalesPluList.Add(item);
            }

            #region LOG POCZATEK
            // Skipped codes are joined into one warning, each followed by ';', so two codes give
            // 'code1;code2;' after the message text.
            if (skippedPlu.Count > 0)
            {
                string wiadomosc = "Import PLU pominięty: za duża wartość dla pola PLU: ";
                foreach (string skipped in skippedPlu)
                {
                    wiadomosc = wiadomosc + skipped + ";";
                }

                log.LogAplikacjaDodaj(
                        System.Diagnostics.EventLogEntryType.Warning,
                        DateTime.Now,
                        scalesFileName,
                        "",
                        "",
                        wiadomosc
                        );

            }
            #endregion LOG KONIEC


            #endregion Wczytanie pliku z danymi PLU KONIEC
        }
        /// <summary>
        /// Importuj dane wejściowe InScales z pliku INSCALES.LAST
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportInScalesLast()
        {
            // Reads INSCALES.LAST from the input file's directory; unlike ImportInScales no
            // INSKLAD file is needed, because the ingredient text follows the fixed fields on each
            // line.
            dataFile.Type = YapDataTypes.PLU;

            List<string> stringList = new List<string>();
            string scalesFileName = Path.GetDirectoryName(inputFile) + System.IO.Path.DirectorySeparatorChar + "INSCALES.LAST";
            if (!File.Exists(scalesFileName))
            {
                throw new Exception("Brak pliku INSCALES z danymi wejściowymi.");
            }
            int lineCount = 0;
            #region Wczytanie pliku z danymi PLU POCZATEK
            stringList.Clear();
            string readLine;
            // Decoded as Windows-1250, with lines of 20 characters or fewer dropped.
            StreamReader reader = new StreamReader(scalesFileName, System.Text.Encoding.GetEncoding("Windows-1250"));
            while ((readLine = reader.ReadLine()) != null)
            {
                if (readLine.Length > 20)
                {
                    stringList.Add(readLine);
                    lineCount++;
                }
            }
            reader.Close();

            dataFile.InScalesPluList.Clear();

            IYapLanvovo_InScales item;
            List<string> skippedPlu = new List<string>();
            foreach (string line in stringList)
            {
                item = new ScaleItems.ScaleItem();

                int position = 0;
                int length = 9;
                item.ItemCode = line.Substring(position, length);
                position = position + length;
                string typPodstawowy = line.Substring(12, 2);
                item.ItemCode = line.Substring(15, 4);
                if (typPodstawowy == "22")
                {
                    item.ItemCode = line.Substring(14, 4);
                }
                if (typPodstawowy == "20")
                {
                    item.ItemCode = line.Substring(16, 4);
                }

                try
                {
                    // Same rule as in ImportInScales: codes above 1000000 are skipped and listed,
                    // non-numeric codes become an empty string and the line is still imported.
                    if (Convert.ToInt32(item.ItemCode) > 1000000)
                    {
                        skippedPlu.Add(item.ItemCode);
                        continue;
                    }
                }
                catch
                {
                    item.ItemCode = "";
                }

                #region WYM POCZATEK
                YapC4.Default.Reload();

                if (YapC4.Default.TraceabilityEnable)
                {
                    int index = traceabilityPluList.IndexOf(Convert.ToInt32(item.ItemCode).ToString());
                    if (index > -1)
                    {
                        item.Pochodzenie = true;
                    }
                }
                #endregion WYM KONIEC
                length = 1;
                item.UpdateType = line.Substring(position, length);
                position = position + length;
                length = 15;
                item.EanCode = line.Substring(position, length);
                position = position + length;
                // Here the EAN keeps 13 characters: prefix '22' with PLU '1234' gives
                // '2212340000000', and prefix '20' gives '2030' plus the PLU and five zeros,
                // '2030123400000'.
                item.EanCode = item.EanCode.Substring(2, 13);
                if (typPodstawowy == "20")
                {
                    item.EanCode = (typPodstawowy + "30" + item.ItemCode + "000000000000").Substring(0, 13);
                }
                else
                {
                    item.EanCode = (typPodstawowy + item.ItemCode + "000000000000").Substring(0, 13);
                }


                length = 1;
                item.ItemType = line.Substring(position, length);
                position = position + length;
                length = 2;
                item.ItemCodeType = line.Substring(position, length);
                position = position + length;
                length = 5;
                item.ItemGroup = line.Substring(position, length);
                position = position + length;
                item.ItemGroup = item.ItemGroup.Substring(0, 2);
                length = 20;
                item.ItemName = line.Substring(position, length);
                position = position + length;
                length = 1;
                item.StdUnitMeasure = line.Substring(position, length);
                position = position + length;
                length = 8;
                item.UnitPrice = line.Substring(position, length);
                position = position + length;
                length = 1;
                item.UnitMeasure = line.Substring(position, length);
                position = position + length;
                length = 8;
                item.SellingPrice = line.Substring(position, length);
                position = position + length;
                length = 1;
                item.NotForSale = line.Substring(position, length);
                position = position + length;
                length = 3;
                item.NumberDays = line.Substring(position, length);
                position = position + length;
                length = 2;
                item.TypeLabel = line.Substring(position, length);
                position = position + length;

                #region Pobranie skladu POCZATEK

                // The fixed fields end at column 77; the rest of the line, of any length, is cut
                // into 50-character pieces, so a 120-character rest gives pieces of 50, 50 and 20,
                // and a line ending exactly at column 77 gives no ingredient lines.
                string rest = "";
                rest = line.Remove(0, position);

                string chunk = "";
                while (rest.Length > 0)
                {
                    chunk = rest;
                    if (chunk.Length > 50)
                    {
                        chunk = chunk.Remove(50, chunk.Length - 50);
                    }
                    item.Skladniki.Add(chunk);
                    rest = rest.Remove(0, chunk.Length);
                }

                #endregion Pobranie skladu KONIEC

                //Usuniecie znaków spacji nadmiarowych na końcu
                #region Usunięcie nadmiarowych spacji z danych POCZATEK

                item.ItemName = TrimEndSpaces(item.ItemName);
                // Only trailing spaces are removed from each piece, so leading and inner spacing
                // is kept.
                for (int i = 0; i < item.Skladniki.Count; i = i + 1)
                {
                    string ingredient = item.Skladniki[i];
                    string trimmed = TrimEndSpaces(ingredient);
                    item.Skladniki[i] = trimmed;
                }

                // With the flag starting false, this pass removes no entry; it only turns empty or
                // whitespace-only pieces into a single space, which the next loop then collapses.
                bool trailingEmpty = false;
                for (int q0 = item.Skladniki.Count; q0 > 0; q0--)
                {
                    string text = item.Skladniki[q0 - 1];
                    text = System.Text.RegularExpressions.Regex.Replace(text, @"\s+", "");

                    if (text == "" && trailingEmpty)
                    {
                        //puste
                        item.Skladniki.RemoveAt(q0 - 1);
                    }
                    else
                    {
                        trailingEmpty = false;
                        if (text == "")
                        {
                            text = " ";
                            item.Skladniki[q0 - 1] = text;
                        }
                    }

                }
                // Adjacent single-space pieces collapse to one, walking from the end, so [A, ' ',
                // ' ', ' ', B] becomes [A, ' ', B].
                for (int gF0 = item.Skladniki.Count; gF0 > 1; gF0--)
                {
                    string current = item.Skladniki[gF0 - 1];
                    string previous = item.Skladniki[gF0 - 2];
                    if (current == " " && previous == " ")
                    {
                        item.Skladniki.RemoveAt(gF0 - 1);
                    }
                }
                #endregion Usunięcie nadmiarowych spacji z danych KONIEC

                // Every kept line yields an item carrying its own ingredients; this variant does
                // no EAN matching against another file.
                dataFile.InScalesPluList.Add(item);

            }
            #region LOG POCZATEK
            if (skippedPlu.Count > 0)
            {
                string wiadomosc = "Import PLU pominięty: za duża wartość dla pola PLU: ";
                foreach (string skipped in skippedPlu)
                {
                    wiadomosc = wiadomosc + skipped + ";";
                }

                log.LogAplikacjaDodaj(
                        System.Diagnostics.EventLogEntryType.Warning,
                        DateTime.Now,
                        scalesFileName,
                        "",
                        "",
                        wiadomosc
                        );

            }
            #endregion LOG KONIEC

            #endregion Wczytanie pliku z danymi PLU KONIEC
        }

        /// <summary>
        /// Usuwanie nadmiarowych spacji na końcu tekstu
        /// </summary>
        /// <param name="text">Tekst do przetworzenia</param>
        /// <returns>Tekst po przetworzeniu</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string TrimEndSpaces(string text)
        {
            // Removes only the space character from the end, one at a time, stopping at the first
            // other character; tabs and leading spaces stay. 'Ser  ' gives 'Ser', and a string
            // made only of spaces gives an empty string.
            string result = text;
            for (int i = result.Length; i > 0; i--)
            {
                if (result[i - 1] == ' ')
                {
                    result = result.Remove(i - 1, 1);
                }
                else
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Importuj konfigurację urządzeń z pliku Machines.ini
        /// </summary>
        /// <returns>Lista obiektów IYapLanvovo_Device</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<IYapLanvovo_Device> ImportDevicesFromIni()
        {
            // Builds devices from Machines.ini in configDirectory; a missing file is logged as an
            // error in the event journal and yields an empty list, which makes LoadDevices fall
            // back to a sample device.
            List<IYapLanvovo_Device> urzadzenia = new List<IYapLanvovo_Device>();

            string plik = "";
            plik = plik + configDirectory;
            plik += System.IO.Path.DirectorySeparatorChar + "Machines.ini";

            if (!File.Exists(plik))
            {
                eventJournal.DodajBlad("Brak pliku Machines.ini w scieżce: " + plik);
            }
            else
            {
                IYapIniController ini = toolsController.IniKontroler(plik);
                IYapLanvovo_Device urzadzenie = null;
                // Sections are the numbers 1 to 255; a section whose Adres reads as empty is
                // skipped, so the numbering may have gaps.
                for (int i = 1; i < 256; i = i + 1)
                {
                    urzadzenie = new BraritoModels.DeviceConfig();
                    urzadzenie.Adres = ini.Odczytaj(i.ToString(), "Adres");
                    if (urzadzenie.Adres != "")
                    {
                        urzadzenie.Nazwa = ini.Odczytaj(i.ToString(), "Nazwa");
                        urzadzenie.Id = ini.Odczytaj(i.ToString(), "Numer");
                        // Only the exact value '1' marks a device as online; anything else leaves
                        // the device object's default.
                        if (ini.Odczytaj(i.ToString(), "OnLine") == "1")
                        {
                            urzadzenie.OnLine = true;
                        }
                        string grupa = ini.Odczytaj(i.ToString(), "Grupa");
                        // A trailing ';' is ensured before splitting and empty parts are skipped,
                        // so '3;7' becomes '3;7;' and yields groups '3' and '7', while an empty
                        // value yields no groups.
                        if (grupa.Length == 0 || grupa[grupa.Length - 1] != ';')
                        {
                            grupa = grupa + ";";
                        }
                        string[] grupyString = grupa.Split(new char[] { ';' });
                        for (int groupIndex = 0; groupIndex < grupyString.Length; groupIndex = groupIndex + 1)
                        {
                            if (grupyString[groupIndex] != "")
                            {
                                urzadzenie.GrupaLista.Add(grupyString[groupIndex]);
                            }
                        }
                        urzadzenia.Add(urzadzenie);
                    }
                }
            }

            return urzadzenia;
        }
        /// <summary>
        /// Ladowanie konfiguracji urządzeń z pliku Urzadzenia.xml
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadDevices()
        {
            // plik holds the file being worked on for the error message in the catch, so it is set
            // before each step that can fail.
            string plik = "";
            try
            {
                #region Wczytanie danych z pliku z urzadzeniami POCZATEK
                // The list is cleared first, so a failure part way through leaves only the devices
                // read before it.
                dataFile.DeviceList.Clear();

                plik = configDirectory + "Urzadzenia.xml";

                // First run: without Urzadzenia.xml the devices come from Machines.ini, or a
                // single sample device when that gives none, and SaveDevices writes them so the
                // XML file exists for the load below.
                if (!File.Exists(plik))
                {
                    eventJournal.DodajUwage("Brak konfiguracji urządzeń.");
                    dataFile.DeviceList = ImportDevicesFromIni();
                    if (dataFile.DeviceList.Count == 0)
                    {
                        // The sample has Id '-1', which makes SaveDevices add the comment lists of
                        // allowed models and interfaces; it is offline and has an Unknown
                        // interface.
                        IYapLanvovo_Device sample = new BraritoModels.DeviceConfig();
                        sample.Adres = "192.168.0.127";
                        sample.EtykietyPlik = "";
                        sample.Firmware = "100";
                        sample.Id = "-1";
                        sample.Interface = YapDeviceInterfaceType.Unknown;
                        sample.KlawiaturaPlik = "";
                        sample.Etykieta2Aktywna = false;
                        sample.Model = "SM500";
                        sample.Nazwa = "PrzykładowaKonfiguracjaWagi";
                        sample.OnLine = false;
                        sample.Etykieta1SkladnikiLinieMax = 0;
                        sample.DeleteBlankLine = false;
                        sample.FTPCommandPort = "21";
                        sample.FTPDataPortMAX = "10021";
                        sample.FTPDataPortMIN = "10051";
                        sample.TCPPort = "2127";
                        sample.FtpActiveModeGetExternalIPAddressUrl = "";
                        sample.FtpActiveModeIPAddress = "";
                        sample.FtpActiveModeIPAddressAutoMode = false;
                        dataFile.DeviceList.Add(sample);
                    }
                    else
                    {
                        // Devices from the INI file carry only address, name, number, online flag
                        // and groups, so every other setting is filled with the sample's defaults,
                        // with TCP as interface.
                        foreach (IYapLanvovo_Device imported in dataFile.DeviceList)
                        {
                            imported.EtykietyPlik = "";
                            imported.Firmware = "100";
                            imported.Interface = YapDeviceInterfaceType.TCP;
                            imported.KlawiaturaPlik = "";
                            imported.Model = "SM500";
                            imported.Etykieta2Aktywna = false;
                            imported.Etykieta1SkladnikiLinieMax = 0;
                            imported.DeleteBlankLine = false;
                            imported.FTPCommandPort = "21";
                            imported.FTPDataPortMAX = "10021";
                            imported.FTPDataPortMIN = "10051";
                            imported.TCPPort = "2127";
                            imported.FtpActiveModeGetExternalIPAddressUrl = "";
                            imported.FtpActiveModeIPAddress = "";
                            imported.FtpActiveModeIPAddressAutoMode = false;
                        }
                    }

                    SaveDevices();
                }

                // An Urzadzenia_OR.xml file, when present, replaces the main file for reading
                // only; the main file is still created above if missing.
                if (File.Exists(configDirectory + System.IO.Path.DirectorySeparatorChar + "Urzadzenia_OR.xml"))
                {
                    plik = configDirectory + System.IO.Path.DirectorySeparatorChar + "Urzadzenia_OR.xml";
                    log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Użyto zastępczy plik konfiguracji urządzeń."
                            );
                }

                xmlDocument = new XmlDocument();
                // The root element must be Devices; if it is absent SelectSingleNode returns null
                // and the next call throws, which the catch reports with the file name.
                xmlDocument.Load(plik);

                XmlNode devices = xmlDocument.SelectSingleNode("Devices");

                XmlNodeList listaNode = devices.SelectNodes("Device");

                // Each Device must contain ID, Address, LabelsFile, Firmware, Interface,
                // KeyboardsFile, Model, Name, OnLine, Label2ConfigEnable,
                // Label1IngredientsLineMax, Groups and DeleteBlankLine; an absent element stops
                // the whole load, while an empty Address, Interface, Model, Name or OnLine only
                // skips that device with a warning.
                foreach (XmlNode o in listaNode)
                {
                    IYapLanvovo_Device device = new BraritoModels.DeviceConfig();

                    // An empty ID is the one case that aborts the whole load instead of skipping a
                    // single device.
                    if (
                        o.SelectSingleNode("ID").InnerText == null
                        ||
                        o.SelectSingleNode("ID").InnerText == ""
                        )
                    {
                        throw new Exception("Brak ID dla konfiguracji urządzenia: " + o.InnerText);
                    }
                    // ID is stored first so every skip warning below can name the device.
                    device.Id = o.SelectSingleNode("ID").InnerText;

                    if (
                        o.SelectSingleNode("Address").InnerText == null
                        ||
                        o.SelectSingleNode("Address").InnerText == ""
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: Address dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    device.Adres = o.SelectSingleNode("Address").InnerText;

                    if (
                        o.SelectSingleNode("LabelsFile").InnerText == null
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: LabelsFile dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    device.EtykietyPlik = o.SelectSingleNode("LabelsFile").InnerText;

                    if (o.SelectSingleNode("Firmware").InnerText == null
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: Firmware dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    device.Firmware = o.SelectSingleNode("Firmware").InnerText;

                    if (
                        o.SelectSingleNode("Interface").InnerText == null
                        ||
                        o.SelectSingleNode("Interface").InnerText == ""
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: Interface dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    // Parsed case-insensitively, so 'tcp' and 'TCP' both work; an unknown name
                    // throws and aborts the load.
                    device.Interface = (YapDeviceInterfaceType)Enum.Parse(typeof(YapDeviceInterfaceType), o.SelectSingleNode("Interface").InnerText, true);

                    if (
                        o.SelectSingleNode("KeyboardsFile").InnerText == null
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: KeyboardsFile dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    device.KlawiaturaPlik = o.SelectSingleNode("KeyboardsFile").InnerText;

                    if (
                        o.SelectSingleNode("Model").InnerText == null
                        ||
                        o.SelectSingleNode("Model").InnerText == ""
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: Model dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    device.Model = o.SelectSingleNode("Model").InnerText;

                    if (
                        o.SelectSingleNode("Name").InnerText == null
                        ||
                        o.SelectSingleNode("Name").InnerText == ""
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: Name dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    device.Nazwa = o.SelectSingleNode("Name").InnerText;

                    if (
                        o.SelectSingleNode("OnLine").InnerText == null
                        ||
                        o.SelectSingleNode("OnLine").InnerText == ""
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: OnLine dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    // Convert.ToBoolean accepts 'True' or 'False' in any letter case, the form
                    // SaveDevices writes; other text aborts the load.
                    device.OnLine = Convert.ToBoolean(o.SelectSingleNode("OnLine").InnerText);
                    if (
                        o.SelectSingleNode("Label2ConfigEnable").InnerText == null
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: Label2ConfigEnable dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    // Same boolean parsing as OnLine; an empty value is not checked here and
                    // aborts the load through the catch.
                    device.Etykieta2Aktywna = Convert.ToBoolean(o.SelectSingleNode("Label2ConfigEnable").InnerText);
                    if (
                        o.SelectSingleNode("Label1IngredientsLineMax").InnerText == null
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: Label1IngredientsLineMax dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }
                    // Parsed as a 16-bit integer; a non-numeric value aborts the load.
                    device.Etykieta1SkladnikiLinieMax = Convert.ToInt16(o.SelectSingleNode("Label1IngredientsLineMax").InnerText);

                    #region Ladowanie grup POCZATEK
                    if (
                        o.SelectSingleNode("Groups").InnerText == null
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: Groups dla urządzenia ID: " + device.Id + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;
                    }

                    // Each Group child adds its text to GrupaLista; an empty Groups element leaves
                    // the device with no groups.
                    XmlNode groupsNode = o.SelectSingleNode("Groups");
                    XmlNodeList groupList = groupsNode.SelectNodes("Group");
                    foreach (XmlNode group in groupList)
                    {
                        device.GrupaLista.Add(group.InnerText);
                    }
                    #endregion Ladowanie grup KONIEC

                    #region Ustawnienie parametru usuwania niepoprawnych linii POCZATEK
                    // Here the element itself is tested, so an absent DeleteBlankLine skips the
                    // device; a present one must parse as a boolean.
                    if (
                        o.SelectSingleNode("DeleteBlankLine") == null
                        )
                    {
                        log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak definicji lub wartosci dla sekcji: DeleteBlankLine dla urządzenia ID: " + System.Environment.NewLine + "Urzadzenie zostało pominiete."
                            );
                        continue;

                    }
                    device.DeleteBlankLine = Boolean.Parse(o.SelectSingleNode("DeleteBlankLine").InnerText);
                    #endregion Ustawnienie parametru usuwania niepoprawnych linii KONIEC
                    #region Ladowanie konfiguracji definicji portow TCP i FTP POCZATEK
                    // The port and FTP settings are optional: each element present overrides the
                    // device object's value and is logged, and an absent one keeps whatever
                    // DeviceConfig was created with.
                    if (o.SelectSingleNode("TCPPort") != null)
                    {
                        device.TCPPort = o.SelectSingleNode("TCPPort").InnerText;
                        log.LogAplikacjaDodaj(
                                System.Diagnostics.EventLogEntryType.Warning,
                                DateTime.Now,
                                "",
                                "",
                                "",
                                "Dodano parametr: TCPPort dla urządzenia ID: " + device.Id
                                );
                    }
                    if (o.SelectSingleNode("FTPCommandPort") != null)
                    {
                        device.FTPCommandPort = o.SelectSingleNode("FTPCommandPort").InnerText;
                        log.LogAplikacjaDodaj(
                                System.Diagnostics.EventLogEntryType.Warning,
                                DateTime.Now,
                                "",
                                "",
                                "",
                                "Dodano parametr: FTPCommandPort dla urządzenia ID: " + device.Id
                                );
                    }
                    if (o.SelectSingleNode("FTPDataPortMAX") != null)
                    {
                        device.FTPDataPortMAX = o.SelectSingleNode("FTPDataPortMAX").InnerText;
                        log.LogAplikacjaDodaj(
                                System.Diagnostics.EventLogEntryType.Warning,
                                DateTime.Now,
                                "",
                                "",
                                "",
                                "Dodano parametr: FTPDataPortMAX dla urządzenia ID: " + device.Id
                                );
                    }
                    if (o.SelectSingleNode("FTPDataPortMIN") != null)
                    {
                        device.FTPDataPortMIN = o.SelectSingleNode("FTPDataPortMIN").InnerText;
                        log.LogAplikacjaDodaj(
                                System.Diagnostics.EventLogEntryType.Warning,
                                DateTime.Now,
                                "",
                                "",
                                "",
                                "Dodano parametr: FTPDataPortMIN dla urządzenia ID: " + device.Id
                                );
                    }
                    if (o.SelectSingleNode("FtpActiveModeIPAddressAutoMode") != null)
                    {
                        device.FtpActiveModeIPAddressAutoMode = Boolean.Parse(o.SelectSingleNode("FtpActiveModeIPAddressAutoMode").InnerText);
                        log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    "",
                                    "",
                                    "",
                                    "Dodano parametr: FtpActiveModeIPAddressAutoMode dla urządzenia ID: " + device.Id
                                    );
                    }
                    if (o.SelectSingleNode("FtpActiveModeIPAddress") != null)
                    {
                        device.FtpActiveModeIPAddress = o.SelectSingleNode("FtpActiveModeIPAddress").InnerText;
                        log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    "",
                                    "",
                                    "",
                                    "Dodano parametr: FtpActiveModeIPAddress dla urządzenia ID: " + device.Id
                                    );
                        // An empty FtpActiveModeIPAddress element is replaced by the fixed
                        // loopback address.
                        if (device.FtpActiveModeIPAddress == "")
                        {
                            device.FtpActiveModeIPAddress = "127.0.0.1";
                        }
                    }
                    if (o.SelectSingleNode("FtpActiveModeGetExternalIPAddressUrl") != null)
                    {
                        device.FtpActiveModeGetExternalIPAddressUrl = o.SelectSingleNode("FtpActiveModeGetExternalIPAddressUrl").InnerText;
                        log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    "",
                                    "",
                                    "",
                                    "Dodano parametr: FtpActiveModeGetExternalIPAddressUrl dla urządzenia ID: " + device.Id
                                    );
                    }
                    #endregion Ladowanie konfiguracji definicji portow TCP i FTP KONIEC

                    #region Playlista dla wagi POCZATEK
                    // PlayList is optional; its DeviceID is later used for the device's PLU
                    // playlist directory and as the key in PlayListForPlu, which Importuj fills
                    // only for devices with a non-empty DeviceID.
                    if (o.SelectSingleNode("PlayList") != null)
                    {
                        if (o.SelectSingleNode("PlayList").SelectSingleNode("DeviceID") != null)
                        {
                            device.DeviceID = o.SelectSingleNode("PlayList").SelectSingleNode("DeviceID").InnerText;
                        }
                        if (o.SelectSingleNode("PlayList").SelectSingleNode("DeviceTypeID") != null)
                        {
                            device.DeviceTypeID = o.SelectSingleNode("PlayList").SelectSingleNode("DeviceTypeID").InnerText;
                        }
                        if (o.SelectSingleNode("PlayList").SelectSingleNode("DepartmentID") != null)
                        {
                            device.DepartmentID = o.SelectSingleNode("PlayList").SelectSingleNode("DepartmentID").InnerText;
                        }
                    }
                    else
                    {
                        log.LogAplikacjaDodaj(
                                System.Diagnostics.EventLogEntryType.Warning,
                                DateTime.Now,
                                "",
                                "",
                                "",
                                "Brak sekcji PlayList dla urządzenia: " + device.DeviceID + " : " + device.Adres
                                );
                    }
                    #endregion Playlista dla wagi KONIEC
                    #region Typ etykiety POCZATEK
                    // LabelsType is optional and parsed case-sensitively; an empty element keeps
                    // the default.
                    if (o.SelectSingleNode("LabelsType") != null && o.SelectSingleNode("LabelsType").InnerText != "")
                    {
                        device.LabelsType = (YapDeviceLabelTypes)Enum.Parse(typeof(YapDeviceLabelTypes), o.SelectSingleNode("LabelsType").InnerText);
                    }
                    #endregion Typ etykiety KONIEC
                    // Only devices that passed every check are added, in file order.
                    dataFile.DeviceList.Add(device);
                }
                #endregion Wczytanie danych z pliku z urzadzeniami KONIEC
            }
            catch (Exception e)
            {
                // Every failure, including those from the INI import and SaveDevices, is rethrown
                // with the file name current at that moment and the original exception as inner
                // exception.
                throw new Exception("Błąd odczytu konfiguracji urządzeń (Plik: " + plik + "): " + e.Message, e);
            }


        }

        /// <summary>
        /// Lista typów urządzeń obsługiwanych przez bibliotekę urządzeń
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetSupportedModels()
        {
            // Returns the list from GetSupportedDeviceTypes for the one manufacturer, taken inside
            // the loop for each YapDeviceTypes name other than Unknown; when that enum has no
            // other name, the list stays empty.
            List<string> models = new List<string>();
            foreach (string name in Enum.GetNames(typeof(Synenia.Driver.YapDevice.Enums.YapDeviceTypes)))
            {
                if (name != "Unknown")
                {
                    models = Synenia.Driver.YapMainDevicesController.YapMainDevicesController.GetSupportedDeviceTypes(Synenia.Driver.YapDevice.Enums.YapDeviceManufacturers.Digi);
                }
            }

            return models;
        }

        /// <summary>
        /// Lista interface'ów do obsługi urządzeń
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetInterfaceNames()
        {
            // Every YapDeviceInterfaceType name except Unknown, in the order Enum.GetNames returns
            // them, for the comment list that SaveDevices writes.
            List<string> interfaces = new List<string>();
            foreach (string name in Enum.GetNames(typeof(YapDeviceInterfaceType)))
            {
                if (name != "Unknown")
                {
                    interfaces.Add(name);
                }
            }
            return interfaces;
        }
        /// <summary>
        /// Pisanie danych konfiguracji urządzeń
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveDevices()
        {
            #region Kasowanie pliku dla urządzeń jeżeli istnieje POCZATEK
            // The file is deleted and written anew from dataFile.DeviceList, so comments or other
            // content added by hand are replaced.
            if (File.Exists(devicesFile))
            {
                File.Delete(devicesFile);
            }
            #endregion Kasowanie pliku dla urządzeń jeżeli istnieje KONIEC
            #region Zapisanie do pliku konfiguracji wag POCZTEK
            xmlDocument = new XmlDocument();
            XmlNode node = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDocument.AppendChild(node);
            XmlNode devicesRoot = xmlDocument.CreateElement("Devices");
            xmlDocument.AppendChild(devicesRoot);
            foreach (IYapLanvovo_Device urzadzenie in dataFile.DeviceList)
            {
                XmlNode deviceNode = xmlDocument.CreateElement("Device");

                XmlNode addressNode = xmlDocument.CreateElement("Address");
                addressNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.Adres));
                deviceNode.AppendChild(addressNode);

                // Komentarz dla wag na poczatku konfiguracji aby operator wiedzial co moze tam zrobic
                if (urzadzenie.Id == "-1" || urzadzenie.Id == "1")
                {
                    // For Id '-1' or '1' the device element gets XML comments listing the allowed
                    // Model values before Model, and the interface names before Interface, so
                    // anyone editing the file sees the choices in place.
                    XmlNode DevicesComment = xmlDocument.CreateComment("UWAGA!!!");
                    deviceNode.AppendChild(DevicesComment);
                    DevicesComment = xmlDocument.CreateComment("Możliwe wartości dla parametru: Model");
                    deviceNode.AppendChild(DevicesComment);
                    foreach (string model in GetSupportedModels())
                    {
                        DevicesComment = xmlDocument.CreateComment(model);
                        deviceNode.AppendChild(DevicesComment);
                    }
                }

                XmlNode modelNode = xmlDocument.CreateElement("Model");
                modelNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.Model));
                deviceNode.AppendChild(modelNode);

                // Komentarz dla wag na poczatku konfiguracji aby operator wiedzial co moze tam zrobic
                if (urzadzenie.Id == "-1" || urzadzenie.Id == "1")
                {
                    XmlNode DevicesComment = xmlDocument.CreateComment("UWAGA!!!");
                    deviceNode.AppendChild(DevicesComment);
                    DevicesComment = xmlDocument.CreateComment("Możliwe wartości dla parametru: Interface");
                    deviceNode.AppendChild(DevicesComment);
                    foreach (string interfaceName in GetInterfaceNames())
                    {
                        DevicesComment = xmlDocument.CreateComment(interfaceName);
                        deviceNode.AppendChild(DevicesComment);
                    }
                }


                // Written as the enum name, which LoadDevices parses back case-insensitively.
                XmlNode interfaceNode = xmlDocument.CreateElement("Interface");
                interfaceNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.Interface.ToString()));
                deviceNode.AppendChild(interfaceNode);

                XmlNode firmwareNode = xmlDocument.CreateElement("Firmware");
                firmwareNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.Firmware));
                deviceNode.AppendChild(firmwareNode);

                XmlNode nameNode = xmlDocument.CreateElement("Name");
                nameNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.Nazwa));
                deviceNode.AppendChild(nameNode);

                XmlNode labelsFileNode = xmlDocument.CreateElement("LabelsFile");
                labelsFileNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.EtykietyPlik));
                deviceNode.AppendChild(labelsFileNode);

                XmlNode idNode = xmlDocument.CreateElement("ID");
                idNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.Id));
                deviceNode.AppendChild(idNode);

                XmlNode keyboardsFileNode = xmlDocument.CreateElement("KeyboardsFile");
                keyboardsFileNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.KlawiaturaPlik));
                deviceNode.AppendChild(keyboardsFileNode);

                // Booleans are written with ToString as 'True' or 'False', which Convert.ToBoolean
                // and Boolean.Parse in LoadDevices accept.
                XmlNode onLineNode = xmlDocument.CreateElement("OnLine");
                onLineNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.OnLine.ToString()));
                deviceNode.AppendChild(onLineNode);

                XmlNode label2ConfigEnableNode = xmlDocument.CreateElement("Label2ConfigEnable");
                label2ConfigEnableNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.Etykieta2Aktywna.ToString()));
                deviceNode.AppendChild(label2ConfigEnableNode);



                // Groups is written even when the device has none, because LoadDevices requires
                // the element.
                XmlNode groupsNode = xmlDocument.CreateElement("Groups");


                deviceNode.AppendChild(groupsNode);

                foreach (string grupa in urzadzenie.GrupaLista)
                {
                    XmlNode groupNode = xmlDocument.CreateElement("Group");
                    groupNode.AppendChild(xmlDocument.CreateTextNode(grupa));
                    groupsNode.AppendChild(groupNode);
                }

                XmlNode Label1IngredientsLineMaxNode = xmlDocument.CreateElement("Label1IngredientsLineMax");
                Label1IngredientsLineMaxNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.Etykieta1SkladnikiLinieMax.ToString()));
                deviceNode.AppendChild(Label1IngredientsLineMaxNode);

                XmlNode DeleteBlankLineNode = xmlDocument.CreateElement("DeleteBlankLine");
                DeleteBlankLineNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.DeleteBlankLine.ToString()));
                deviceNode.AppendChild(DeleteBlankLineNode);

                XmlNode TCPPortNode = xmlDocument.CreateElement("TCPPort");
                TCPPortNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.TCPPort.ToString()));
                deviceNode.AppendChild(TCPPortNode);

                XmlNode FTPCommandPortNode = xmlDocument.CreateElement("FTPCommandPort");
                FTPCommandPortNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.FTPCommandPort.ToString()));
                deviceNode.AppendChild(FTPCommandPortNode);

                XmlNode FTPDataPortMINNode = xmlDocument.CreateElement("FTPDataPortMIN");
                FTPDataPortMINNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.FTPDataPortMIN.ToString()));
                deviceNode.AppendChild(FTPDataPortMINNode);

                XmlNode FTPDataPortMAXNode = xmlDocument.CreateElement("FTPDataPortMAX");
                FTPDataPortMAXNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.FTPDataPortMAX.ToString()));
                deviceNode.AppendChild(FTPDataPortMAXNode);

                // PlayList is always written with its three children, so a saved file never
                // triggers the missing-PlayList warning on reload.
                XmlNode PlaylistNode = xmlDocument.CreateElement("PlayList");
                deviceNode.AppendChild(PlaylistNode);

                XmlNode playlistItemNode = xmlDocument.CreateElement("DeviceID");
                playlistItemNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.DeviceID.ToString()));
                PlaylistNode.AppendChild(playlistItemNode);

                playlistItemNode = xmlDocument.CreateElement("DeviceTypeID");
                playlistItemNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.DeviceTypeID.ToString()));
                PlaylistNode.AppendChild(playlistItemNode);

                playlistItemNode = xmlDocument.CreateElement("DepartmentID");
                playlistItemNode.AppendChild(xmlDocument.CreateTextNode(urzadzenie.DepartmentID.ToString()));
                PlaylistNode.AppendChild(playlistItemNode);

                devicesRoot.AppendChild(deviceNode);
            }

            // Every element LoadDevices requires is written above, so a file saved here loads back
            // without skips as long as its values are non-empty where the loader demands it.
            xmlDocument.Save(devicesFile);

            #region Ustawienie praw dostepu do pliku POCZATEK
            // Full access rights are set after saving, and the journal note is added only after
            // both steps succeeded.
            YapPlikKontroler.PlikUstawDostepFull(devicesFile);
            #endregion Ustawienie praw dostepu do pliku KONIEC

            eventJournal.DodajUwage("Zapisano konfiguracje urządzeń.");
            #endregion Zapisanie do pliku konfiguracji wag KONIEC
        }

        /// <summary>
        /// Importuje konfigurację grup z pliku Config.ini
        /// </summary>
        /// <returns>Lista obiektów IYapLanvovo_Group</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<IYapLanvovo_Group> ImportGroupsFromIni()
        {
            // Reads Config.ini from configDirectory; a missing file is logged and gives an empty
            // list, which makes LoadGroups create its two fixed groups.
            List<IYapLanvovo_Group> grupy = new List<IYapLanvovo_Group>();

            string plik = "";
            plik = plik + configDirectory;
            plik += System.IO.Path.DirectorySeparatorChar + "Config.ini";
            if (!File.Exists(plik))
            {
                eventJournal.DodajBlad("Brak pliku config.ini w scieżce: " + plik);
            }
            else
            {
                IYapIniController ini = toolsController.IniKontroler(plik);
                IYapLanvovo_Group grupa = null;
                #region DOMYSLNA POCZATEK
                // The 'domyslna' section becomes the group with ID '-1'; the additional barcode
                // and the second label stay empty.
                grupa = new ScaleExport.Groups.GroupItem();
                grupa.ID = "-1";
                grupa.BarCodeMain = ini.Odczytaj("domyslna", "BarCode");
                grupa.BarCodeAdditional = "";
                grupa.Etykieta1 = ini.Odczytaj("domyslna", "Etykieta");
                grupa.Etykieta2 = "";
                grupa.NazwaFont = ini.Odczytaj("domyslna", "FontTowar");
                grupa.InformacjeDodatkoweFont = ini.Odczytaj("domyslna", "FontInfDodatkowe");
                grupa.SkladnikiFont = ini.Odczytaj("domyslna", "FontSkladniki");
                if (grupa.BarCodeMain != "" && grupa.Etykieta1 != "")
                {
                    grupy.Add(grupa);
                }
                #endregion DOMYSLNA KONIEC

                #region NUMEROWANE POCZATEK
                string index = string.Empty;
                // Numbered sections are tried from 1 to 9999 with names padded to eight digits, so
                // i = 12 reads section '00000012' and that group gets ID '00000012'.
                for (int i = 1; i <= 9999; i = i + 1)
                {
                    index = "";
                    index = index + i.ToString().PadLeft(8, '0');

                    grupa = new ScaleExport.Groups.GroupItem();
                    grupa.ID = index;
                    grupa.BarCodeMain = ini.Odczytaj(index, "BarCode");
                    grupa.BarCodeAdditional = "";
                    grupa.Etykieta1 = ini.Odczytaj(index, "Etykieta");
                    grupa.Etykieta2 = "";
                    grupa.NazwaFont = ini.Odczytaj(index, "FontTowar");
                    grupa.InformacjeDodatkoweFont = ini.Odczytaj(index, "FontInfDodatkowe");
                    grupa.SkladnikiFont = ini.Odczytaj(index, "FontSkladniki");
                    grupa.Opis = "Grupa " + grupa.ID;
                    // A group is kept only when both BarCode and Etykieta read as non-empty, the
                    // same rule applied to the default section.
                    if (grupa.BarCodeMain != "" && grupa.Etykieta1 != "")
                    {
                        grupy.Add(grupa);
                    }
                }
                #endregion NUMEROWANE KONIEC
            }

            return grupy;
        }
        /// <summary>
        /// Ladowanie konfiguracji grup z pliku Grupy.xml
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadGroups()
        {
            try
            {
                #region Wczytanie danych z pliku z grupami POCZATEK
                // As in LoadDevices, the list is cleared first, the XML file is created on the
                // first run, and an _OR file overrides it for reading.
                dataFile.GroupsList.Clear();

                if (!File.Exists(groupsFile))
                {
                    eventJournal.DodajUwage("Brak konfiguracji grup.");
                    dataFile.GroupsList = ImportGroupsFromIni();
                    // Without INI groups two fixed groups are created, ID '-1' and ID '1', with
                    // the same barcode, label and font values and different descriptions.
                    if (dataFile.GroupsList.Count == 0)
                    {
                        IYapLanvovo_Group defaultGroup = new ScaleExport.Groups.GroupItem();
                        defaultGroup.BarCodeMain = "05";
                        defaultGroup.BarCodeAdditional = "";
                        defaultGroup.Etykieta1 = "17";
                        defaultGroup.Etykieta2 = "18";
                        defaultGroup.ID = "-1";
                        defaultGroup.InformacjeDodatkoweFont = "2";
                        defaultGroup.NazwaFont = "2";
                        defaultGroup.SkladnikiFont = "2";
                        defaultGroup.Opis = "Grupa domyślna";
                        dataFile.GroupsList.Add(defaultGroup);


                        defaultGroup = new ScaleExport.Groups.GroupItem();
                        defaultGroup.BarCodeMain = "05";
                        defaultGroup.BarCodeAdditional = "";
                        defaultGroup.Etykieta1 = "17";
                        defaultGroup.Etykieta2 = "18";
                        defaultGroup.ID = "1";
                        defaultGroup.InformacjeDodatkoweFont = "2";
                        defaultGroup.NazwaFont = "2";
                        defaultGroup.SkladnikiFont = "2";
                        defaultGroup.Opis = "Grupa przykładowa";
                        dataFile.GroupsList.Add(defaultGroup);
                    }

                    SaveGroups();
                }

                // plik is only a file name here and is joined with configDirectory when the
                // document is loaded.
                string plik = "Grupy.xml";
                if (File.Exists(configDirectory + System.IO.Path.DirectorySeparatorChar + "Grupy_OR.xml"))
                {
                    plik = "Grupy_OR.xml";
                    log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Warning,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Użyto zastępczy plik konfiguracji grup."
                            );
                }



                xmlDocument = new XmlDocument();
                xmlDocument.Load(configDirectory + System.IO.Path.DirectorySeparatorChar + plik);

                // The root must be Groups; each Group needs ID, BarcodeID, Label1ID, Label2ID,
                // CommodityNameFont, AdditionalInformationFont and IngredientsFont, and a missing
                // one stops the whole load through the catch below.
                XmlNode groups = xmlDocument.SelectSingleNode("Groups");

                XmlNodeList listaNode = groups.SelectNodes("Group");

                foreach (XmlNode o in listaNode)
                {
                    IYapLanvovo_Group group = new ScaleExport.Groups.GroupItem();

                    if (
                        o.SelectSingleNode("ID").InnerText == null
                        )
                    {
                        throw new Exception("Brak ID dla konfiguracji urządzenia: " + o.InnerText);
                    }
                    group.ID = o.SelectSingleNode("ID").InnerText;

                    if (
                        o.SelectSingleNode("BarcodeID").InnerText == null
                        )
                    {
                        eventJournal.DodajBlad("Brak definicji lub wartosci dla sekcji: BarcodeID dla grupy ID: " + group.ID + System.Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    group.BarCodeMain = o.SelectSingleNode("BarcodeID").InnerText;

                    // BarcodeAdditionalID is optional; an absent or empty element keeps the value
                    // the GroupItem starts with.
                    if (o.SelectSingleNode("BarcodeAdditionalID") != null)
                    {
                        if (o.SelectSingleNode("BarcodeAdditionalID").InnerText == "")
                        {
                            // nie jest obowiazkowa
                        }
                        else
                        {
                            group.BarCodeAdditional = o.SelectSingleNode("BarcodeAdditionalID").InnerText;
                        }
                    }

                    if (
                        o.SelectSingleNode("Label1ID").InnerText == null
                        )
                    {
                        eventJournal.DodajBlad("Brak definicji lub wartosci dla sekcji: Label1ID dla grupy ID: " + group.ID + System.Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    group.Etykieta1 = o.SelectSingleNode("Label1ID").InnerText;

                    if (
                        o.SelectSingleNode("Label1ID").InnerText == null
                        )
                    {
                        eventJournal.DodajBlad("Brak definicji lub wartosci dla sekcji: Label1ID dla grupy ID: " + group.ID + System.Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    group.Etykieta1 = o.SelectSingleNode("Label1ID").InnerText;

                    if (
                        o.SelectSingleNode("Label2ID").InnerText == null
                        )
                    {
                        eventJournal.DodajBlad("Brak definicji lub wartosci dla sekcji: Label2ID dla grupy ID: " + group.ID + System.Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    group.Etykieta2 = o.SelectSingleNode("Label2ID").InnerText;

                    if (
                        o.SelectSingleNode("CommodityNameFont").InnerText == null
                        )
                    {
                        eventJournal.DodajBlad("Brak definicji lub wartosci dla sekcji: CommodityNameFont dla grupy ID: " + group.ID + System.Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    group.NazwaFont = o.SelectSingleNode("CommodityNameFont").InnerText;

                    if (
                        o.SelectSingleNode("AdditionalInformationFont").InnerText == null
                        )
                    {
                        eventJournal.DodajBlad("Brak definicji lub wartosci dla sekcji: AdditionalInformationFont dla urządzenia ID: " + group.ID + System.Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    group.InformacjeDodatkoweFont = o.SelectSingleNode("AdditionalInformationFont").InnerText;

                    if (
                        o.SelectSingleNode("Label1ID").InnerText == null
                        )
                    {
                        eventJournal.DodajBlad("Brak definicji lub wartosci dla sekcji: Label1ID dla grupy ID: " + group.ID + System.Environment.NewLine + "Grupa została pominieta.");
                        continue;
                    }
                    group.SkladnikiFont = o.SelectSingleNode("IngredientsFont").InnerText;

                    group.Opis = "Grupa " + group.ID;
                    // Description is optional; without it the text is 'Grupa ' followed by the ID,
                    // so ID 5 gives 'Grupa 5'.
                    if (o.SelectSingleNode("Description") != null)
                    {
                        group.Opis = o.SelectSingleNode("Description").InnerText;
                    }

                    // Each BarCodeOption/Item needs ID and Prefix; IDAdditional is optional and
                    // only a non-empty value is taken.
                    if (o.SelectSingleNode("BarCodeOption") != null)
                    {
                        XmlNodeList optionsList = o.SelectSingleNode("BarCodeOption").SelectNodes("Item");
                        foreach (XmlNode option in optionsList)
                        {
                            IYapLanvovo_BarCodeOptionItem optionItem = new YapLanvovo_BarCodeOptionItem();
                            optionItem.BarCodeMain = option.SelectSingleNode("ID").InnerText;
                            if (option.SelectSingleNode("IDAdditional") != null)
                            {
                                if (option.SelectSingleNode("IDAdditional").InnerText != "")
                                {
                                    optionItem.BarCodeAdditional = option.SelectSingleNode("IDAdditional").InnerText;
                                }
                            }
                            optionItem.Prefix = option.SelectSingleNode("Prefix").InnerText;
                            group.BarCodeOptionList.Add(optionItem);
                        }
                    }

                    // Groups with an empty barcode or first label are read but not added, the same
                    // rule as in the INI import.
                    if (group.BarCodeMain != "" && group.Etykieta1 != "")
                    {
                        dataFile.GroupsList.Add(group);
                    }
                }
                #endregion Wczytanie danych z pliku z grupami KONIEC
            }
            catch (Exception e)
            {
                // Any failure is rethrown with the original exception kept as inner exception, so
                // Importuj and DeviceOnLineCheck stop at LoadConfiguration.
                throw new Exception("Błąd odczytu konfiguracji grup: " + e.Message, e);
            }
        }

        /// <summary>
        /// Pisanie danych konfiguracji grup
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveGroups()
        {
            #region Kasowanie pliku dla grup jeżeli istnieje POCZATEK
            // Deleted and rewritten from dataFile.GroupsList, as SaveDevices does for devices.
            if (File.Exists(groupsFile))
            {
                File.Delete(groupsFile);
            }
            #endregion Kasowanie pliku dla grup jeżeli istnieje KONIEC

            #region Zapisanie do pliku konfiguracji grup POCZTEK
            xmlDocument = new XmlDocument();
            XmlNode node = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDocument.AppendChild(node);
            XmlNode groupsRoot = xmlDocument.CreateElement("Groups");
            xmlDocument.AppendChild(groupsRoot);
            foreach (IYapLanvovo_Group grupa in dataFile.GroupsList)
            {
                XmlNode itemNode = xmlDocument.CreateElement("Group");

                // Element names match the ones LoadGroups reads, so groups written here reload; on
                // reload the Description element supplies the description directly.
                XmlNode idNode = xmlDocument.CreateElement("ID");
                idNode.AppendChild(xmlDocument.CreateTextNode(grupa.ID));
                itemNode.AppendChild(idNode);

                XmlNode label1Node = xmlDocument.CreateElement("Label1ID");
                label1Node.AppendChild(xmlDocument.CreateTextNode(grupa.Etykieta1));
                itemNode.AppendChild(label1Node);

                XmlNode label2Node = xmlDocument.CreateElement("Label2ID");
                label2Node.AppendChild(xmlDocument.CreateTextNode(grupa.Etykieta2));
                itemNode.AppendChild(label2Node);

                XmlNode barcodeNode = xmlDocument.CreateElement("BarcodeID");
                barcodeNode.AppendChild(xmlDocument.CreateTextNode(grupa.BarCodeMain));
                itemNode.AppendChild(barcodeNode);

                XmlNode nameFontNode = xmlDocument.CreateElement("CommodityNameFont");
                nameFontNode.AppendChild(xmlDocument.CreateTextNode(grupa.NazwaFont));
                itemNode.AppendChild(nameFontNode);

                XmlNode ingredientsFontNode = xmlDocument.CreateElement("IngredientsFont");
                ingredientsFontNode.AppendChild(xmlDocument.CreateTextNode(grupa.SkladnikiFont));
                itemNode.AppendChild(ingredientsFontNode);

                XmlNode additionalInfoFontNode = xmlDocument.CreateElement("AdditionalInformationFont");
                additionalInfoFontNode.AppendChild(xmlDocument.CreateTextNode(grupa.InformacjeDodatkoweFont));
                itemNode.AppendChild(additionalInfoFontNode);


                XmlNode descriptionNode = xmlDocument.CreateElement("Description");
                descriptionNode.AppendChild(xmlDocument.CreateTextNode(grupa.Opis));
                itemNode.AppendChild(descriptionNode);

                groupsRoot.AppendChild(itemNode);
            }

            xmlDocument.Save(groupsFile);

            #region Ustawienie praw dostepu do pliku POCZATEK
            YapPlikKontroler.PlikUstawDostepFull(groupsFile);
            #endregion Ustawienie praw dostepu do pliku KONIEC

            eventJournal.DodajUwage("Zapisano konfiguracje grup.");
            #endregion Zapisanie do pliku konfiguracji grup KONIEC
        }

        /// <summary>
        /// Import konfiguracji z pliku
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportConfigParams()
        {
            // The input is parsed by the generic YapNet data controller and only its ConfigParams
            // are kept; the type is set after the import, so a failure leaves the type unchanged.
            YapNetControllers.YapDataObjectController controller = new YapNetControllers.YapDataObjectController();
            controller.DanePlik = inputFile;
            controller.Importuj();

            dataFile.ConfigParams = ((IYapNET_File)controller.DaneObiekt).ConfigParams;
            dataFile.Type = YapDataTypes.ConfigPrams;
        }
        /// <summary>
        /// Importuj definicję etykiet
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportLabels()
        {
            // Same delegation as ImportConfigParams, keeping only the label list.
            YapNetControllers.YapDataObjectController controller = new YapNetControllers.YapDataObjectController();
            controller.DanePlik = inputFile;
            controller.Importuj();

            dataFile.LabelList = ((IYapNET_File)controller.DaneObiekt).LabelList;
            dataFile.Type = YapDataTypes.Label;

            #region WYM POCZATEK
            // Defaults used when reading the settings fails: empty text and ID 0, with the failure
            // logged as a warning.
            string LabelText = "";
            int LabelTextID = 0;
            try
            {
                YapC4.Default.Reload();
                LabelText = YapC4.Default.WMINumber;
                LabelTextID = YapC4.Default.WMILabelTextID;
            }
            catch (Exception e)
            {
                string message = "";
                message += "Błąd odczytu danych dla pochodzenia WMI: " + e.Message;
                if (e.InnerException != null)
                {
                    message += "(" + e.InnerException.Message + ")";
                }

                log.LogAplikacjaDodaj(
                    System.Diagnostics.EventLogEntryType.Warning,
                    DateTime.Now,
                    "",
                    "",
                    "",
                    message
                    );
            }

            // Only the first label item, across all labels, whose FieldName equals 'Text' plus the
            // ID gets the text, so ID 3 matches 'Text3'; the text goes into the first entry of its
            // TextList.
            bool found = false;
            foreach (IYapNETLabel label in dataFile.LabelList)
            {
                foreach (IYapNETLabelItem labelItem in label.ItemsList)
                {
                    if (labelItem.FieldName == "Text" + LabelTextID.ToString())
                    {
                        labelItem.TextList[0].Text = LabelText;
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    break;
                }
            }

            #endregion WYM KONIEC
        }
        /// <summary>
        /// Import presetu klawiatury
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportPresetKeys()
        {
            // Same delegation as ImportConfigParams, keeping only the preset key list.
            YapNetControllers.YapDataObjectController controller = new YapNetControllers.YapDataObjectController();
            controller.DanePlik = inputFile;
            controller.Importuj();

            dataFile.PresetKeyList = ((IYapNET_File)controller.DaneObiekt).PresetKeyList;
            dataFile.Type = YapDataTypes.PresetKeys;
        }

        /// <summary>
        /// Znajduje nazwe pliku roboczego z danymi o playliscie
        /// </summary>
        /// <returns>Nazwa pliku roboczego</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetWorkFileName()
        {
            // Same directory and base name as the input, with the extension replaced by .tmp, so
            // 'in\PL_1.xml' gives 'in\PL_1.tmp'.
            string directory = Path.GetDirectoryName(inputFile); //sciezka
            string extension = Path.GetExtension(inputFile);
            string fileName = Path.GetFileNameWithoutExtension(inputFile);
            string workFile = string.Empty;
            workFile = workFile + directory + System.IO.Path.DirectorySeparatorChar;
            workFile += fileName;
            workFile += ".tmp";

            return workFile;
        }

        /// <summary>
        /// Import playlisty wygaszacza
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportPlayList()
        {
            // A leftover work file is deleted before the input is read.
            string workFile = GetWorkFileName();

            #region Kasowanie pliku roboczego jeżeli istnieje POCZATEK
            if (File.Exists(workFile))
            {
                File.Delete(workFile);
            }
            #endregion Kasowanie pliku roboczego jeżeli istnieje KONIEC

            string sourceFile = inputFile; // plik wejsciowy
            xmlDocument = new XmlDocument();
            // The input must have a File root with Type, Devices/DeviceID and Data children; a
            // missing node makes the access throw, and Importuj logs it.
            xmlDocument.Load(sourceFile);
            XmlNode fileNode = xmlDocument.SelectSingleNode("File");
            string typeText = fileNode.SelectSingleNode("Type").InnerText;

            #region Ustawienie typu importu POCZATEK
            try
            {
                // Type must name a YapDataTypes member; anything else is reported as an unknown
                // data type.
                dataFile.Type = (YapDataTypes)Enum.Parse(typeof(YapDataTypes), typeText);
            }
            catch
            {
                throw new Exception("Nieznany typ danych: " + typeText);
            }
            #endregion Ustawienie typu importu KONIEC

            dataFile.PlayList.DeviceID = fileNode.SelectSingleNode("Devices").SelectSingleNode("DeviceID").InnerText;

            string playListName = string.Empty;

            XmlNode dataNode = fileNode.SelectSingleNode("Data");

            XmlNodeList itemNodes = dataNode.SelectNodes("Item");
            foreach (XmlNode itemNode in itemNodes)
            {
                playListName = itemNode.SelectSingleNode("Name").InnerText;
                // Each Data/Item is dispatched on its Name to one of three lists; an unknown name
                // throws after the earlier items have already been stored.
                switch (playListName)
                {
                    case "FullScreenPlayList":  //ekran 7"
                        dataFile.PlayList.FullScreenPlayList = ReadScreenPlayList(itemNode.SelectSingleNode("Items"));
                        break;
                    case "ContextScreenPlayList": //ekran mniejszy
                        dataFile.PlayList.ContextScreenPlayList = ReadScreenPlayList(itemNode.SelectSingleNode("Items"));
                        break;
                    case "PluPlayList":
                        // The PLU playlist is copied for the first configured device only, so
                        // LoadConfiguration must have produced at least one device.
                        dataFile.PlayList.PluPlayListList = ReadPluPlayList(itemNode.SelectSingleNode("Items"));
                        //kopiowanie plikow playlisty do katalogu roboczego dla urzadzenia
                        CopyPluPlayList(dataFile.PlayList.PluPlayListList, dataFile.DeviceList[0]);
                        break;
                    default:
                        throw new Exception("Nieznanna playlista: " + playListName);
                }
            }
        }


        /// <summary>
        /// Kopiowanie danych z playlist
        /// </summary>
        /// <param name="playList">Lista playlist</param>
        /// <param name="device">Urządzenie</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyPluPlayList(List<IYapLanvovo_PlayListPLUItem> playList, IYapLanvovo_Device device)
        {
            string directory = "";

            #region Utworzenie katalogu dla plików tworzonych w obrębie playlist POCZATEK

            // Target directory is configDirectory, PlayListPluTmp, the device's DeviceID, then
            // PLU, each level created if missing; LoadPluPlayList rebuilds the same path to read
            // the manifest.
            directory = configDirectory + System.IO.Path.DirectorySeparatorChar + "PlayListPluTmp" + System.IO.Path.DirectorySeparatorChar;
            string playListFileName = "PluPlayList.tmp";


            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                directory = directory + "\\" + device.DeviceID.ToString();
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                directory = directory + "\\" + "PLU";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }


                // Old files in the PLU directory are deleted; a failure here is ignored and
                // copying continues.
                try
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(directory);

                    foreach (FileInfo file in directoryInfo.GetFiles())
                    {
                        file.Delete();
                    }

                }
                catch
                {

                }

                #region Przenoszenie playlist do katalogu roboczego POCZATEK
                XmlNode declarationNode = null;
                XmlNode rootNode = null, itemNode = null, valueNode = null;
                string targetFile = "";

                xmlDocument = new XmlDocument();

                #region Naglowek xml POCZATEK
                declarationNode = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDocument.AppendChild(declarationNode);

                rootNode = xmlDocument.CreateElement("File");
                xmlDocument.AppendChild(rootNode);
                #endregion Naglowek xml KONIEC

                itemNode = null;
                valueNode = null;

                // For each playlist item the video and HTML files are copied in under their own
                // file names, and the manifest records the new paths, or empty text when the item
                // has no such file, plus every barcode of the item.
                foreach (IYapLanvovo_PlayListPLUItem playListItem in playList)
                {
                    #region Kopiowanie plików z playlist POCZATEK
                    itemNode = xmlDocument.CreateElement("Item");
                    rootNode.AppendChild(itemNode);

                    targetFile = "";
                    if (playListItem.VideoFile != "")
                    {
                        targetFile = directory + "\\" + Path.GetFileName(playListItem.VideoFile);
                        // File.Copy without an overwrite flag throws when the target exists, so
                        // two items whose files share a name make the second copy fail; the catch
                        // then logs it and the manifest is not saved.
                        File.Copy(playListItem.VideoFile, targetFile);
                    }

                    valueNode = xmlDocument.CreateElement("VideoFile");
                    valueNode.AppendChild(xmlDocument.CreateTextNode(targetFile));
                    itemNode.AppendChild(valueNode);




                    targetFile = "";
                    if (playListItem.HtmlFile != "")
                    {
                        targetFile = directory + "\\" + Path.GetFileName(playListItem.HtmlFile);
                        File.Copy(playListItem.HtmlFile, targetFile);
                    }

                    valueNode = xmlDocument.CreateElement("HtmlFile");
                    valueNode.AppendChild(xmlDocument.CreateTextNode(targetFile));
                    itemNode.AppendChild(valueNode);

                    XmlNode ImageListNode = xmlDocument.CreateElement("BarcodeList");
                    itemNode.AppendChild(ImageListNode);
                    foreach (string items in playListItem.PluList)
                    {
                        valueNode = xmlDocument.CreateElement("Item");
                        valueNode.AppendChild(xmlDocument.CreateTextNode(items));
                        ImageListNode.AppendChild(valueNode);
                    }

                    #endregion Kopiowanie plików z playlist KONIEC
                }

                // The manifest is saved only after every copy succeeded.
                xmlDocument.Save(directory + "\\" + playListFileName);
                #endregion Przenoszenie playlist do katalogu roboczego KONIEC
            }
            catch (Exception e)
            {
                // Errors are logged, not rethrown, so ImportPlayList goes on with the next
                // playlist item.
                string message = "Błąd wykonania kopi play listy dla plu: " + e.Message;
                log.LogAplikacjaDodaj(
                    System.Diagnostics.EventLogEntryType.Error,
                    DateTime.Now,
                    inputFile,
                    "",
                    "",
                    message
                    );
            }
            #endregion Utworzenie katalogu dla plików tworzonych w obrębie playlist KONIEC
        }
        /// <summary>
        /// Odczytuje z pliku roboczego playlistę dla plu
        /// </summary>
        /// <param name="device">Urządzenie</param>
        /// <returns>Obiekt Hashtable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Hashtable LoadPluPlayList(IYapLanvovo_Device device)
        {
            // Returns a Hashtable from PLU number to playlist item for one device, read from the
            // manifest CopyPluPlayList wrote; with no manifest the table is empty.
            Hashtable result = new Hashtable();
            string directory = "";
            directory = configDirectory + "\\PlayListPluTmp";
            directory = directory + "\\" + device.DeviceID.ToString();
            directory += "\\PLU";
            string playListFileName = "PluPlayList.tmp";

            #region Wyczytanie playlist POCZATEK
            try
            {
                if (File.Exists(directory + "\\" + playListFileName))
                {
                    xmlDocument = new XmlDocument();
                    xmlDocument.Load(directory + "\\" + playListFileName);

                    XmlNode runTags = xmlDocument.SelectSingleNode("File");

                    #region tymczasowe zmienne danych playlisty POCZATEK
                    string videoFile = "";
                    string htmlFile = "";
                    string pluCode = "";
                    Int64 pluNumber = 0;

                    string barcode = "";
                    string barcodeType = "";
                    #endregion tymczasowe zmienne danych playlisty KONIEC

                    IYapLanvovo_PlayListPLUItem playListItem = null;

                    // Every barcode becomes its own playlist item holding the shared HTML and
                    // video paths and a single PLU.
                    foreach (XmlNode itemNode in runTags.SelectNodes("Item"))
                    {
                        #region Czytanie pliku xml POCZATEK
                        videoFile = itemNode.SelectSingleNode("VideoFile").InnerText;
                        htmlFile = itemNode.SelectSingleNode("HtmlFile").InnerText;
                        #endregion Czytanie pliku xml KONIEC

                        foreach (XmlNode barcodeNode in itemNode.SelectSingleNode("BarcodeList").SelectNodes("Item"))
                        {
                            playListItem = new YapLanvovo_PlayListPLUItem();
                            playListItem.HtmlFile = htmlFile;
                            playListItem.VideoFile = videoFile;

                            // Twelve zeros in front let the INSCALES column offsets apply to the
                            // barcode text: the prefix is its first two characters, and the PLU
                            // sits at 0-based offsets 3 to 6 by default, 2 to 5 for prefix '22'
                            // and 4 to 7 for prefix '20', so '2212345000000' gives '1234'.
                            barcode = "000000000000" + barcodeNode.InnerText;
                            barcodeType = barcode.Substring(12, 2);
                            pluCode = barcode.Substring(15, 4);
                            if (barcodeType == "22")
                            {
                                pluCode = barcode.Substring(14, 4);
                            }
                            if (barcodeType == "20")
                            {
                                pluCode = barcode.Substring(16, 4);
                            }

                            playListItem.PluList.Add(pluCode);
                            // The key is the PLU as a number in text form, so '0042' is stored as
                            // '42'; Hashtable.Add throws on a PLU already present, and the catch
                            // logs a warning and returns the entries added so far.
                            pluNumber = Convert.ToInt64(pluCode);
                            result.Add(pluNumber.ToString(), playListItem);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                log.LogAplikacjaDodaj(
                System.Diagnostics.EventLogEntryType.Warning,
                DateTime.Now,
                inputFile,
                device.Adres,
                "",
                "Błąd odczytu playlisty dla PLU: " + e.Message
                );
            }
            #endregion Wyczytanie playlist KONIEC

            return result;
        }

        /// <summary>
        /// Odczyt danych z pliku XML i generowanie listy pozycji dla playlisty wygaszacza
        /// </summary>
        /// <param name="itemsNode">Węzeł z pozycjami playlisty</param>
        /// <returns>Lista pozycji playlisty ekranu</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<IYapLanvovo_PlayListScreenItem> ReadScreenPlayList(XmlNode itemsNode)
        {
            XmlNode node = itemsNode;
            #region tymczasowe zmienne playlisty POCZATEK
            List<IYapLanvovo_PlayListScreenItem> items = new List<IYapLanvovo_PlayListScreenItem>();
            #endregion tymczasowe zmienne playlisty KONIEC

            try
            {
                IYapLanvovo_PlayListScreenItem screenItem = null;
                // Each Item must have EndDateTime, StartDateTime, FileNumber, HtmlFile, VideoFile
                // and Delay; dates parse with the current culture and numbers as int, and any
                // failure aborts the whole list with the cause as inner exception.
                foreach (XmlNode itemNode in node.SelectNodes("Item"))
                {
                    screenItem = new Schedule.ScreenItem();
                    screenItem.EndDateTime = DateTime.Parse(itemNode.SelectSingleNode("EndDateTime").InnerText);
                    screenItem.StartDateTime = DateTime.Parse(itemNode.SelectSingleNode("StartDateTime").InnerText);
                    screenItem.FileNumber = int.Parse(itemNode.SelectSingleNode("FileNumber").InnerText);

                    screenItem.HtmlFile = itemNode.SelectSingleNode("HtmlFile").InnerText;
                    screenItem.VideoFile = itemNode.SelectSingleNode("VideoFile").InnerText;
                    screenItem.Delay = int.Parse(itemNode.SelectSingleNode("Delay").InnerText);

                    items.Add(screenItem);
                }

            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy pozycji z dla playlisty (Screen): " + e.Message + System.Environment.NewLine, e);
            }

            return items;
        }
        /// <summary>
        /// Odczyt danych z pliku XML i generowanie listy pozycji dla playlisty plu
        /// </summary>
        /// <param name="itemsNode">Węzeł z pozycjami playlisty</param>
        /// <returns>Lista pozycji playlisty plu</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<IYapLanvovo_PlayListPLUItem> ReadPluPlayList(XmlNode itemsNode)
        {
            XmlNode node = itemsNode;
            List<IYapLanvovo_PlayListPLUItem> items = new List<IYapLanvovo_PlayListPLUItem>();

            try
            {
                IYapLanvovo_PlayListPLUItem pluItem;

                // Each Item needs HtmlFile, VideoFile and a BarcodeList; barcodes are kept as raw
                // text, and the PLU is cut out of them only later in LoadPluPlayList.
                foreach (XmlNode itemNode in node.SelectNodes("Item"))
                {
                    pluItem = new YapLanvovo_PlayListPLUItem();
                    pluItem.HtmlFile = itemNode.SelectSingleNode("HtmlFile").InnerText;
                    pluItem.VideoFile = itemNode.SelectSingleNode("VideoFile").InnerText;
                    foreach (XmlNode barcodeNode in itemNode.SelectSingleNode("BarcodeList").SelectNodes("Item"))
                    {
                        pluItem.PluList.Add(barcodeNode.InnerText);
                    }

                    items.Add(pluItem);
                }

            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy pozycji z dla playlisty (PLU): " + e.Message + System.Environment.NewLine, e);
            }

            return items;
        }
        #region PROPERTIES KONTROLKI

        /// <summary>
        /// Wlasciwosc zawierajaca obiekt implementujacy IYapDataObjectFile
        /// </summary>
        public IYapDataObjectFile DaneObiekt
        {
            get
            {
                IYapDataObjectFile result = null;

                #region Dane pliku POCZATEK
                if (dataFile == null)
                {
                    dataFile = new ScaleExport.DataFile.DataFile2();
                }
                else
                {
                    // The stored object is returned with the current fileType stamped on it; a
                    // fileType outside the three formats throws.
                    switch (fileType)
                    {
                        case YapDataFileTypes.Brarito_DigiScales_V1:
                        case YapDataFileTypes.Brarito_DigiScales_V2:
                        case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                            result = dataFile;
                            ((ScaleExport.DataFile.DataFile2)result).SetFileTypeInternal(fileType);
                            break;
                        default:
                            throw new Exception("Zły format danych.");
                    }
                }
                #endregion Dane pliku KONIEC

                return result;
            }
            set
            {
                // The format check runs first; the value is then cast directly, so anything other
                // than a DataFile2 throws InvalidCastException.
                switch (fileType)
                {
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        dataFile = (ScaleExport.DataFile.DataFile2)value;
                        break;
                    default:
                        throw new Exception("Zły format danych.");
                }

            }
        }
        /// <summary>
        /// Właściwość przechowująca nazwę pliku wejściowego
        /// </summary>
        public string DanePlik { get { return inputFile; } set { inputFile = value; } }
        #endregion PROPERTIES KONTROLKI

        #region METHOD PUBLICS
        /// <summary>
        /// Eksport
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Export()
        {
            // Only read commands produce output; Importuj sets Polecenie to Write, so after an
            // import nothing is exported unless the command is changed to Read before this call.
            if (dataFile.Polecenie == YapDataActionTypes.Read)
            {
                #region Wygenerowanie pliku z odpowiedzi POCZATEK
                IYapNET_File responseFile = new YapNetFiles.YapNetFile();
                responseFile.DaneInterface = dataFile.DaneInterface;
                responseFile.GUID = System.Guid.NewGuid().ToString();
                ((IYapDataObjectFile)responseFile).Type = dataFile.Type;

                IYapNETDevice netDevice;

                // Each configured device is mapped to a network device record with a fixed
                // manufacturer name and the interface as its enum name.
                foreach (IYapLanvovo_Device device in dataFile.DeviceList)
                {
                    netDevice = new Devices.NetworkDevice();
                    netDevice.Firmware = device.Firmware;
                    netDevice.IP = device.Adres;
                    netDevice.Interface = device.Interface.ToString();
                    netDevice.Manufacturer = "DIGI";
                    netDevice.Model = device.Model;
                    netDevice.Name = device.Nazwa;
                    responseFile.DeviceList.Add(netDevice);
                }
                responseFile.PresetKeyList = dataFile.PresetKeyList;
                responseFile.ReportData = dataFile.ReportData;

                YapNetControllers.YapDataObjectController controller = new YapNetControllers.YapDataObjectController();
                controller.DaneObiekt = (IYapDataObjectFile)responseFile;
                controller.DanePlik = inputFile;
                // The response goes out through the YapNet controller with inputFile as its file
                // name.
                controller.Export();
                #endregion Wygenerowanie pliku z odpowiedzi KONIEC
            }
        }
        /// <summary>
        /// Importuj plik
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Importuj()
        {
            // Reset so that a file name matching no rule leaves dataType Unknown and the switch
            // below does nothing.
            dataType = YapDataTypes.Unknown;
            dataFile.Polecenie = YapDataActionTypes.Write;

            // Configuration loads before any import because ImportPlayList and ImportClearData
            // rely on DeviceList; a configuration error escapes from Importuj, unlike import
            // errors.
            LoadConfiguration();

            string fileName = "";
            // Matching uses the upper-cased name without extension, so 'lab_01.xml' is tested as
            // 'LAB_01' and 'INSCALES.LAST' as 'INSCALES'.
            fileName = Path.GetFileNameWithoutExtension(inputFile).ToUpper();

            #region Sprawdzenie typu pliku POCZATEK

            // Prefixes are tested in this order and the first match wins; REQ names call
            // HandleRequest and leave dataType Unknown.
            if (fileName.IndexOf("REQ") == 0)
            {
                HandleRequest();
            }
            else if (fileName.IndexOf("KYB_") == 0)
            {
                dataType = YapDataTypes.PresetKeys;
            }
            else if (fileName.IndexOf("LAB_") == 0)
            {
                dataType = YapDataTypes.Label;
            }
            else if (fileName.IndexOf("CFG_") == 0)
            {
                dataType = YapDataTypes.ConfigPrams;
            }
            else if (fileName.IndexOf("CLR_") == 0)
            {
                dataType = YapDataTypes.Clear;
            }
            else if ((fileType == YapDataFileTypes.Brarito_DigiScales_V1 && (fileName.IndexOf("PLU_") == 0 || fileName.IndexOf("INSCALES") == 0)) || fileName.IndexOf("INSCALES2") == 0)
            {
                // For DigiScales V1, names starting with PLU_ or INSCALES select PLU; a name
                // starting with INSCALES2 selects PLU for any format, and is the only PLU name for
                // DigiScales V2.
                dataType = YapDataTypes.PLU;
            }
            else if (fileType == YapDataFileTypes.Brarito_InScalesInSklad_V1 && (fileName.IndexOf("INSCALES") == 0 || fileName.IndexOf("SCALEOK") == 0))
            {
                // For InScalesInSklad, names starting with INSCALES or SCALEOK select PLU, and PL_
                // names select a playlist import only for this format.
                dataType = YapDataTypes.PLU;
            }
            else if (fileType == YapDataFileTypes.Brarito_InScalesInSklad_V1 && fileName.IndexOf("PL_") == 0)
            {
                dataType = YapDataTypes.PlayList;
            }

            #endregion Sprawdzenie typu pliku KONIEC

            switch (dataType)
            {
                case YapDataTypes.PLU:

                    // The traceability list is loaded before parsing so the per-line lookups can
                    // use it; when the setting is off here, the list keeps its previous contents.
                    if (YapC4.Default.TraceabilityEnable) //POCHODZENIE MIESKO DROBIOWE
                    {
                        traceabilityPluList = LoadTraceabilityPluList();
                    }

                    Hashtable createPlaylist = null;
                    #region Import pliku z danymi POCZATEK
                    switch (fileType)
                    {
                        case YapDataFileTypes.Brarito_DigiScales_V1:
                            try
                            {
                                // Import errors are logged as warnings and not rethrown, so
                                // RaportGeneruj still runs; the PLU list holds whatever was parsed
                                // before the error.
                                ImportDigiScalesV1();
                            }
                            catch (Exception e)
                            {
                                log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    fileName,
                                    "",
                                    "",
                                    "Błąd importu: " + e.Message
                                    );
                            }
                            break;
                        case YapDataFileTypes.Brarito_DigiScales_V2:
                            try
                            {
                                ImportDigiScalesV2();
                            }
                            catch (Exception e)
                            {
                                log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    fileName,
                                    "",
                                    "",
                                    "Błąd importu: " + e.Message
                                    );
                            }
                            break;
                        #region PLU Inscales POCZATEK

                        case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                            string katalog = Path.GetDirectoryName(inputFile);
                            // Only a name that is exactly INSCALES or SCALEOK counts, and only
                            // when both INSCALES.LAST and SCALEOK exist in the input directory;
                            // otherwise the PLU list stays as it was and nothing is logged.
                            if (Path.GetFileNameWithoutExtension(fileName) == "INSCALES" || Path.GetFileNameWithoutExtension(fileName) == "SCALEOK")
                            {
                                if (File.Exists(katalog + System.IO.Path.DirectorySeparatorChar + "INSCALES.LAST") && File.Exists(katalog + System.IO.Path.DirectorySeparatorChar + "SCALEOK"))
                                {
                                    try
                                    {
                                        ImportInScalesLast();
                                    }
                                    catch (Exception e)
                                    {
                                        log.LogAplikacjaDodaj(
                                            System.Diagnostics.EventLogEntryType.Warning,
                                            DateTime.Now,
                                            fileName,
                                            "",
                                            "",
                                            "Błąd importu: " + e.Message
                                            );
                                    }

                                }
                            }
                            break;

                        #endregion PLU Inscales KONIEC

                    }

                    #endregion Import pliku z danymi KONIEC

                    #region Tworzenie playlist POCZATEK
                    createPlaylist = null;
                    // Built after the PLU parse for every device with a DeviceID and keyed by it;
                    // LoadPluPlayList returns an empty table for a device without a manifest.
                    dataFile.PlayListForPlu.Clear();
                    foreach (IYapLanvovo_Device device in dataFile.DeviceList)
                    {
                        if (device.DeviceID != "")
                        {
                            createPlaylist = LoadPluPlayList(device);
                            dataFile.PlayListForPlu.Add(device.DeviceID, createPlaylist);
                        }
                    }

                    #endregion Tworzenie playlist KONIEC

                    break;
                case YapDataTypes.PresetKeys:
                    try
                    {
                        ImportPresetKeys();
                    }
                    catch (Exception e)
                    {
                        log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    fileName,
                                    "",
                                    "",
                                    "Błąd importu: " + e.Message
                                    );
                    }
                    break;
                case YapDataTypes.Label:
                    try
                    {
                        ImportLabels();
                    }
                    catch (Exception e)
                    {
                        log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    fileName,
                                    "",
                                    "",
                                    "Błąd importu: " + e.Message
                                    );
                    }
                    break;
                case YapDataTypes.ConfigPrams:
                    try
                    {
                        ImportConfigParams();
                    }
                    catch (Exception e)
                    {
                        log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    fileName,
                                    "",
                                    "",
                                    "Błąd importu: " + e.Message
                                    );
                    }
                    break;
                case YapDataTypes.PlayList:
                    try
                    {
                        ImportPlayList();
                    }
                    catch (Exception e)
                    {
                        log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    fileName,
                                    "",
                                    "",
                                    "Błąd importu: " + e.Message
                                    );
                    }
                    break;
                case YapDataTypes.Clear:
                    #region Kasowanie danych POCZATEK
                    try
                    {
                        // ImportClearData also narrows DeviceList to the single matching device,
                        // which later limits the user log to that device.
                        ImportClearData();
                    }
                    catch (Exception e)
                    {
                        log.LogAplikacjaDodaj(
                                    System.Diagnostics.EventLogEntryType.Warning,
                                    DateTime.Now,
                                    fileName,
                                    "",
                                    "",
                                    "Błąd importu: " + e.Message
                                    );
                    }
                    #endregion Kasowanie danych KONIEC
                    break;
                // Keyboard images and text need no import step here.
                case YapDataTypes.KeyboardImages:
                    break;
                case YapDataTypes.Text:
                    break;
            }
        }
        #region Pochodzenie mieso drobiowe POCZATEK
        /// <summary>
        /// Odczyt list plu z pliku w celu oznaczenia etykiety dla pochodzenia towaru
        /// </summary>
        /// <returns>Lista numerów plu</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IList<string> LoadTraceabilityPluList()
        {
            // Reads the file named by TraceabilityFilePath, one PLU per line, and stores each as a
            // number in text form, so '0042' is stored as '42', the form the parsers look up.
            IList<string> ret = new List<string>();
            log.LogAplikacjaDodaj(
                        System.Diagnostics.EventLogEntryType.Information,
                        DateTime.Now,
                        "",
                        "",
                        "",
                        "Import listy plu z pochodzeniem towaru."
                        );
            YapC4.Default.Reload();
            string traceabilityFilePath = YapC4.Default.TraceabilityFilePath;
            string plu = "";
            try
            {

                if (File.Exists(traceabilityFilePath))
                {
                    using (TextReader tr = File.OpenText(traceabilityFilePath))
                    {
                        while ((plu = tr.ReadLine()) != null)
                        {
                            // Empty lines are skipped; a line that is not a number throws, and the
                            // catch logs an error and returns the entries read before it.
                            if (plu != "")
                            {
                                ret.Add(Convert.ToInt32(plu).ToString());
                            }
                        }

                    }
                    log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Information,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Zaimportowano: " + ret.Count.ToString() + " danych o pochodzeniu."
                            );
                }
                else
                {
                    // A missing file is logged as an error and yields an empty list, so no item
                    // gets the origin mark.
                    log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Error,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Brak pliku z listą PLU dla pochodzenia towaru: " + traceabilityFilePath + "."
                            );
                }
            }
            catch (Exception e)
            {
                log.LogAplikacjaDodaj(
                            System.Diagnostics.EventLogEntryType.Error,
                            DateTime.Now,
                            "",
                            "",
                            "",
                            "Błąd importu pliku z listą PLU dla pochodzenia towaru: " + e.Message + "."
                            );
            }
            return ret;
        }
        #endregion Pochodzenie mieso drobiowe KONIEC
        /// <summary>
        /// Ładowanie pliku konfiguracji kasowania danych na wadze
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportClearData()
        {
            YapNetControllers.YapDataObjectController controller = new YapNetControllers.YapDataObjectController();
            controller.DanePlik = inputFile;
            controller.Importuj();

            dataFile.ClearDataType = ((IYapNET_File)controller.DaneObiekt).ClearDataType;
            dataFile.Type = YapDataTypes.Clear;

            #region Filtrowanie konfiguracji urzadzen POCZATEK
            // Only the first device of the imported file is used: the first configured device that
            // is online and whose address equals its IP becomes the only entry of DeviceList, and
            // with no match DeviceList is left empty. A file with no devices makes this index
            // throw, which Importuj logs.
            IYapNETDevice requestedDevice = ((IYapNET_File)controller.DaneObiekt).DeviceList[0];
            IYapLanvovo_Device finalDeviceConfig = null;
            foreach (IYapLanvovo_Device device in dataFile.DeviceList)
            {
                if (device.OnLine && device.Adres == requestedDevice.IP)
                {
                    finalDeviceConfig = device;
                    break;
                }
            }
            dataFile.DeviceList.Clear();
            if (finalDeviceConfig != null)
            {
                dataFile.DeviceList.Add(finalDeviceConfig);
            }

            // Extra devices in the file only produce a warning naming the chosen device, or no
            // name when none matched.
            if (((IYapNET_File)controller.DaneObiekt).DeviceList.Count > 1)
            {
                log.LogAplikacjaDodaj(
                                System.Diagnostics.EventLogEntryType.Warning,
                                DateTime.Now,
                                "",
                                "",
                                "",
                                "W pliku znajduje się wiecej urządzeń. Kasowanie danych dostepne jest tylko dla pierwszego urządzenia (" + (finalDeviceConfig != null ? finalDeviceConfig.Nazwa + " - " + finalDeviceConfig.Adres : "") + ")."
                                );
            }
            #endregion Filtrowanie konfiguracji urzadzen KONIEC
        }
        /// <summary>
        /// Ładowanie pliku z requestem - funkcjonalność nie obsługiwana - pliki REQ nie obsługiwane
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleRequest()
        {
        }

        /// <summary>
        /// Generowanie raportu
        /// </summary>
        /// <param name="statusList"> Lista obiektów błędów operacji </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RaportGeneruj(List<IYapLogStatus> statusList)
        {
            // endTime must be set before LogowanieStanuOperacji, which writes it to the user log.
            endTime = DateTime.Now;
            #region Logowanie stanu operacji - informacja o błędach - OPERATOR MOŻE ŚLEDZIĆ
            log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Warning, DateTime.Now, "", "", "", "####.");
            log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Warning, DateTime.Now, "", "", "", "#### Logowanie stanu operacji.");
            log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Warning, DateTime.Now, "", "", "", "####.");
            // Any entry in statusList counts as an error for the whole run, and each entry is
            // logged with its file and device.
            if (statusList.Count != 0)
            {
                log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Warning, DateTime.Now, "", "", "", "Komunikacja zakończona z błędami.");

                foreach (IYapLogStatus status in statusList)
                {
                    log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Error, DateTime.Now, status.PlikNazwa, status.UrzadzenieID, status.UrzadzenieNazwa, "Komunikacja zakończona z błędami.");
                }
            }
            else
            {
                log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Information, DateTime.Now, "", "", "", "Komunikacja zakończona bez błędów.");
            }
            #endregion Logowanie stanu operacji - informacja o błędach - OPERATOR MOŻE ŚLEDZIĆ


            #region Logowanie stanu operacji - OK lub BLAD OPERATORA
            // The user log is written before the input file is moved, while inputFile still names
            // its original place.
            LogowanieStanuOperacji(statusList);
            #endregion Logowanie stanu operacji - OK lub BLAD OPERATORA

            #region OK lub E po wykonaniu operacji POCZATEK
            // An empty status list moves the input with the _ok suffix, a non-empty one with _err.
            if (statusList.Count == 0)
            {
                PrzeniesDaneWykonaneRequest(false);
            }
            else
            {
                PrzeniesDaneWykonaneRequest(true);
            }
            #endregion OK lub E po wykonaniu operacji KONIEC

            log.LogAplikacjaDodaj(System.Diagnostics.EventLogEntryType.Warning, DateTime.Now, "", "", "", "#### Operacja zakończona.");
        }
        /// <summary>
        /// Funkcja przenosi plik wejściowy zmieniajac nazwę
        /// </summary>
        /// <param name="isError">Operacja isErr - wykonana operacja czy błąd</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrzeniesDaneWykonaneRequest(bool isError)
        {
            string nazwa;
            string cel = "";
            try
            {
                switch (fileType)
                {
                    case YapDataFileTypes.Brarito_DigiScales_V1:
                    case YapDataFileTypes.Brarito_DigiScales_V2:
                    case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                        #region Przenoszenie pliku POCZATEK
                        switch (dataType)
                        {
                            case YapDataTypes.PLU:
                                #region PLU POCZATEK
                                // A PLU input is moved only when a SCALEOK file exists in its
                                // directory; the target name is always INSCALES with the status
                                // suffix, and SCALEOK is deleted afterwards. Without SCALEOK
                                // nothing is moved.
                                string katalog = Path.GetDirectoryName(inputFile);
                                if (File.Exists(katalog + System.IO.Path.DirectorySeparatorChar + "SCALEOK"))
                                {
                                    nazwa = "INSCALES";
                                    cel = args.KatalogTmp + System.IO.Path.DirectorySeparatorChar + nazwa;
                                    CopyFileStatus(isError, inputFile, cel);
                                    #region kasowanie pliku SCALEOK POCZATEK
                                    nazwa = "SCALEOK";
                                    string scaleOk = Path.GetDirectoryName(inputFile) + System.IO.Path.DirectorySeparatorChar + nazwa;
                                    DeleteScaleOk(scaleOk);
                                    #endregion kasowanie pliku SCALEOK KONIEC
                                }
                                break;
                            #endregion PLU KONIEC
                            case YapDataTypes.PresetKeys:
                                #region KEYBOARD
                                // Other kinds keep their own file name in KatalogTmp plus the
                                // suffix, so 'LAB_3.xml' becomes 'LAB_3.xml_ok'.
                                cel = args.KatalogTmp + System.IO.Path.DirectorySeparatorChar + Path.GetFileName(inputFile);
                                CopyFileStatus(isError, inputFile, cel);
                                break;
                            #endregion KEYBOARD KONIEC
                            case YapDataTypes.ConfigPrams:
                                #region CONFIGPRAMS
                                cel = args.KatalogTmp + System.IO.Path.DirectorySeparatorChar + Path.GetFileName(inputFile);
                                CopyFileStatus(isError, inputFile, cel);
                                break;
                            #endregion CONFIGPRAMS KONIEC
                            case YapDataTypes.Label:
                                #region LABEL
                                cel = args.KatalogTmp + System.IO.Path.DirectorySeparatorChar + Path.GetFileName(inputFile);
                                CopyFileStatus(isError, inputFile, cel);
                                break;
                            #endregion LABEL KONIEC
                            case YapDataTypes.Clear:
                                #region CLEAR
                                cel = args.KatalogTmp + System.IO.Path.DirectorySeparatorChar + Path.GetFileName(inputFile);
                                CopyFileStatus(isError, inputFile, cel);
                                break;
                            #endregion CLEAR
                            case YapDataTypes.PlayList:
                                #region PLAYLIST
                                cel = args.KatalogTmp + System.IO.Path.DirectorySeparatorChar + Path.GetFileName(inputFile);
                                // A playlist input is moved only on success, and then every HTML
                                // and video source file named in the three playlists is deleted;
                                // on error the input and its media files stay in place.
                                if (!isError)
                                {
                                    CopyFileStatus(isError, inputFile, cel);
                                    log.LogAplikacjaDodaj(
                                        System.Diagnostics.EventLogEntryType.Information,
                                        DateTime.Now,
                                        inputFile,
                                        "",
                                        "",
                                        "Kasowanie pliku: " + inputFile
                                        );

                                    // Each non-empty path is deleted and the deletion logged; a
                                    // failing delete ends the clean-up through the outer catch.
                                    foreach (IYapLanvovo_PlayListScreenItem screenItem in dataFile.PlayList.FullScreenPlayList)
                                    {
                                        if (screenItem.HtmlFile != "")
                                        {
                                            File.Delete(screenItem.HtmlFile);
                                            log.LogAplikacjaDodaj(
                                                    System.Diagnostics.EventLogEntryType.Information,
                                                    DateTime.Now,
                                                    inputFile,
                                                    "",
                                                    "",
                                                    "Kasowanie pliku: " + screenItem.HtmlFile
                                                    );
                                        }
                                        if (screenItem.VideoFile != "")
                                        {
                                            File.Delete(screenItem.VideoFile);
                                            log.LogAplikacjaDodaj(
                                                    System.Diagnostics.EventLogEntryType.Information,
                                                    DateTime.Now,
                                                    inputFile,
                                                    "",
                                                    "",
                                                    "Kasowanie pliku: " + screenItem.VideoFile
                                                    );
                                        }
                                    }
                                    foreach (IYapLanvovo_PlayListScreenItem screenItem in dataFile.PlayList.ContextScreenPlayList)
                                    {
                                        if (screenItem.HtmlFile != "")
                                        {
                                            File.Delete(screenItem.HtmlFile);
                                            log.LogAplikacjaDodaj(
                                                    System.Diagnostics.EventLogEntryType.Information,
                                                    DateTime.Now,
                                                    inputFile,
                                                    "",
                                                    "",
                                                    "Kasowanie pliku: " + screenItem.HtmlFile
                                                    );
                                        }
                                        if (screenItem.VideoFile != "")
                                        {
                                            File.Delete(screenItem.VideoFile);
                                            log.LogAplikacjaDodaj(
                                                    System.Diagnostics.EventLogEntryType.Information,
                                                    DateTime.Now,
                                                    inputFile,
                                                    "",
                                                    "",
                                                    "Kasowanie pliku: " + screenItem.VideoFile
                                                    );
                                        }
                                    }
                                    foreach (IYapLanvovo_PlayListPLUItem pluItem in dataFile.PlayList.PluPlayListList)
                                    {
                                        if (pluItem.HtmlFile != "")
                                        {
                                            File.Delete(pluItem.HtmlFile);
                                            log.LogAplikacjaDodaj(
                                                    System.Diagnostics.EventLogEntryType.Information,
                                                    DateTime.Now,
                                                    inputFile,
                                                    "",
                                                    "",
                                                    "Kasowanie pliku: " + pluItem.HtmlFile
                                                    );
                                        }
                                        if (pluItem.VideoFile != "")
                                        {
                                            File.Delete(pluItem.VideoFile);
                                            log.LogAplikacjaDodaj(
                                                    System.Diagnostics.EventLogEntryType.Information,
                                                    DateTime.Now,
                                                    inputFile,
                                                    "",
                                                    "",
                                                    "Kasowanie pliku: " + pluItem.VideoFile
                                                    );
                                        }
                                    }
                                }
                                break;
                            #endregion PLAYLIST KONIEC
                            // No move is done for these kinds, and an Unknown dataType matches no
                            // case, so such inputs stay where they are.
                            case YapDataTypes.KeyboardImages: break;
                            case YapDataTypes.Text: break;
                        }
                        #endregion Przenoszenie pliku KONIEC
                        break;
                    default:

                        throw new Exception("Błąd formatu danych dla przeniesienia pliku: " + fileType.ToString());
                }
            }
            catch (Exception e)
            {
                // Errors are rethrown with a prefix and the cause as inner exception, so
                // RaportGeneruj ends without its final log entry.
                throw new Exception("Błąd przeniesienia danych: " + e.Message, e);
            }
        }
        /// <summary>
        /// Kopiuje plik z kodem statusu
        /// </summary>
        /// <param name="isError">Operacja error - wykonana operacja czy błąd</param>
        /// <param name="sourceFile">Plik wejsciowy</param>
        /// <param name="targetFile">Plik docelowy</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyFileStatus(bool isError, string sourceFile, string targetFile)
        {
            // The suffix is appended after the full name, extension included.
            if (isError)
            {
                targetFile = targetFile + "_err";
            }
            else
            {
                targetFile = targetFile + "_ok";
            }

            // An existing target is made writable first, since a read-only file cannot be deleted,
            // then removed so the copy or move below does not collide with it.
            if (File.Exists(targetFile))
            {
                File.SetAttributes(targetFile, File.GetAttributes(targetFile)
                    & (~FileAttributes.ReadOnly));
                File.Delete(targetFile);
            }
            // In debug mode the input is always copied and stays in place; otherwise files named
            // INSCALES, whatever their extension, are copied and every other file is moved.
            if (args.DebugMode)
            {
                File.Copy(sourceFile, targetFile);
            }
            else
            {
                string sourceName = Path.GetFileNameWithoutExtension(sourceFile).ToUpper();
                if (sourceName == "INSCALES")
                {
                    File.Copy(sourceFile, targetFile);
                }
                else
                {
                    File.Move(sourceFile, targetFile);
                }

            }
        }

        /// <summary>
        /// Kasuje plik ScaleOk
        /// </summary>
        /// <param name="scaleOkFile">Ścieżka do pliku SCALEOK</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteScaleOk(string scaleOkFile)
        {
            // Removes the SCALEOK file; the PLU branch calls this only after the input was copied
            // or moved.
            File.Delete(scaleOkFile);
        }
        /// <summary>
        /// Metoda logowania stanu operacji - OK lub BLAD OPERATORA
        /// </summary>
        /// <param name="statusList"> Lista obiektów błędów operacji </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogowanieStanuOperacji(List<IYapLogStatus> statusList)
        {
            string logFile = string.Empty;
            #region Określenie loga POCZATEK

            // Without UserLogPlik the log goes to a Log directory beside the input, so input
            // 'in\LAB_3.xml' with errors gives 'in\Log\UserLog_LAB_3.ERR', and the file with the
            // opposite suffix is deleted so only the latest outcome remains.
            if (args.UserLogPlik == "")
            {
                logFile = logFile + Path.GetDirectoryName(inputFile) + System.IO.Path.DirectorySeparatorChar + "Log";

                if (!Directory.Exists(logFile))
                {
                    Directory.CreateDirectory(logFile);
                }

                logFile = logFile + System.IO.Path.DirectorySeparatorChar + "UserLog_" + Path.GetFileNameWithoutExtension(inputFile);
                if (statusList.Count == 0)
                {
                    if (File.Exists(logFile + ".ERR"))
                    {
                        File.Delete(logFile + ".ERR");
                    }
                    logFile = logFile + ".OK";
                }
                else
                {
                    if (File.Exists(logFile + ".OK"))
                    {
                        File.Delete(logFile + ".OK");
                    }
                    logFile = logFile + ".ERR";
                }
            }
            else
            {
                // A configured UserLogPlik is used as given, with no status suffix.
                logFile = args.UserLogPlik;
            }
            #endregion Określenie loga KONIEC
            #region Jezeli plik log istnieje zmiana jego nazwy POCZATEK
            // An existing log of the same name is moved into a UserLog directory beside it under a
            // unique prefix from NazwaUnikatowa, so each run writes a fresh file.
            if (File.Exists(logFile))
            {

                if (!Directory.Exists(Path.GetDirectoryName(logFile) + System.IO.Path.DirectorySeparatorChar + "UserLog" + System.IO.Path.DirectorySeparatorChar))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(logFile) + System.IO.Path.DirectorySeparatorChar + "UserLog" + System.IO.Path.DirectorySeparatorChar);
                }


                string archiveFile = "";
                archiveFile = archiveFile + Path.GetDirectoryName(logFile) + System.IO.Path.DirectorySeparatorChar + "UserLog" + System.IO.Path.DirectorySeparatorChar;
                archiveFile = archiveFile + YapPlikKontroler.NazwaUnikatowa() + "_";
                archiveFile = archiveFile + Path.GetFileName(logFile);
                File.Move(logFile, archiveFile);
            }
            #endregion Jezeli plik log istnieje zmiana jego nazwy KONIEC
            #region Wpis do loga POCZATEK
            string datePart = "";
            string timePart = "";
            // Date and time are built by hand as year-month-day and hours:minutes:seconds, each
            // part below 10 padded with a zero so 9 becomes '09'; the same stamp prefixes every
            // line of this run.
            datePart = datePart + DateTime.Now.Year.ToString() + "-";
            if (DateTime.Now.Month < 10)
            {
                datePart = datePart + "0";
            }
            datePart = datePart + DateTime.Now.Month.ToString() + "-";

            if (DateTime.Now.Day < 10)
            {
                datePart = datePart + "0";
            }
            datePart = datePart + DateTime.Now.Day.ToString();

            timePart = timePart + "";

            if (DateTime.Now.Hour < 10)
            {
                timePart = timePart + "0";
            }
            timePart = timePart + DateTime.Now.Hour.ToString() + ":";

            if (DateTime.Now.Minute < 10)
            {
                timePart = timePart + "0";
            }
            timePart = timePart + DateTime.Now.Minute.ToString() + ":";

            if (DateTime.Now.Second < 10)
            {
                timePart = timePart + "0";
            }
            timePart = timePart + DateTime.Now.Second.ToString();

            // A StreamWriter opened with only a path creates the file, or overwrites it, and
            // writes UTF-8.
            StreamWriter writer = new StreamWriter(logFile);
            string entry = "";
            entry = datePart + " " + timePart + " Start programu: " + startTime.ToShortDateString() + " " + startTime.ToLongTimeString();
            writer.WriteLine(entry);

            bool hasError = false;
            // Each configured device gets one line, reading 'błąd' when any status has a
            // UrzadzenieID equal to the device address and 'OK' otherwise.
            foreach (IYapLanvovo_Device device in dataFile.DeviceList)
            {
                hasError = false;
                entry = datePart + " " + timePart + " ";
                entry = entry + "Wysyłanie do urządzenia: " + device.Id + " : ";
                foreach (IYapLogStatus status in statusList)
                {
                    if (device.Adres == status.UrzadzenieID)
                    {
                        hasError = true;
                        break;
                    }
                }
                if (hasError)
                {
                    entry = entry + "błąd";
                }
                else
                {
                    entry = entry + "OK";
                }
                writer.WriteLine(entry);
            }

            entry = datePart + " " + timePart + " Koniec programu: " + endTime.ToShortDateString() + " " + endTime.ToLongTimeString();
            writer.WriteLine(entry);

            // The last line repeats the overall outcome: an empty status list means the update had
            // no errors.
            if (statusList.Count == 0)
            {
                entry = datePart + " " + timePart + " Aktualizacja urządzeń bez błędów";
                writer.WriteLine(entry);
            }
            else
            {
                entry = datePart + " " + timePart + " Aktualizacja urządzeń z błędami";
                writer.WriteLine(entry);
            }
            writer.Close();
            #endregion Wpis do loga KONIEC
        }
        /// <summary>
        /// Fabrykuje podstawowe obiekty danych
        /// </summary>
        /// <param name="objectType">identyfikator obiektu do wygenerowania</param>
        /// <returns>Utworzony obiekt</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GenerujObiekt(object objectType)
        {
            object obiekt = null;
            // An argument that is not a YapLanvovoObjectTypes value returns null; a value without
            // a case throws.
            if (objectType is YapLanvovoObjectTypes)
            {
                switch ((YapLanvovoObjectTypes)objectType)
                {
                    case YapLanvovoObjectTypes.Device:
                        obiekt = new BraritoModels.DeviceConfig();
                        break;
                    case YapLanvovoObjectTypes.File:
                        obiekt = new ScaleExport.DataFile.DataFile2();
                        break;
                    case YapLanvovoObjectTypes.Group:
                        obiekt = new ScaleExport.Groups.GroupItem();
                        break;
                    case YapLanvovoObjectTypes.PLU_DigiScales:
                        obiekt = new ScaleExport.Plu.PluItem();
                        break;
                    case YapLanvovoObjectTypes.PLU_InSklad:
                        obiekt = new ScaleExport.Warehouse.WarehouseItem();
                        break;
                    default:
                        throw new Exception("Nieznany typ obiektu: " + objectType.ToString());
                }
            }
            return obiekt;

        }

        /// <summary>
        /// Sprawdza czy wagi są dostepne na sieci
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeviceOnLineCheck()
        {
            // Configuration is loaded first so DeviceList is current; on a first run this can also
            // create the XML files.
            LoadConfiguration();

            YapToolsController tools = new YapToolsController();
            IYapNetKontroler netController = tools.NetKontroler();

            bool pingResult = false;
            int attempts = 10;
            int successes = 0;

            // Only devices marked OnLine are pinged, ten times each; at least 70 percent answers
            // counts as online, so 7 of 10 gives 70.0 and ONLINE while 6 gives OFFLINE. The result
            // is only logged and the device objects are not changed.
            foreach (IYapLanvovo_Device device in dataFile.DeviceList)
            {
                if (device.OnLine)
                {
                    successes = 0;
                    for (int i = 0; i < attempts; i++)
                    {
                        pingResult = netController.Ping(device.Adres);
                        if (pingResult)
                        {
                            successes++;
                        }
                    }
                    string message = "";
                    message += "Sprawdzenie status online: ";
                    double percent = (double)successes / (double)attempts * 100.0;
                    if (percent >= 70)
                    {
                        message += "ONLINE";
                    }
                    else
                    {
                        message += "OFFLINE";
                    }
                    log.LogAplikacjaDodaj(
                        System.Diagnostics.EventLogEntryType.Information,
                        DateTime.Now,
                        "",
                        device.Adres,
                        device.Nazwa,
                        message
                        );
                }
            }
        }

        #endregion METHOD PUBLICS
        /// <summary>
        /// Struktura danych składników dla towaru z pliku INSKLAD
        /// </summary>
        internal struct IngredientRecord
        {
            /// <summary>
            /// Kod plu towaru
            /// </summary>
            public string GroupCode;
            /// <summary>
            /// Typ rekordu
            /// </summary>
            public string TypeCode;
            /// <summary>
            /// Kod EAN towaru
            /// </summary>
            public string EanCode;
            /// <summary>
            /// Linie składników
            /// </summary>
            public List<string> IngredientLines;
        }

    }
}
