using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml;
using System.IO;

using System.Reflection;

using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.YapTools.Ini;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

using Files;
using PluData;
using Devices2;
using DataExchange;
using PlayListItems;
using PlayListData;
using PlayListScreens;
using YapNetControllers;

namespace SmEthControllers
{
    /// <summary>
    /// The constructor fills the fields once from arguments and INI files; Importuj and
    /// RaportGeneruj then read them, so both methods depend on the configuration captured at
    /// construction.
    /// </summary>
    class SmEthDataController : Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectKontroler
    {
        #region base
        /// <summary>
        /// Start-up arguments. ARGS is read by position: W= first, I= second, and an optional T=
        /// third.
        /// </summary>
        YapArgs 
            yapArgs;
        /// <summary>
        /// Result object handed to the caller through DaneObiekt. It carries the device list,
        /// parsed PLU records, playlists and the data type set by whichever import ran.
        /// </summary>
        SmEthFile 
            dataFile;
        /// <summary>
        /// inputFile, outputFile and semaphoreFile come from the base configuration and are
        /// replaced by non-empty values from the parameter file. A non-empty nameFont or
        /// ingredientsFont replaces the font character of every kept text line. picture1 to
        /// picture10 stay empty unless the parameter file exists, in which case each becomes -1 or
        /// its configured value.
        /// </summary>
        string 
            nameFont, 
            ingredientsFont, 
            inputFile, 
            outputFile, 
            semaphoreFile, 
            configIniPath, 
            configParamsIniPath, 
            devicesIniPath, 
            devicesParamsIniPath, 
            inputEncoding, 
            picture1, 
            picture2, 
            picture3, 
            picture4, 
            picture5, 
            picture6, 
            picture7, 
            picture8, 
            picture9, 
            picture10;

        int
            parameterI,
            parameterT,
            parameterW;

        /// <summary>
        /// Becomes true only when the parameter file holds exactly 1 for OdczytObrazkaDlaPLU; it is
        /// copied into the result object after Initialize.
        /// </summary>
        bool 
            readPictureForPlu;

        YapToolsController 
            tools;
        YapLogController 
            log;

        /// <summary>
        /// Working XML document that ImportMultimedia, SavePluPlayList and LoadPluPlayList each
        /// replace. ImportMultimedia holds its own node references, so SavePluPlayList replacing
        /// this field in the middle of its loop does not disturb the iteration.
        /// </summary>
        XmlDocument 
            xmlDocument;
        /// <summary>
        /// Directory of the executing assembly. It is the root of the PlayListPluTmp folder where
        /// PLU playlists are stored and later reloaded.
        /// </summary>
        string 
            applicationPath;

        /// <summary>
        /// Builds the complete configuration. When it returns, the device list is filled and
        /// filtered and the input, output and semaphore paths are known. A missing required INI
        /// file or a malformed argument or option throws from here, so no instance is created.
        /// </summary>
        public SmEthDataController(YapArgs o)
        {
            #region Init

            this.nameFont = string.Empty;
            this.ingredientsFont = string.Empty;
            this.inputFile = string.Empty;
            this.outputFile = string.Empty;
            this.semaphoreFile = string.Empty;

            // All four INI files are looked up beside the executing assembly, not in the working
            // directory. Only Sm_Eth.ini and Wagi.ini are required; the two parameter files are
            // optional.
            this.configIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Sm_Eth.ini";
            this.configParamsIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Sm_Eth_Parametry.ini";

            this.devicesIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Wagi.ini";
            this.devicesParamsIniPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Wagi_Parametry.ini";

            // Default code page for the fixed-width input. The parameter file's
            // WejscieStronaKodowa entry can replace it before Importuj reads the file.
            this.inputEncoding = "windows-1250";

            this.picture1 = string.Empty;
            this.picture2 = string.Empty;
            this.picture3 = string.Empty;
            this.picture4 = string.Empty;
            this.picture5 = string.Empty;
            this.picture6 = string.Empty;
            this.picture7 = string.Empty;
            this.picture8 = string.Empty;
            this.picture9 = string.Empty;
            this.picture10 = string.Empty;

            this.readPictureForPlu = false;

            this.tools = null;
            this.log = null;

            this.xmlDocument = null;

            this.applicationPath = string.Empty;

            #endregion

            // The arguments must be stored before Initialize runs, because Initialize parses them
            // first.
            this.yapArgs = o;

            this.tools = new YapToolsController();
            this.log = new YapLogController();

            // The result object starts as PLU data. FlexiBarcode import and multimedia import
            // later replace this type.
            this.dataFile = new SmEthFile();
            this.dataFile.Type = YapDataTypes.PLU;

            // Reads arguments, configuration and devices in that order and may throw.
            this.Initialize();

            this.applicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Copied only after Initialize, because ReadAdditionalConfiguration is the step that
            // sets readPictureForPlu.
            this.dataFile.OdczytObrazkaDlaPLU = readPictureForPlu;
        }

        #endregion base

        #region IYapDataObjectKontroler Members

        /// <summary>
        /// The getter creates a new empty result object if the field was set to null. The setter
        /// casts to SmEthFile, so any other implementation throws InvalidCastException, while null
        /// is accepted and later replaced by the getter.
        /// </summary>
        public Synenia.Driver.YapDataInterface.DataObjects.IYapDataObjectFile DaneObiekt
        {
            get
            {
                if (dataFile == null)
                {
                    dataFile = new SmEthFile();
                }
                return dataFile;
            }
            set
            {
                dataFile = (SmEthFile)(object)value;
            }
        }

        /// <summary>
        /// Returns the input path from configuration. Assigned values are discarded, so the path
        /// can change only through the INI files.
        /// </summary>
        public string DanePlik
        {
            get
            {
                return inputFile;
            }
            set
            {
            }
        }

        /// <summary>
        /// ParametrI, ParametrT and ParametrW return the effective values after argument parsing
        /// and any INI overrides.
        /// </summary>
        public int ParametrI
        {
            get
            {
                return parameterI;
            }
        }
        public int ParametrT
        {
            get
            {
                return parameterT;
            }
        }
        public int ParametrW
        {
            get
            {
                return parameterW;
            }
        }

        /// <summary>
        /// Export is not supported here and always throws NotSupportedException.
        /// </summary>
        public void Export()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks that the configured input file exists before dispatching on T, and this check
        /// applies to the XML and FlexiBarcode paths too. The fixed-width path reads every line,
        /// parses all of them into dataFile.PluList, and then attaches stored PLU playlists for
        /// each device that has a MovieID.
        /// </summary>
        public void Importuj()
        {
            List<string> lines = new List<string>();

            #region imp

            if (!File.Exists(inputFile))
            {
                throw new Exception("Brak pliku z danymi wej\u015Bciowymi.");
            }

            // T=99 and T=98 never reach the fixed-width parser. Every other value reads the file
            // as fixed-width PLU lines: the base layout plus whichever optional blocks that value
            // enables. ParsePluLines itself rejects T=5.
            switch (parameterT)
            {
                case 99:
                    //Multimedia
                    this.ImportMultimedia();
                    break;
                case 98:
                    //FlexiBarcode
                    this.ImportFlexiBarcode();
                    break;
                default:
                    {
                        string line;

                        // Lines are decoded with the configured code page, which is windows-1250
                        // unless overridden. ReadLine strips line terminators, so each entry holds
                        // only record characters.
                        StreamReader reader = new StreamReader(inputFile, Encoding.GetEncoding(this.inputEncoding));
                        // A final newline does not add an empty entry. An empty line anywhere else
                        // fails at the first Substring and aborts the whole import.
                        while ((line = reader.ReadLine()) != null)
                        {
                            lines.Add(line);
                        }
                        reader.Close();
                        this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, inputFile, "", "", "Odczytano: " + lines.Count.ToString() + " linii z pliku wej\u015Bciowego.");

                        // All lines are parsed before playlists are attached. An exception on any
                        // line leaves PluList partly filled and skips the playlist step.
                        this.ParsePluLines(lines);

                        Hashtable playList = null;

                        
                        // Cleared before reloading so entries from an earlier import do not
                        // survive.
                        dataFile.PlayListForPlu.Clear();


                        foreach (IYapSmEth_Device device in dataFile.DeviceList)
                        {
                            // Devices with MovieID -1 are skipped. For the others, the table
                            // loaded from PlayListPluTmp\<MovieID>\PLU is stored under the MovieID
                            // as text, so devices that share a MovieID share one key and the later
                            // device's table replaces the earlier one.
                            if (device.MovieID != -1)
                            {
                                playList = this.LoadPluPlayList(device);

                                dataFile.PlayListForPlu[device.MovieID.ToString()] = playList;
                            }
                        }
                    }
                    break;

            }

            #endregion
        }

        /// <summary>
        /// Parses the same input file with a YapDataObjectController and keeps only its
        /// FlexiBarcode list. The controller's result must be an IYapNET_File or the cast throws.
        /// The type is switched only after a successful import, so a failure leaves it as PLU.
        /// </summary>
        private void ImportFlexiBarcode()
        {
            YapDataObjectController controller = new YapDataObjectController();
            controller.DanePlik = inputFile;
            controller.Importuj();
            dataFile.FlexiBarcodeList = ((IYapNET_File)(object)controller.DaneObiekt).FlexiBarcodeList;
            dataFile.Type = YapDataTypes.FlexiBarcode;
        }

        /// <summary>
        /// Reads each line as a fixed-width record with a running position, so each field's offset
        /// is the sum of all widths before it, and changing one width shifts everything after it.
        /// The base layout needs at least 185 characters; T=2 extends it to 994, T=3 to 998, T=4 to
        /// 1000 and T=6 to 2200. A shorter line makes Substring throw, and characters beyond the
        /// layout are ignored.
        /// </summary>
        private void ParsePluLines(List<string> lines)
        {

            // Cleared first, so a failed import leaves only the records parsed before the failing
            // line.
            this.dataFile.PluList.Clear();

            IYapSmEth_Plu plu;
            IYapDataTextAndFont 
                textAndFont;

            int
                position;

            string 
                field;

            // Declared outside the loop so the catch block can quote the offending line.
            string currentLine = "";
            try
            {
                foreach (string line in lines)
                {
                    currentLine = line;

                    plu = new PluRecord();

                    position = 0;
                    // Offset 0 holds the one-digit action and offsets 1 to 8 the PLU number.
                    // int.Parse accepts leading and trailing spaces but not a blank field, so '
                    // 12345' parses while eight spaces throw.
                    field = line.Substring(position, 1);
                    plu.Action = int.Parse(field);

                    position++;
                    field = line.Substring(position, 8);
                    plu.NumerPlu = int.Parse(field);

                    position += 8;
                    textAndFont = null;

                    // Four name lines of 30 characters each (one font character plus 29 text
                    // characters) fill offsets 9 to 128. A line whose font character is a space is
                    // dropped rather than stored empty, so NazwaLista can hold fewer than four
                    // entries. Kept text retains its padding spaces, and a configured nameFont
                    // replaces the font of every kept line.
                    for (int i = 1; i <= 4; i++)
                    {
                        textAndFont = new YapDataTextAndFont();

                        field = line.Substring(position, 1);
                        textAndFont.Font = field; //font
                        position++;
                        field = line.Substring(position, 29);
                        textAndFont.Text = field; //text
                        position += 29;

                        if (textAndFont.Font != " ")
                        {
                            if (this.nameFont != "")
                            {
                                textAndFont.Font = this.nameFont;
                            }

                            plu.NazwaLista.Add(textAndFont);
                        }
                    }

                    // Unit price at offsets 129 to 136, stored as the integer read, with no
                    // decimal scaling here.
                    field = line.Substring(position, 8);
                    plu.CenaJednostkowa = int.Parse(field);

                    position += 8;
                    // Weighed is the default. Only the character '1' at offset 137 marks the item
                    // as not weighed; any other character, including a space, leaves it weighed.
                    plu.CzyWazony = true;
                    field = line.Substring(position, 1);
                    if (field == "1")
                    {
                        plu.CzyWazony = false;
                    }

                    position++;
                    field = line.Substring(position, 2);
                    // Label format at offsets 138 to 139 is cast directly to the enum, so a number
                    // with no named member is kept as is rather than rejected.
                    plu.EtykietaTyp = (YapSmEth_LabelFormatTypes)int.Parse(field);

                    position += 2;
                    field = line.Substring(position, 2);
                    // The barcode type is shifted by one: a field of 00 becomes enum value 1, and
                    // 05 becomes 6.
                    plu.BarCodeTyp = (YapSmEth_EanTypes)(int.Parse(field) + 1);

                    position += 2;
                    // Barcode data at offsets 142 to 155 is kept as raw text, including any
                    // padding spaces.
                    field = line.Substring(position, 14);
                    plu.BarCodeDane = field;

                    position += 14;
                    field = line.Substring(position, 4);
                    plu.GrupaNumer = int.Parse(field);

                    position += 4;
                    // Each of the three print flags (offsets 160, 168 and 172) starts false and
                    // becomes true only for '1'. The day count after each flag is parsed whatever
                    // the flag says.
                    plu.CzyDrukowacSprzedazDoDnia = false;
                    field = line.Substring(position, 1);
                    if (field == "1")
                    {
                        plu.CzyDrukowacSprzedazDoDnia = true;
                    }

                    position++;
                    field = line.Substring(position, 3);
                    plu.SprzedazDoDnia = int.Parse(field);

                    position += 3;
                    field = line.Substring(position, 4);
                    // Time fields are HHMM, so 0730 becomes 7 hours 30 minutes. The TimeSpan
                    // constructor accepts hours above 23, so 2500 gives one day and one hour
                    // instead of an error. Blank digits throw.
                    plu.SprzedazDoGodziny = new TimeSpan(int.Parse(field.Substring(0, 2)), int.Parse(field.Substring(2, 2)), 0);

                    position += 4;
                    plu.CzyDrukowacSpozycDoDnia = false;
                    field = line.Substring(position, 1);
                    if (field == "1")
                    {
                        plu.CzyDrukowacSpozycDoDnia = true;
                    }

                    position++;
                    field = line.Substring(position, 3);
                    // Day count at offsets 169 to 171, following the second print flag.
                    plu.StockDay = int.Parse(field);

                    position += 3;
                    plu.CzyDrukowacPakowanoDnia = false;
                    field = line.Substring(position, 1);
                    if (field == "1")
                    {
                        plu.CzyDrukowacPakowanoDnia = true;
                    }

                    position++;
                    field = line.Substring(position, 3);
                    plu.PakowanoDnia = int.Parse(field);

                    position += 3;
                    field = line.Substring(position, 4);
                    plu.PakowanoOGodzinie = new TimeSpan(int.Parse(field.Substring(0, 2)), int.Parse(field.Substring(2, 2)), 0);

                    position += 4;
                    // Tare at offsets 180 to 183 and a one-character unit symbol at 184 end the
                    // base record, so position is 185 after this block.
                    field = line.Substring(position, 4);
                    plu.TaraIlosc = int.Parse(field);

                    position += 4;
                    field = line.Substring(position, 1);
                    plu.SymbolJednostki = field;

                    position++;

                    // Ingredients and discount block at offsets 185 to 993, read only for T=2, 3,
                    // 4 and 6.
                    if (this.parameterT == 2 | this.parameterT == 3 | this.parameterT == 4 | this.parameterT == 6)
                    {
                        textAndFont = null;

                        // Fifteen ingredient lines of 50 characters each (one font character plus
                        // 49 text characters). As with names, a line whose font character is a
                        // space is dropped, and a configured ingredientsFont replaces the font of
                        // every kept line.
                        for (int i = 1; i <= 15; i++)
                        {
                            textAndFont = new YapDataTextAndFont();

                            field = line.Substring(position, 1);
                            textAndFont.Font = field; //font
                            position++;
                            field = line.Substring(position, 49);
                            textAndFont.Text = field; //text
                            position += 49;

                            if (textAndFont.Font != " ")
                            {
                                if (this.ingredientsFont != "")
                                {
                                    textAndFont.Font = this.ingredientsFont;
                                }

                                plu.SkladnikiLista.Add(textAndFont);
                            }
                        }

                        // Discount type (two digits at 935) and strike-through type (one digit at
                        // 937) are cast directly to their enums.
                        field = line.Substring(position, 2);
                        plu.RabatTyp = (YapSmEth_RabatTypes)int.Parse(field);

                        position += 2;
                        field = line.Substring(position, 1);
                        plu.RabatPrzekreslenieTyp = (YapSmEth_RabatPrzekreslenieTypes)int.Parse(field);

                        position++;

                        string year = string.Empty;
                        string month = string.Empty;
                        string day = string.Empty;
                        string hour = string.Empty;
                        string minute = string.Empty;

                        // Dates are YYYYMMDD with spaces read as zeros. An all-blank or all-zero
                        // field means no date and is stored as DateTime.MinValue. A field with
                        // only the year filled gives month 00, and the DateTime constructor
                        // throws.
                        field = line.Substring(position, 8).Replace(" ", "0");
                        year = field.Substring(0, 4);     //rok
                        month = field.Substring(4, 2);     //miesiac
                        day = field.Substring(6, 2);     //dzien

                        if (field != "00000000")
                        {
                            plu.RabatDataRozpoczecia = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
                        }
                        else
                        {
                            plu.RabatDataRozpoczecia = DateTime.MinValue;
                        }

                        position += 8;
                        field = line.Substring(position, 4);
                        hour = field.Substring(0, 2);
                        minute = field.Substring(2, 2);

                        // The start time is combined with the start date into one DateTime, and
                        // without a date the time digits are ignored. Blanks in the time field are
                        // not turned into zeros, so a blank time next to a real date makes
                        // int.Parse throw.
                        if (plu.RabatDataRozpoczecia != DateTime.MinValue)
                        {
                            plu.RabatGodzinaRozpoczecia = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day), int.Parse(hour), int.Parse(minute), 0);
                        }
                        else
                        {
                            plu.RabatGodzinaRozpoczecia = DateTime.MinValue;
                        }

                        position += 4;
                        // End date and end time follow the same rules at offsets 950 to 957 and
                        // 958 to 961.
                        field = line.Substring(position, 8).Replace(" ", "0");
                        year = field.Substring(0, 4);     //rok
                        month = field.Substring(4, 2);     //miesiac
                        day = field.Substring(6, 2);     //dzien

                        if (field != "00000000")
                        {
                            plu.RabatDataZakonczenia = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
                        }
                        else
                        {
                            plu.RabatDataZakonczenia = DateTime.MinValue;
                        }

                        position += 8;
                        field = line.Substring(position, 4);
                        hour = field.Substring(0, 2);
                        minute = field.Substring(2, 2);

                        if (plu.RabatDataZakonczenia != DateTime.MinValue)
                        {
                            plu.RabatGodzinaZakonczenia = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day), int.Parse(hour), int.Parse(minute), 0);
                        }
                        else
                        {
                            plu.RabatGodzinaZakonczenia = DateTime.MinValue;
                        }


                        position += 4;

                        // Two discount thresholds, each followed by its value: four 8-digit fields
                        // at offsets 962 to 993.
                        field = line.Substring(position, 8);
                        plu.Rabat1Prog = int.Parse(field);
                        position += 8;
                        field = line.Substring(position, 8);
                        plu.Rabat1ProgWartosc = int.Parse(field);
                        position += 8;
                        field = line.Substring(position, 8);
                        plu.Rabat2Prog = int.Parse(field);
                        position += 8;
                        field = line.Substring(position, 8);
                        plu.Rabat2ProgWartosc = int.Parse(field);
                        position += 8;
                    }

                    // Function key number at offsets 994 to 997, read for T=3, 4 and 6.
                    if (this.parameterT == 3 | this.parameterT == 4 | this.parameterT == 6)
                    {
                        field = line.Substring(position, 4);
                        plu.FunctionKeyNumber = int.Parse(field);
                        position += 4;
                    }

                    // Picture number at offsets 998 to 999, read for T=4 and 6 only.
                    if (parameterT == 4 | parameterT == 6)
                    {
                        field = line.Substring(position, 2);
                        plu.NumerRysunku1 = int.Parse(field);
                        position += 2;
                    }


                    // Configured picture numbers override the record. When the parameter file
                    // exists, every pictureN is at least -1, so NumerRysunku1 from the record is
                    // replaced in each PLU. Without that file all ten are empty and the record
                    // value stays. A non-numeric configured value throws on the first line.
                    if (this.picture1 != "")
                    {
                        plu.NumerRysunku1 = int.Parse(this.picture1);
                    }
                    if (this.picture2 != "")
                    {
                        plu.NumerRysunku2 = int.Parse(this.picture2);
                    }
                    if (this.picture3 != "")
                    {
                        plu.NumerRysunku3 = int.Parse(this.picture3);
                    }
                    if (this.picture4 != "")
                    {
                        plu.NumerRysunku4 = int.Parse(this.picture4);
                    }
                    if (this.picture5 != "")
                    {
                        plu.NumerRysunku5 = int.Parse(this.picture5);
                    }
                    if (this.picture6 != "")
                    {
                        plu.NumerRysunku6 = int.Parse(this.picture6);
                    }
                    if (this.picture7 != "")
                    {
                        plu.NumerRysunku7 = int.Parse(this.picture7);
                    }
                    if (this.picture8 != "")
                    {
                        plu.NumerRysunku8 = int.Parse(this.picture8);
                    }
                    if (this.picture9 != "")
                    {
                        plu.NumerRysunku9 = int.Parse(this.picture9);
                    }
                    if (this.picture10 != "")
                    {
                        plu.NumerRysunku10 = int.Parse(this.picture10);
                    }

                    // Checked only after the base record is read, so T=5 rejects every line. A
                    // line too short for the base layout reports its Substring failure instead of
                    // this message.
                    if (this.parameterT == 5)
                    {
                        throw new Exception("Parametr T5 nie jest ob\u0142ugiwany - prosze o kontakt z Synenia Plus Sp. z o.o.");
                    }

                    // T=6 adds 24 more ingredient lines at offsets 1000 to 2199, after the picture
                    // number. They go into the same list as the first 15, for up to 39 entries.
                    if (this.parameterT == 6)
                    {
                        textAndFont = null;

                        for (int i = 1; i <= 24; i++)
                        {
                            textAndFont = new YapDataTextAndFont();


                            field = line.Substring(position, 1);
                            textAndFont.Font = field; //font
                            position++;
                            field = line.Substring(position, 49);
                            textAndFont.Text = field; //text
                            position += 49;

                            if (textAndFont.Font != " ")
                            {
                                if (this.ingredientsFont != "")
                                {
                                    textAndFont.Font = this.ingredientsFont;
                                }

                                plu.SkladnikiLista.Add(textAndFont);
                            }
                        }
                    }

                    // Trims the ingredient list from the end. Entries whose text is only
                    // whitespace are removed while every later entry was also removed. Once a
                    // non-blank entry is seen, earlier blank entries are kept but their text
                    // becomes a single space. Example: texts A, blank, B, blank, blank become A, '
                    // ', B.
                    bool 
                        trailingBlank = true;

                    if (plu.SkladnikiLista.Count > 0)
                    {
                        string ingredientText = "";

                        for (int i = plu.SkladnikiLista.Count; i > 0; i--)
                        {
                            ingredientText = plu.SkladnikiLista[i - 1].Text;
                            // Removing all whitespace tests whether any visible character exists.
                            // The stored text of non-blank entries is not changed.
                            ingredientText = System.Text.RegularExpressions.Regex.Replace(ingredientText, @"\s+", "");

                            if (ingredientText == "" & trailingBlank)
                            {
                                plu.SkladnikiLista.RemoveAt(i - 1);
                            }
                            else
                            {
                                trailingBlank = false;
                                if (ingredientText == "")
                                {
                                    ingredientText = " ";
                                    plu.SkladnikiLista[i - 1].Text = ingredientText;
                                }
                            }
                        }
                    }

                    // A record is added only after every field is read, so a failing line adds
                    // nothing.
                    dataFile.PluList.Add(plu);
                }
            }
            catch (Exception ex)
            {
                // Every parse failure, including Substring range errors and the T=5 rejection, is
                // rethrown with the original message and the full offending line. The original
                // exception is kept as InnerException.
                throw new Exception("Bł\u0105d importu: " + ex.Message + Environment.NewLine + "Linia: " + currentLine, ex);
            }
        }

        /// <summary>
        /// Arguments are positional: ARGS[0] is W=n, ARGS[1] is I=n, and an optional ARGS[2] is
        /// T=n. Replace strips only the expected prefix, so a bare number also parses, while a
        /// swapped order leaves the other prefix in place and int.Parse throws.
        /// </summary>
        private void ReadArguments()
        {
            // With fewer than two arguments, the usage text, including the arguments actually
            // received, is written to the console and also thrown as the exception message.
            if (yapArgs.ARGS.Length < 2)
            {
                string message = "";
                message += "Sm_Eth " + Environment.NewLine;
                message += "Z\u0142a ilo\u015B\u0107 parametr\u00F3w: " + Environment.NewLine;

                message += "Aktualne parametry: ";

                foreach (string argument in yapArgs.ARGS)
                {
                    message += "[" + argument + "] ";
                }
                message += Environment.NewLine;

                message += "SM_eth.exe W=0 I=1 T=2 " + Environment.NewLine;
                message += "gdzie: " + Environment.NewLine;
                message += "W= numer wagi zgodny z numerem podanym w pliku konfiguracyjnym Wagi.ini ( 0 – wszystkie wagi) " + Environment.NewLine;

                message += "I= uruchomienie programu z interfejsem u\u017Cytkownika lub bez interfejsu. " + Environment.NewLine;
                message += "1 – z interfejsem " + Environment.NewLine;
                message += "0 – bez interfejsu " + Environment.NewLine;

                message += "T= wyb\u00F3r typu pliku z danymi " + Environment.NewLine;
                message += "1 – bez sk\u0142adnik\u00F3w i rabat\u00F3w " + Environment.NewLine;
                message += "2 – plik zawiera dane sk\u0142adnik\u00F3w i rabat\u00F3w " + Environment.NewLine;
                message += "3 – plik zawiera dane jw. oraz nr klawisza funkcyjnego "+Environment.NewLine;
                message += "4 – plik zawiera dane jw. oraz nr rysunku "+ Environment.NewLine;
                message += "5 – prosze o kontakt z serwisem Synenia Plus "+Environment.NewLine;
                message += "6 – plik zawiera dane jw. oraz dodatkowe linie sk\u0142adnik\u00F3w (39l) " + Environment.NewLine;

                message += Environment.NewLine;

                Console.Write(message);

                throw new Exception("B\u0142\u0105d: " + message);
            }

            try
            {
                string argumentsText = "";
                argumentsText += "Parametry uruchomienia aplikacji: ";
                foreach (string argument in yapArgs.ARGS)
                {
                    argumentsText += argument + " ";
                }
                // The raw argument list is logged before parsing, so it appears even when parsing
                // fails.
                this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", argumentsText);

                // ReadAdditionalConfiguration runs after this and can replace all three values.
                this.parameterW = int.Parse(yapArgs.ARGS[0].Replace("W=", ""));
                this.parameterI = int.Parse(yapArgs.ARGS[1].Replace("I=", ""));

                // Two arguments default T to 1; three arguments parse T from the third.
                if (yapArgs.ARGS.Length == 2)
                {
                    this.parameterT = 1;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Domy\u015Blny parametr T = 1");
                }
                else if (yapArgs.ARGS.Length == 3)
                {
                    this.parameterT = int.Parse(yapArgs.ARGS[2].Replace("T=", ""));
                }
            }
            catch (Exception ex)
            {
                // Rethrown with a prefixed message, keeping the original exception as
                // InnerException.
                throw new Exception("B\u0142\u0105d parametr\u00F3w: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Order matters: configuration, including parameter overrides, must be read before
        /// devices, because ReadDevices filters by parameterW.
        /// </summary>
        private void Initialize()
        {
            ReadArguments();

            this.ReadConfiguration();

            int baseCount = 0;
            int additionalCount = 0;

            // Devices from two passes go into one list. The count taken between the passes
            // separates base entries from additional ones for logging.
            this.dataFile.DeviceList.Clear();

            // The base device file is required and throws if missing; the additional file is
            // optional.
            this.ReadDevices(true);
            baseCount = this.dataFile.DeviceList.Count;
            this.ReadDevices(false);
            additionalCount = this.dataFile.DeviceList.Count - baseCount;

            this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Odczytano podstawow\u0105 konfiguracj\u0119 urz\u0105dze\u0144: " + baseCount.ToString());
            if (additionalCount > 0)
            {
                this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Odczytano dodatkow\u0105 konfiguracj\u0119 urz\u0105dze\u0144: " + additionalCount.ToString());
            }

            string message = "";

            message = "";
            message += "Aktualne parametry uruchomieniowe: ";
            message += "W=" + this.parameterW + " ";
            message += "I=" + this.parameterI + " ";
            message += "T=" + this.parameterT + " ";
            this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", message);

            message = "";
            message += "Aktualne scie\u017Cki do plik\u00F3w: ";
            this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", message);

            message = "";
            message += "PlikIn= " + this.inputFile + " ";
            this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", message);

            message = "";
            message += "PlikOut= " + this.outputFile + " ";
            this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", message);

            message = "";
            message += "PlikSemafor= " + this.semaphoreFile + " ";
            this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", message);

        }

        /// <summary>
        /// Reads DaneWej, DaneWyj and SemaforWyj from section Zbiory of the required base file,
        /// then lets the optional parameter file override them and other options.
        /// </summary>
        private void ReadConfiguration()
        {
            try
            {
                IYapIniController ini = null;

                if (!File.Exists(this.configIniPath))
                {
                    throw new Exception("Brak wymaganego pliku: " + this.configIniPath);
                }
                ini = this.tools.IniKontroler(this.configIniPath);
                inputFile = ini.Odczytaj("Zbiory", "DaneWej");
                outputFile = ini.Odczytaj("Zbiory", "DaneWyj");
                semaphoreFile = ini.Odczytaj("Zbiory", "SemaforWyj");

                // Existing output and semaphore files are deleted at the base paths so none from
                // an earlier run remain. This happens before the parameter file is read, so files
                // at overridden paths are not removed here; RaportGeneruj deletes those before
                // writing.
                if (File.Exists(outputFile))
                {
                    File.Delete(outputFile);
                }
                if (File.Exists(semaphoreFile))
                {
                    File.Delete(semaphoreFile);
                }

                this.ReadAdditionalConfiguration();

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing unless the parameter file exists. Each key replaces the earlier value only
        /// when non-empty, so an empty entry keeps the base or argument value.
        /// </summary>
        private void ReadAdditionalConfiguration()
        {
            string value = "";

            if (File.Exists(this.configParamsIniPath))
            {
                this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", " $$$$$$ Znaleziono dodatkowy plik z konfiguracja dodatkow\u0105 $$$$$$.");
                IYapIniController ini = this.tools.IniKontroler(this.configParamsIniPath);


                value = ini.Odczytaj("Zbiory", "DaneWej");
                if (value != "")
                {
                    this.inputFile = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: DaneWej: " + value);
                }

                value = ini.Odczytaj("Zbiory", "DaneWyj");
                if (value != "")
                {
                    this.outputFile = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: DaneWyj: " + value);
                }

                value = ini.Odczytaj("Zbiory", "SemaforWyj");
                if (value != "")
                {
                    this.semaphoreFile = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: SemaforWyj: " + value);
                }

                value = ini.Odczytaj("Opcje", "WejscieStronaKodowa");
                if (value != "")
                {
                    this.inputEncoding = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: WejscieStronaKodowa: " + value);
                }

                
                // Convert.ToInt32 throws FormatException for non-numeric text. The exception
                // passes up through ReadConfiguration and out of the constructor.
                value = ini.Odczytaj("Opcje", "ParametrW");
                if (value != "")
                {
                    this.parameterW = Convert.ToInt32(value);
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: ParametrW: " + value);
                }
                
                
                value = ini.Odczytaj("Opcje", "ParametrI");
                if (value != "")
                {
                    this.parameterI = Convert.ToInt32(value);
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: ParametrI: " + value);
                }

                
                value = ini.Odczytaj("Opcje", "ParametrT");
                if (value != "")
                {
                    this.parameterT = Convert.ToInt32(value);
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr: ParametrT: " + value);
                }

                value = ini.Odczytaj("Opcje", "FontNazwa");
                if (value != "")
                {
                    this.nameFont = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano wielko\u015B\u0107 liter dla nazwy towaru: " + value);
                }
                value = ini.Odczytaj("Opcje", "FontSkladniki");
                if (value != "")
                {
                    this.ingredientsFont = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano wielko\u015B\u0107 liter dla sk\u0142adnik\u00F3w: " + value);
                }

                
                
                // Any non-empty value other than exactly 1 sets the flag to false.
                value = ini.Odczytaj("Opcje", "OdczytObrazkaDlaPLU");
                if (value != "")
                {
                    this.readPictureForPlu = false;
                    if (value == "1")
                    {
                        this.readPictureForPlu = true;
                    }
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano parametr: OdczytObrazkaDlaPLU: " + value);
                }


                // All ten picture numbers are set to -1 before reading, so a missing RysunekN key
                // still yields -1. ParsePluLines then writes these values into every PLU.
                this.picture1 = "-1";
                
                
                this.picture2 = "-1";
                
                
                this.picture3 = "-1";
                
                
                this.picture4 = "-1";
                
                
                this.picture5 = "-1";
                
                
                this.picture6 = "-1";
                
                
                this.picture7 = "-1";
                
                
                this.picture8 = "-1";
                
                
                this.picture9 = "-1";
                
                
                this.picture10 = "-1";
                
                
                value = ini.Odczytaj("Opcje", "Rysunek1");
                if (value != "")
                {
                    this.picture1 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek2");
                if (value != "")
                {
                    this.picture2 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek3");
                if (value != "")
                {
                    this.picture3 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek4");
                if (value != "")
                {
                    this.picture4 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek5");
                if (value != "")
                {
                    this.picture5 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek6");
                if (value != "")
                {
                    this.picture6 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek7");
                if (value != "")
                {
                    this.picture7 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek8");
                if (value != "")
                {
                    this.picture8 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek9");
                if (value != "")
                {
                    this.picture9 = value;
                }
                value = ini.Odczytaj("Opcje", "Rysunek10");
                if (value != "")
                {
                    this.picture10 = value;
                }
            }
        }

        /// <summary>
        /// Scans sections 1 to 255 of the chosen file. A section counts as a device when its Adres
        /// is neither empty nor 0, and its section number becomes the device ID that parameter W
        /// matches.
        /// </summary>
        private void ReadDevices(bool baseConfiguration)
        {
            string iniPath = "";
            iniPath = this.devicesIniPath;
            if (!baseConfiguration)
            {
                iniPath = this.devicesParamsIniPath;
            }

            // A missing base file throws; a missing additional file is skipped without a message.
            if (!File.Exists(iniPath))
            {
                if (baseConfiguration)
                {
                    throw new Exception("Brak wymaganego pliku: " + iniPath);
                }
            }
            else
            {
                IYapIniController ini = this.tools.IniKontroler(iniPath);

                IYapSmEth_Device device = null;

                for (int i = 1; i <= 255; i++)
                {
                    string address = ini.Odczytaj(i.ToString(), "Adres");

                    if (address != "0" & address != "")
                    {
                        device = new SmEthDevice();
                        device.Adres = ini.Odczytaj(i.ToString(), "Adres");
                        device.ID = i;

                        device.Nazwa = ini.Odczytaj(i.ToString(), "Nazwa");

                        // Devices excluded by W are never added, so RaportGeneruj and playlist
                        // loading see only the selected devices. No check is made against devices
                        // already in the list from the other pass.
                        if (this.parameterW == 0 | this.parameterW == i)
                        {
                            // Overrides are applied before the device is added. The additional
                            // device file is used both for extra numbered device sections and,
                            // keyed by address, for these per-device overrides.
                            this.ReadDeviceParameters(device);
                            this.dataFile.DeviceList.Add(device);
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Looks up the section named after the device address, not its number, in the additional
        /// device file, and applies each non-empty key. It does nothing when that file is absent.
        /// </summary>
        private void ReadDeviceParameters(IYapSmEth_Device device)
        {
            if (File.Exists(this.devicesParamsIniPath))
            {
                IYapIniController ini = this.tools.IniKontroler(this.devicesParamsIniPath);
                string value = "";


                value = ini.Odczytaj(device.Adres, "Nazwa");
                if (value != "")
                {
                    device.Nazwa = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr dla urz\u0105dzenia: " + device.ID + ": Nazwa: " + value);
                }


                value = ini.Odczytaj(device.Adres, "DeleteBlankLine");
                if (value != "")
                {
                    // Boolean.Parse accepts only true or false, in any letter case. Values such as
                    // 1 or yes throw FormatException, which stops construction.
                    device.DeleteBlankLine = Boolean.Parse(value);
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: DeleteBlankLine: " + device.ID + ":" + value.ToString());
                }

                value = ini.Odczytaj(device.Adres, "TCPPort");
                if (value != "")
                {
                    device.TCPPort = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: TCPPort: " + device.ID + ":" + value.ToString());
                }

                value = ini.Odczytaj(device.Adres, "FTPCommandPort");
                if (value != "")
                {
                    device.FTPCommandPort = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FTPCommandPort: " + device.ID + ":" + value.ToString());
                }

                value = ini.Odczytaj(device.Adres, "FTPDataPortMIN");
                if (value != "")
                {
                    device.FTPDataPortMIN = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FTPDataPortMIN: " + device.ID + ":" + value.ToString());
                }

                value = ini.Odczytaj(device.Adres, "FTPDataPortMAX");
                if (value != "")
                {
                    device.FTPDataPortMAX = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FTPDataPortMA: " + device.ID + ":" + value.ToString());
                }

                value = ini.Odczytaj(device.Adres, "FtpActiveModeIPAddressAutoMode");
                if (value != "")
                {
                    device.FtpActiveModeIPAddressAutoMode = Boolean.Parse(value);
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FtpActiveModeIPAddressAutoMode: " + device.ID + ":" + value.ToString());
                }

                value = ini.Odczytaj(device.Adres, "FtpActiveModeIPAddress");
                if (value != "")
                {
                    device.FtpActiveModeIPAddress = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FtpActiveModeIPAddress: " + device.ID + ":" + value.ToString());
                    if (device.FtpActiveModeIPAddress == "")
                    {
                        device.FtpActiveModeIPAddress = "127.0.0.1";
                    }
                }

                value = ini.Odczytaj(device.Adres, "FtpActiveModeGetExternalIPAddressUrl");
                if (value != "")
                {
                    device.FtpActiveModeGetExternalIPAddressUrl = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Dodano opcje: FtpActiveModeGetExternalIPAddressUrl: " + device.ID + ":" + value.ToString());
                }

                // Requires a numeric value. A MovieID of -1 makes Importuj skip playlist loading
                // for this device, and other values choose the PlayListPluTmp subfolder.
                value = ini.Odczytaj(device.Adres, "MovieID");
                if (value != "")
                {
                    device.MovieID = Convert.ToInt32(value);
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr dla urz\u0105dzenia: " + device.MovieID.ToString() + ": MovieID: " + value);
                }
                value = ini.Odczytaj(device.Adres, "Firmware");
                if (value != "")
                {
                    device.Firmware = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr dla urz\u0105dzenia: " + device.Firmware.ToString() + ": Firmware: " + value);
                }

                // Adres is overridden last, so every lookup above used the section of the original
                // address.
                value = ini.Odczytaj(device.Adres, "Adres");
                if (value != "")
                {
                    device.Adres = value;
                    this.log.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Nadpisano parametr dla urz\u0105dzenia: " + device.ID + ":" + "Adres: " + value);
                }
            }

        }

        /// <summary>
        /// Builds one tab-separated line for each status whose UrzadzenieID matches a listed
        /// device's Adres, replaces the output file with these lines, and then recreates the
        /// semaphore file as an empty file.
        /// </summary>
        public void RaportGeneruj(List<IYapLogStatus> statusList)
        {
            ErrorSection 
                errorSection;

            List<string> 
                reportLines = new List<string>();

            string 
                reportLine = string.Empty;

            bool 
                deviceFound = false;

            foreach (IYapLogStatus status in statusList)
            {
                // The error section is the first character of BladID read as a digit, so an ID
                // whose text is 305 gives section 3. A first character that is not a digit makes
                // int.Parse throw.
                errorSection = (ErrorSection)int.Parse(status.BladID.ToString()[0].ToString());

                reportLine = string.Empty;

                // Columns are device name, device ID, position twice, the error section name
                // without its X_ prefix, and the description with CRLF pairs removed. Each line
                // ends with Environment.NewLine.
                reportLine += status.UrzadzenieNazwa + "\t";
                reportLine += status.UrzadzenieID + "\t";
                reportLine += status.Pozycja.ToString() + "\t";
                reportLine += status.Pozycja.ToString() + "\t";
                reportLine += errorSection.ToString().Replace("X_", "") + "\t";
                reportLine += status.BladOpis.Replace("\r\n", "").ToString() + Environment.NewLine;

                deviceFound = false;

                // Matching compares the status device ID with the device address, not the numeric
                // section ID. Statuses for devices outside the W selection are dropped.
                foreach (IYapSmEth_Device device in this.dataFile.DeviceList)
                {
                    if (status.UrzadzenieID == device.Adres)
                    {
                        deviceFound = true;
                        break;
                    }
                }
                if(deviceFound)
                {
                    reportLines.Add(reportLine);
                }
            }


            if (File.Exists(this.outputFile))
            {
                File.Delete(this.outputFile);
            }

            StreamWriter 
                reportWriter;
            // The report is written in ISO-8859-2, whatever the input code page. An empty or fully
            // filtered status list still produces an empty output file.
            reportWriter = new StreamWriter(this.outputFile, false, Encoding.GetEncoding("iso-8859-2"));
            foreach (string line in reportLines)
            {
                reportWriter.Write(line);
            }
            reportWriter.Close();

            if (File.Exists(this.semaphoreFile))
            {
                File.Delete(this.semaphoreFile);
            }

            // The empty semaphore is created only after the report writer is closed, so its
            // presence follows a finished report.
            StreamWriter semaphoreWriter = new StreamWriter(this.semaphoreFile, false, Encoding.GetEncoding("iso-8859-2"));
            semaphoreWriter.Close();
        }
        /// <summary>
        /// Returns null when the argument is not a YapSmEthObjectTypes value, and throws for an
        /// enum value that has no case here.
        /// </summary>
        public object GenerujObiekt(object o)
        {
            object result = null;

            if (o is YapSmEthObjectTypes)
            {
                switch ((YapSmEthObjectTypes)o)
                {
                    case YapSmEthObjectTypes.Device:
                        result = new SmEthDevice();
                        break;
                    case YapSmEthObjectTypes.ConfigFile:
                        result = new DataExchangeItem();
                        break;
                    case YapSmEthObjectTypes.File:
                        result = new SmEthFile();
                        break;
                    case YapSmEthObjectTypes.PLU:
                        result = new PluRecord();
                        break;
                    default:
                        throw new Exception("Nieznany typ obiektu: " + o.ToString());
                }

            }
            return result;
        }

        /// <summary>
        /// Returns the MovieID, as text, of the device whose ID equals W, or an empty string when
        /// none matches. IDs start at 1 in ReadDevices, so W=0 never matches.
        /// </summary>
        string GetMovieId()
        {
            foreach (IYapSmEth_Device device in dataFile.DeviceList)
            {
                if (device.ID == parameterW)
                {
                    int movieId;
                    movieId = device.MovieID;
                    return movieId.ToString();
                }
            }


            return "";
        }

        /// <summary>
        /// Returns the input path with its extension replaced by .tmp in the same folder, so
        /// dane.txt becomes dane.tmp. The separator is a fixed backslash.
        /// </summary>
        string GetTempFilePath()
        {
            string tempPath = Path.GetDirectoryName(inputFile);
            string filename = Path.GetFileNameWithoutExtension(inputFile);

            string sciezkaTemp = string.Empty;
            sciezkaTemp += tempPath + @"\";
            sciezkaTemp += filename;
            sciezkaTemp += ".tmp";

            return sciezkaTemp;
        }

        /// <summary>
        /// Loads the input file as XML: root File, a Type element naming a YapDataTypes member, and
        /// Data/Item elements that each name one playlist. The parsed items go into
        /// dataFile.PlayList, and a PLU playlist is also saved to disk so later fixed-width imports
        /// can attach it.
        /// </summary>
        void ImportMultimedia()
        {
            // W must be non-zero, so the device list holds only the device numbered W and
            // GetMovieId can resolve one MovieID.
            if (this.parameterW == 0)
            {
                throw new Exception("Wysy\u0142ka multimedi\u00F3w mo\u017Cliwa tylko dla jednego urz\u0105dzenia.");
            }

            string sciezkaTemp = this.GetTempFilePath();

            // Any .tmp file next to the input is deleted first; the XML itself is read from the
            // input path.
            if (File.Exists(sciezkaTemp))
            {
                File.Delete(sciezkaTemp);
            }

            sciezkaTemp = this.inputFile;

            xmlDocument = new XmlDocument();

            xmlDocument.Load(sciezkaTemp);

            System.Xml.XmlNode fileNode = xmlDocument.SelectSingleNode("File");

            string typeName = fileNode.SelectSingleNode("Type").InnerText;

            try
            {
                // Enum.Parse accepts a member name, case-sensitive, or a numeric string. Anything
                // else is rethrown with the offending type name.
                this.dataFile.Type = (YapDataTypes)Enum.Parse(typeof(YapDataTypes), typeName);
            }
            catch
            {
                throw new Exception("Nieznany typ danych: " + typeName);
            }

            // Holds the selected device's MovieID as text, or empty when no device matched W.
            this.dataFile.PlayList.DeviceID = this.GetMovieId();

            // Items are handled in document order. A repeated playlist name replaces the earlier
            // list, and an unknown name throws after earlier items were already applied.
            foreach (XmlNode itemNode in fileNode.SelectSingleNode("Data").SelectNodes("Item"))
            {
                string playListName = itemNode.SelectSingleNode("Name").InnerText;
                switch (playListName)
                {
                    case "FullScreenPlayList":
                        this.dataFile.PlayList.FullScreenPlayList = this.ParseScreenPlayList(itemNode.SelectSingleNode("Items"));
                        break;
                    case "ContextScreenPlayList":
                        this.dataFile.PlayList.ContextScreenPlayList = this.ParseScreenPlayList(itemNode.SelectSingleNode("Items"));
                        break;
                    case "PluPlayList":
                        this.dataFile.PlayList.PluPlayListList = this.ParsePluPlayList(itemNode.SelectSingleNode("Items"));
                        // Saved for the first listed device. With W non-zero that is the device
                        // numbered W, and an empty device list makes the index throw.
                        this.SavePluPlayList(this.dataFile.PlayList.PluPlayListList, dataFile.DeviceList[0]);
                        break;
                    default:
                        throw new Exception("Nieznanna playlista: " + playListName);
                }
            }

        }

        /// <summary>
        /// Stores a PLU playlist under applicationPath\PlayListPluTmp\&lt;MovieID&gt;\PLU: the
        /// folder is emptied, each referenced media file is copied into it, and the XML index
        /// PluPlayList.tmp records the copied paths and PLU numbers. LoadPluPlayList reads this
        /// same layout, so element names must match there. Errors are logged, not thrown, so the
        /// import goes on after a failed save.
        /// </summary>
        private void SavePluPlayList(List<IYapSmEth_PlayListPLUItem> playListItems, IYapSmEth_Device device)
        {
            string sciezkaTemp = "";
            
            sciezkaTemp = this.applicationPath + @"\PlayListPluTmp";

            string nazwaPluPlyaListy = "PluPlayList.tmp";
            
            try
            {

                if (!Directory.Exists(sciezkaTemp))
                {
                    Directory.CreateDirectory(sciezkaTemp);
                }

                // One folder per MovieID keeps playlists of different MovieIDs apart; devices with
                // the same MovieID share a folder.
                sciezkaTemp = sciezkaTemp + @"\" + device.MovieID.ToString();

                if (!Directory.Exists(sciezkaTemp))
                {
                    Directory.CreateDirectory(sciezkaTemp);
                }

                sciezkaTemp += @"\PLU";

                if (!Directory.Exists(sciezkaTemp))
                {
                    Directory.CreateDirectory(sciezkaTemp);
                }

                // Old files are removed so media from a previous playlist does not remain.
                // Deletion errors are ignored here; a copy that then fails is caught by the outer
                // handler.
                try
                {
                    DirectoryInfo di = new DirectoryInfo(sciezkaTemp);

                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                }
                catch
                {
                }



                this.xmlDocument = new XmlDocument();

                XmlNode declaration = this.xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
                this.xmlDocument.AppendChild(declaration);

                XmlNode fileNode = this.xmlDocument.CreateElement("File");
                this.xmlDocument.AppendChild(fileNode);

                XmlNode itemNode = null;
                XmlNode childNode = null;
                string copiedFile = "";

                foreach (IYapSmEth_PlayListPLUItem playListItem in playListItems)
                {
                    itemNode = this.xmlDocument.CreateElement("Item");
                    fileNode.AppendChild(itemNode);

                    // Reset for each element, so a missing or empty source writes empty VideoFile
                    // or HtmlFile text instead of a path left over from the previous item.
                    copiedFile = "";
                    //VideoFile
                    {
                        if (playListItem.VideoFile != "")
                        {
                            if (!File.Exists(playListItem.VideoFile))
                            {
                                this.log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Brak pliku video: " + playListItem.VideoFile);
                            }
                            else
                            {
                                // Files are copied by name only. Two items whose different sources
                                // share a file name end up with the later copy, and both index
                                // entries point to it.
                                copiedFile = sciezkaTemp + @"\" + Path.GetFileName(playListItem.VideoFile);
                                if (File.Exists(copiedFile))
                                {
                                    File.Delete(copiedFile);
                                }
                                File.Copy(playListItem.VideoFile, copiedFile);
                            }
                        }

                        childNode = this.xmlDocument.CreateElement("VideoFile");
                        childNode.AppendChild(this.xmlDocument.CreateTextNode(copiedFile));
                        itemNode.AppendChild(childNode);
                    }

                    copiedFile = "";
                    //HtmlFile
                    {
                        if (playListItem.HtmlFile != "")
                        {
                            if (!File.Exists(playListItem.HtmlFile))
                            {
                                this.log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Brak pliku obrazka: " + playListItem.HtmlFile);
                            }
                            else
                            {
                                copiedFile = sciezkaTemp + @"\" + Path.GetFileName(playListItem.HtmlFile);
                                if (File.Exists(copiedFile))
                                {
                                    File.Delete(copiedFile);
                                }
                                File.Copy(playListItem.HtmlFile, copiedFile);
                            }
                        }

                        childNode = this.xmlDocument.CreateElement("HtmlFile");
                        childNode.AppendChild(this.xmlDocument.CreateTextNode(copiedFile));
                        itemNode.AppendChild(childNode);
                    }

                    XmlNode pluPlayListNode = this.xmlDocument.CreateElement("PluPlayList");
                    itemNode.AppendChild(pluPlayListNode);
                    // Each PLU is written as Item/PLU under PluPlayList, the shape LoadPluPlayList
                    // expects; the input XML uses PluList for the same data.
                    foreach (IYapSMEth_PlayListPlu playListPlu in playListItem.PluList)
                    {
                        XmlNode pluNode = this.xmlDocument.CreateElement("PLU");
                        pluNode.AppendChild(xmlDocument.CreateTextNode(playListPlu.Plu));

                        childNode = this.xmlDocument.CreateElement("Item");
                        childNode.AppendChild(pluNode);
                        pluPlayListNode.AppendChild(childNode);
                    }
                }

                // The index is saved only after all copies succeed. An exception partway through
                // leaves copied files without a new index.
                this.xmlDocument.Save(sciezkaTemp + @"\" + nazwaPluPlyaListy);

            }
            catch (Exception ex)
            {
                string message = "Bł\u0105d wykonania kopi play listy dla plu: " + ex.Message;

                
                this.log.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, this.inputFile, "", "", message);
            }
        }

        /// <summary>
        /// Reads the index that SavePluPlayList wrote for the device's MovieID and flattens it.
        /// Each PLU of each item becomes its own PlayListItem, holding that one PLU plus the item's
        /// video and HTML paths, keyed by the PLU number. Errors are logged as warnings and
        /// whatever was loaded is returned.
        /// </summary>
        Hashtable LoadPluPlayList(IYapSmEth_Device device)
        {
            Hashtable playList = new Hashtable();

            string sciezkaTemp;

            sciezkaTemp = this.applicationPath + @"\PlayListPluTmp";
            sciezkaTemp = sciezkaTemp + @"\" + device.MovieID.ToString();
            sciezkaTemp += @"\PLU";

            string nazwaPluPlyaListy = "PluPlayList.tmp";
            
            try
            {

                // A missing index gives an empty table without any log entry.
                if (File.Exists(sciezkaTemp + @"\" + nazwaPluPlyaListy))
                {
                    xmlDocument = new XmlDocument();


                    xmlDocument.Load(sciezkaTemp + @"\" + nazwaPluPlyaListy);

                    XmlNode fileNode = xmlDocument.SelectSingleNode("File");

                    string 
                        videoFile = "",
                        htmlFile = "";

                    IYapSMEth_PlayListPlu playListPlu = null;

                    long pluNumber = 0;

                    foreach (XmlNode itemNode in fileNode.SelectNodes("Item"))
                    {

                        videoFile = itemNode.SelectSingleNode("VideoFile").InnerText;
                        htmlFile = itemNode.SelectSingleNode("HtmlFile").InnerText;

                        IYapSmEth_PlayListPLUItem playListItem = null;

                        foreach (XmlNode childNode in itemNode.SelectSingleNode("PluPlayList").SelectNodes("Item"))
                        {
                            playListItem = new PlayListItem();
                            playListItem.HtmlFile = htmlFile;
                            playListItem.VideoFile = videoFile;

                            playListPlu = new PlayListPluEntry();
                            playListPlu.Plu = childNode.SelectSingleNode("PLU").InnerText;

                            playListItem.PluList.Add(playListPlu);

                            // The key goes through Int64, so leading zeros are dropped: 000123 and
                            // 123 map to the same key. A non-numeric PLU throws FormatException.
                            pluNumber = Convert.ToInt64(playListPlu.Plu);

                            // Hashtable.Add throws on a repeated PLU. The catch then logs a
                            // warning, and the table returns with only the entries added before
                            // the duplicate.
                            playList.Add(pluNumber.ToString(), playListItem);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                string message = "Bł\u0105d odczytu playlisty dla PLU: " + ex.Message;

                this.log.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, this.inputFile, device.Adres, "", message);
            }

            return playList;
        }

        /// <summary>
        /// Each Item must have all six child elements. A missing one causes a
        /// NullReferenceException and a malformed date or number a FormatException; both are
        /// rethrown with a screen-playlist message. DateTime.Parse uses the current culture, so
        /// date text must match the machine's format.
        /// </summary>
        List<IYapSmEth_PlayListScreenItem> ParseScreenPlayList(XmlNode o)
        {
            XmlNode itemsNode = o;

            List<IYapSmEth_PlayListScreenItem> items = new List<IYapSmEth_PlayListScreenItem>();

            try
            {
                IYapSmEth_PlayListScreenItem screenItem;
                foreach (XmlNode itemNode in itemsNode.SelectNodes("Item"))
                {
                    screenItem = new PlayListScreenEntry();
                    screenItem.EndDateTime = DateTime.Parse(itemNode.SelectSingleNode("EndDateTime").InnerText);
                    screenItem.StartDateTime = DateTime.Parse(itemNode.SelectSingleNode("StartDateTime").InnerText);
                    screenItem.FileNumber = int.Parse(itemNode.SelectSingleNode("FileNumber").InnerText);
                    screenItem.HtmlFile = itemNode.SelectSingleNode("HtmlFile").InnerText;
                    screenItem.VideoFile = itemNode.SelectSingleNode("VideoFile").InnerText;
                    screenItem.Delay = int.Parse(itemNode.SelectSingleNode("Delay").InnerText);
                    items.Add(screenItem);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("B\u0142\u0105d generowanie listy pozycji z dla playlisty (Screen): " + ex.Message + Environment.NewLine, ex);
            }

            return items;
        }

        /// <summary>
        /// Reads Items/Item elements, each with HtmlFile, VideoFile and a PluList of Item/PLU
        /// entries. Missing elements throw and are rethrown with a PLU-playlist message.
        /// </summary>
        List<IYapSmEth_PlayListPLUItem> ParsePluPlayList(XmlNode o)
        {
            XmlNode itemsNode = o;


            List<IYapSmEth_PlayListPLUItem> items = new List<IYapSmEth_PlayListPLUItem>();

            try
            {
                IYapSmEth_PlayListPLUItem playListItem;
                foreach (XmlNode itemNode in itemsNode.SelectNodes("Item"))
                {
                    playListItem = new PlayListItem();
                    playListItem.HtmlFile = itemNode.SelectSingleNode("HtmlFile").InnerText;
                    playListItem.VideoFile = itemNode.SelectSingleNode("VideoFile").InnerText;

                    foreach (XmlNode pluNode in itemNode.SelectSingleNode("PluList").SelectNodes("Item"))
                    {
                        IYapSMEth_PlayListPlu playListPlu;
                        playListPlu = new PlayListPluEntry();
                        playListPlu.Plu = pluNode.SelectSingleNode("PLU").InnerText;

                        playListItem.PluList.Add(playListPlu);
                    }
                    // An item without any PLU is logged as a warning and left out, so the returned
                    // list can be shorter than the input.
                    if (playListItem.PluList.Count == 0)
                    {
                        this.log.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, this.inputFile, "", "", "Brak listy plu dla medi\u00F3w.");
                    }
                    else
                    {
                        items.Add(playListItem);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("B\u0142\u0105d generowanie listy pozycji z dla playlisty (PLU): " + ex.Message + Environment.NewLine, ex);
            }

            return items;
        }

        /// <summary>
        /// Performs no check and returns immediately.
        /// </summary>
        public void DeviceOnLineCheck()
        {
        }

        #endregion
    }
}
