/*
 * Implements IYapSmEth_Plu as a mutable record of one Plu: numbers, flags, barcode and label
 * types, Rabat thresholds and time windows, a unit symbol, and two lists of IYapDataTextAndFont
 * entries. Every property stores and returns its backing field unchanged, with no validation,
 * conversion or change tracking. Keeping related values consistent is therefore left to whoever
 * fills and reads the record.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;

namespace PluData
{
    internal class PluRecord : IYapSmEth_Plu
    {
        /// <summary>
        /// _Action is a plain int with no enum or range; it starts at 0 and any value is accepted.
        /// </summary>
        private int _Action;
        /// <summary>
        /// Enum fields such as this one start at the enum's underlying zero value, whether or not a
        /// member is named for it, until a caller sets them.
        /// </summary>
        private Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.YapSmEth_EanTypes _BarCodeTyp;
        /// <summary>
        /// Stored as a whole int, with no scaling or rounding here, so any fractional amount must
        /// be encoded by the caller.
        /// </summary>
        private int _CenaJednostkowa;
        /// <summary>
        /// The four bool flags below all start false.
        /// </summary>
        private bool _CzyDrukowacPakowanoDnia;
        private bool _CzyDrukowacSpozycDoDnia;
        private bool _CzyDrukowacSprzedazDoDnia;
        private bool _CzyWazony;
        private string _EANNumer;
        private Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.YapSmEth_LabelFormatTypes _EtykietaTyp;
        private int _GrupaNumer;
        private int _FunctionKeyNumber;
        private List<IYapDataTextAndFont> _NazwaLista;
        private int _NumerPlu;
        /// <summary>
        /// Ten separate int fields rather than an array; each starts at 0 and is read and written
        /// on its own, so code handling all of them has to name each one.
        /// </summary>
        private int _NumerRysunku1;
        private int _NumerRysunku2;
        private int _NumerRysunku3;
        private int _NumerRysunku4;
        private int _NumerRysunku5;
        private int _NumerRysunku6;
        private int _NumerRysunku7;
        private int _NumerRysunku8;
        private int _NumerRysunku9;
        private int _NumerRysunku10;
        /// <summary>
        /// PakowanoDnia and PakowanoOGodzinie, like SprzedazDoDnia and SprzedazDoGodziny, are
        /// stored separately as an int starting at 0 and a TimeSpan starting at TimeSpan.Zero;
        /// nothing links or checks one against the other.
        /// </summary>
        private int _PakowanoDnia;
        private TimeSpan _PakowanoOGodzinie;
        private YapSmEth_RabatPrzekreslenieTypes _RabatPrzekreslenieTyp;
        /// <summary>
        /// Two threshold and value pairs of ints, each starting at 0; no ordering between
        /// Rabat1Prog and Rabat2Prog is enforced.
        /// </summary>
        private int _Rabat1Prog;
        private int _Rabat1ProgWartosc;
        private int _Rabat2Prog;
        private int _Rabat2ProgWartosc;
        /// <summary>
        /// All four Rabat window fields are DateTime and start at default(DateTime), which equals
        /// DateTime.MinValue. The Godzina pair keeps a full date as well as a time, and nothing
        /// here strips either part.
        /// </summary>
        private DateTime _RabatDataRozpoczecia;
        private DateTime _RabatDataZakonczenia;
        private DateTime _RabatGodzinaRozpoczecia;
        private DateTime _RabatGodzinaZakonczenia;
        private YapSmEth_RabatTypes _RabatTyp;
        private List<IYapDataTextAndFont> _SkladnikiLista;
        /// <summary>
        /// StockDay is an independent int starting at 0; nothing ties it to PakowanoDnia or
        /// SprzedazDoDnia.
        /// </summary>
        private int _StockDay;
        private int _SprzedazDoDnia;
        private TimeSpan _SprzedazDoGodziny;
        /// <summary>
        /// Not set in the constructor, so it reads as null, not an empty string, until assigned.
        /// </summary>
        private string _SymbolJednostki;
        /// <summary>
        /// Stored as a whole int, so any unit or scaling is fixed outside this class.
        /// </summary>
        private int _TaraIlosc;

        /// <summary>
        /// Only the two lists need creating here. Value-type fields already default to 0, false,
        /// TimeSpan.Zero or DateTime.MinValue, and the string fields stay null.
        /// </summary>
        public PluRecord()
        {
            _NazwaLista = new List<IYapDataTextAndFont>();
            _SkladnikiLista = new List<IYapDataTextAndFont>();
        }

        public int Action
        {
            get
            {
                return _Action;
            }
            set
            {
                _Action = value;
            }
        }

        /// <summary>
        /// The setter accepts any value of the enum type, including an int cast to it that matches
        /// no named member.
        /// </summary>
        public Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.YapSmEth_EanTypes BarCodeTyp
        {
            get
            {
                return _BarCodeTyp;
            }
            set
            {
                _BarCodeTyp = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including zero or negative.
        /// </summary>
        public int CenaJednostkowa
        {
            get
            {
                return _CenaJednostkowa;
            }
            set
            {
                _CenaJednostkowa = value;
            }
        }

        public bool CzyDrukowacPakowanoDnia
        {
            get
            {
                return _CzyDrukowacPakowanoDnia;
            }
            set
            {
                _CzyDrukowacPakowanoDnia = value;
            }
        }

        public bool CzyDrukowacSpozycDoDnia
        {
            get
            {
                return _CzyDrukowacSpozycDoDnia;
            }
            set
            {
                _CzyDrukowacSpozycDoDnia = value;
            }
        }

        public bool CzyDrukowacSprzedazDoDnia
        {
            get
            {
                return _CzyDrukowacSprzedazDoDnia;
            }
            set
            {
                _CzyDrukowacSprzedazDoDnia = value;
            }
        }

        /// <summary>
        /// CzyWazony is a standalone flag; setting it changes no other field.
        /// </summary>
        public bool CzyWazony
        {
            get
            {
                return _CzyWazony;
            }
            set
            {
                _CzyWazony = value;
            }
        }

        /// <summary>
        /// BarCodeDane is the only property whose backing field has a different name: it reads and
        /// writes _EANNumer.
        /// </summary>
        public string BarCodeDane
        {
            get
            {
                return _EANNumer;
            }
            set
            {
                _EANNumer = value;
            }
        }

        /// <summary>
        /// As with BarCodeTyp, there is no check that the value is a defined member of the enum.
        /// </summary>
        public Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.YapSmEth_LabelFormatTypes EtykietaTyp
        {
            get
            {
                return _EtykietaTyp;
            }
            set
            {
                _EtykietaTyp = value;
            }
        }

        public int GrupaNumer
        {
            get
            {
                return _GrupaNumer;
            }
            set
            {
                _GrupaNumer = value;
            }
        }

        public int FunctionKeyNumber
        {
            get
            {
                return _FunctionKeyNumber;
            }
            set
            {
                _FunctionKeyNumber = value;
            }
        }

        /// <summary>
        /// Returns the live list, so callers add or remove entries in place. The setter replaces
        /// the reference and accepts null, after which the getter returns null.
        /// </summary>
        public List<IYapDataTextAndFont> NazwaLista
        {
            get
            {
                return _NazwaLista;
            }
            set
            {
                _NazwaLista = value;
            }
        }

        /// <summary>
        /// NumerPlu is a plain int starting at 0; nothing here checks that it is unique among
        /// records.
        /// </summary>
        public int NumerPlu
        {
            get
            {
                return _NumerPlu;
            }
            set
            {
                _NumerPlu = value;
            }
        }

        public int NumerRysunku1
        {
            get
            {
                return _NumerRysunku1;
            }
            set
            {
                _NumerRysunku1 = value;
            }
        }

        public int NumerRysunku2
        {
            get
            {
                return _NumerRysunku2;
            }
            set
            {
                _NumerRysunku2 = value;
            }
        }

        public int NumerRysunku3
        {
            get
            {
                return _NumerRysunku3;
            }
            set
            {
                _NumerRysunku3 = value;
            }
        }

        public int NumerRysunku4
        {
            get
            {
                return _NumerRysunku4;
            }
            set
            {
                _NumerRysunku4 = value;
            }
        }

        public int NumerRysunku5
        {
            get
            {
                return _NumerRysunku5;
            }
            set
            {
                _NumerRysunku5 = value;
            }
        }

        public int NumerRysunku6
        {
            get
            {
                return _NumerRysunku6;
            }
            set
            {
                _NumerRysunku6 = value;
            }
        }

        public int NumerRysunku7
        {
            get
            {
                return _NumerRysunku7;
            }
            set
            {
                _NumerRysunku7 = value;
            }
        }

        public int NumerRysunku8
        {
            get
            {
                return _NumerRysunku8;
            }
            set
            {
                _NumerRysunku8 = value;
            }
        }

        public int NumerRysunku9
        {
            get
            {
                return _NumerRysunku9;
            }
            set
            {
                _NumerRysunku9 = value;
            }
        }

        public int NumerRysunku10
        {
            get
            {
                return _NumerRysunku10;
            }
            set
            {
                _NumerRysunku10 = value;
            }
        }

        public int PakowanoDnia
        {
            get
            {
                return _PakowanoDnia;
            }
            set
            {
                _PakowanoDnia = value;
            }
        }

        /// <summary>
        /// A TimeSpan, not a DateTime, so it carries no date; negative or multi-day values are
        /// stored as given.
        /// </summary>
        public TimeSpan PakowanoOGodzinie
        {
            get
            {
                return _PakowanoOGodzinie;
            }
            set
            {
                _PakowanoOGodzinie = value;
            }
        }

        public YapSmEth_RabatPrzekreslenieTypes RabatPrzekreslenieTyp
        {
            get
            {
                return _RabatPrzekreslenieTyp;
            }
            set
            {
                _RabatPrzekreslenieTyp = value;
            }
        }

        public int Rabat1Prog
        {
            get
            {
                return _Rabat1Prog;
            }
            set
            {
                _Rabat1Prog = value;
            }
        }

        public int Rabat1ProgWartosc
        {
            get
            {
                return _Rabat1ProgWartosc;
            }
            set
            {
                _Rabat1ProgWartosc = value;
            }
        }

        public int Rabat2Prog
        {
            get
            {
                return _Rabat2Prog;
            }
            set
            {
                _Rabat2Prog = value;
            }
        }

        public int Rabat2ProgWartosc
        {
            get
            {
                return _Rabat2ProgWartosc;
            }
            set
            {
                _Rabat2ProgWartosc = value;
            }
        }

        /// <summary>
        /// There is no check that RabatDataZakonczenia falls on or after this value, and an unset
        /// start stays DateTime.MinValue.
        /// </summary>
        public DateTime RabatDataRozpoczecia
        {
            get
            {
                return _RabatDataRozpoczecia;
            }
            set
            {
                _RabatDataRozpoczecia = value;
            }
        }

        public DateTime RabatDataZakonczenia
        {
            get
            {
                return _RabatDataZakonczenia;
            }
            set
            {
                _RabatDataZakonczenia = value;
            }
        }

        public DateTime RabatGodzinaRozpoczecia
        {
            get
            {
                return _RabatGodzinaRozpoczecia;
            }
            set
            {
                _RabatGodzinaRozpoczecia = value;
            }
        }

        public DateTime RabatGodzinaZakonczenia
        {
            get
            {
                return _RabatGodzinaZakonczenia;
            }
            set
            {
                _RabatGodzinaZakonczenia = value;
            }
        }

        /// <summary>
        /// RabatTyp and RabatPrzekreslenieTyp are independent enum values; setting one changes
        /// neither the other nor any Rabat threshold.
        /// </summary>
        public YapSmEth_RabatTypes RabatTyp
        {
            get
            {
                return _RabatTyp;
            }
            set
            {
                _RabatTyp = value;
            }
        }

        /// <summary>
        /// Behaves like NazwaLista: the live list is returned, and the setter swaps the reference
        /// without copying.
        /// </summary>
        public List<IYapDataTextAndFont> SkladnikiLista
        {
            get
            {
                return _SkladnikiLista;
            }
            set
            {
                _SkladnikiLista = value;
            }
        }

        public int StockDay
        {
            get
            {
                return _StockDay;
            }
            set
            {
                _StockDay = value;
            }
        }

        public int SprzedazDoDnia
        {
            get
            {
                return _SprzedazDoDnia;
            }
            set
            {
                _SprzedazDoDnia = value;
            }
        }

        /// <summary>
        /// Like PakowanoOGodzinie, any TimeSpan is stored unchanged.
        /// </summary>
        public TimeSpan SprzedazDoGodziny
        {
            get
            {
                return _SprzedazDoGodziny;
            }
            set
            {
                _SprzedazDoGodziny = value;
            }
        }

        public string SymbolJednostki
        {
            get
            {
                return _SymbolJednostki;
            }
            set
            {
                _SymbolJednostki = value;
            }
        }

        public int TaraIlosc
        {
            get
            {
                return _TaraIlosc;
            }
            set
            {
                _TaraIlosc = value;
            }
        }
    }
}
