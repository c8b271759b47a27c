using System;

namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPのラベルタイプ
    /// </summary>
    [Flags]
    public enum YapDigiSMFTPLabelTypes
    {
        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0,

        #region 3DigiBooleanInput
        /// <summary>T1</summary>
        T1 = 1,
        /// <summary>T2</summary>
        T2 = 2,
        /// <summary>T3</summary>
        T3 = 3,
        /// <summary>T4</summary>
        T4 = 4,
        /// <summary>T5</summary>
        T5 = 5,
        /// <summary>T6</summary>
        T6 = 6,
        /// <summary>T7</summary>
        T7 = 7,
        /// <summary>T8</summary>
        T8 = 8,
        /// <summary>T9</summary>
        T9 = 9,
        /// <summary>T10</summary>
        T10 = 10,
        /// <summary>T11</summary>
        T11 = 11,
        /// <summary>T12</summary>
        T12 = 12,
        /// <summary>S</summary>
        S = 13,
        /// <summary>A</summary>
        A = 14,
        /// <summary>B</summary>
        B = 15,
        /// <summary>C</summary>
        C = 16,
        #endregion

        #region 3DigiFunctionInput
        /// <summary>F1</summary>
        F1 = 17,
        /// <summary>F2</summary>
        F2 = 18,
        /// <summary>F3</summary>
        F3 = 19,
        /// <summary>F4</summary>
        F4 = 20,
        /// <summary>F5</summary>
        F5 = 21,
        /// <summary>F6</summary>
        F6 = 22,
        /// <summary>F7</summary>
        F7 = 23,
        /// <summary>F8</summary>
        F8 = 24,
        /// <summary>F9</summary>
        F9 = 25,
        /// <summary>F10</summary>
        F10 = 26,
        /// <summary>F11</summary>
        F11 = 27,
        /// <summary>F12</summary>
        F12 = 28,
        /// <summary>F13</summary>
        F13 = 29,
        /// <summary>F14</summary>
        F14 = 30,
        /// <summary>F15</summary>
        F15 = 31,
        /// <summary>F16</summary>
        F16 = 32,
        /// <summary>F17</summary>
        F17 = 33,
        /// <summary>F18</summary>
        F18 = 34,
        /// <summary>F19</summary>
        F19 = 35,
        /// <summary>F20</summary>
        F20 = 36,
        /// <summary>F21</summary>
        F21 = 37,
        /// <summary>F22</summary>
        F22 = 38,
        /// <summary>F23</summary>
        F23 = 39,
        /// <summary>F24</summary>
        F24 = 40,
        /// <summary>F25</summary>
        F25 = 41,
        /// <summary>F26</summary>
        F26 = 42,
        /// <summary>F27</summary>
        F27 = 43,
        /// <summary>F28</summary>
        F28 = 44,
        /// <summary>F29</summary>
        F29 = 45,
        /// <summary>F30</summary>
        F30 = 46,
        /// <summary>F31</summary>
        F31 = 47,
        /// <summary>F32</summary>
        F32 = 48,
        /// <summary>F33</summary>
        F33 = 49,
        /// <summary>F34</summary>
        F34 = 50,
        /// <summary>F35</summary>
        F35 = 51,
        /// <summary>F36</summary>
        F36 = 52,
        /// <summary>F37</summary>
        F37 = 53,
        /// <summary>F38</summary>
        F38 = 54,
        /// <summary>F39</summary>
        F39 = 55,
        /// <summary>F40</summary>
        F40 = 56,
        /// <summary>F41</summary>
        F41 = 57,
        /// <summary>F42</summary>
        F42 = 58,
        /// <summary>F43</summary>
        F43 = 59,
        /// <summary>F44</summary>
        F44 = 60,
        /// <summary>F45</summary>
        F45 = 61,
        /// <summary>F46</summary>
        F46 = 62,
        /// <summary>F47</summary>
        F47 = 63,
        /// <summary>F48</summary>
        F48 = 64,
        /// <summary>F49</summary>
        F49 = 65,
        /// <summary>F50</summary>
        F50 = 66,
        /// <summary>F51</summary>
        F51 = 67,
        /// <summary>F52</summary>
        F52 = 68,
        /// <summary>F53</summary>
        F53 = 69,
        /// <summary>F54</summary>
        F54 = 70,
        /// <summary>F55</summary>
        F55 = 71,
        /// <summary>F56</summary>
        F56 = 72,
        /// <summary>F57</summary>
        F57 = 73,
        /// <summary>F58</summary>
        F58 = 74,
        /// <summary>F59</summary>
        F59 = 75,
        /// <summary>F60</summary>
        F60 = 76,
        /// <summary>F61</summary>
        F61 = 77,
        /// <summary>F62</summary>
        F62 = 78,
        /// <summary>F63</summary>
        F63 = 79,
        /// <summary>F64</summary>
        F64 = 80,
        /// <summary>F65</summary>
        F65 = 81,
        /// <summary>F66</summary>
        F66 = 82,
        /// <summary>F67</summary>
        F67 = 83,
        /// <summary>F68</summary>
        F68 = 84,
        /// <summary>F69</summary>
        F69 = 85,
        /// <summary>F70</summary>
        F70 = 86,
        /// <summary>F71</summary>
        F71 = 87,
        /// <summary>F72</summary>
        F72 = 88,
        /// <summary>F73</summary>
        F73 = 89,
        /// <summary>F74</summary>
        F74 = 90,
        /// <summary>F75</summary>
        F75 = 91,
        /// <summary>F76</summary>
        F76 = 92,
        /// <summary>F77</summary>
        F77 = 93,
        /// <summary>F78</summary>
        F78 = 94,
        /// <summary>F79</summary>
        F79 = 95,
        /// <summary>F80</summary>
        F80 = 96,
        /// <summary>F81</summary>
        F81 = 97,
        /// <summary>F82</summary>
        F82 = 98,
        /// <summary>F83</summary>
        F83 = 99,
        /// <summary>F84</summary>
        F84 = 100,
        /// <summary>F85</summary>
        F85 = 101,
        /// <summary>F86</summary>
        F86 = 102,
        /// <summary>F87</summary>
        F87 = 103,
        /// <summary>F88</summary>
        F88 = 104,
        /// <summary>F89</summary>
        F89 = 105,
        /// <summary>F90</summary>
        F90 = 106,
        /// <summary>F91</summary>
        F91 = 107,
        /// <summary>F92</summary>
        F92 = 108,
        /// <summary>F93</summary>
        F93 = 109,
        /// <summary>F94</summary>
        F94 = 110,
        /// <summary>F95</summary>
        F95 = 111,
        /// <summary>F96</summary>
        F96 = 112,
        /// <summary>F97</summary>
        F97 = 113,
        /// <summary>F98</summary>
        F98 = 114,
        /// <summary>F99</summary>
        F99 = 115
        #endregion
    }
}
