/*
 * Decodes a raw specification message into numbered fields whose bits are scattered across the
 * payload. The constructor fills a table that maps each spec number and bit rank to a nibble index
 * and a bit inside that nibble. ProcessJob reads a header from bytes 3 to 5 and splits every byte
 * from index 6 on into two nibbles, low nibble first. For each spec number it then gathers that
 * spec's bits through the table and turns them into a value. Most values are plain binary, a
 * listed set is rendered as decimal digits per four-bit group, and two are reduced by one. Any
 * exception during decoding marks the result as corrupted instead of leaving the method.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
using System.Collections;
using System.Data;

namespace App.SpecDecoding
{
    /// <summary>
    /// Overrides ProcessJob from YapDigiSMTCPAbstractDecodeJob. The only state kept between calls
    /// is InstructionSet, which the constructor fills and ProcessJob reads but never changes; each
    /// ProcessJob call builds and returns its own result object.
    /// </summary>
    internal sealed class SpecificationDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Lookup table with one row per decoded bit. A spec's value is the concatenation of its
        /// rows' bits ordered by SpecOrder, so editing a row changes which payload bit feeds that
        /// spec. ProcessJob only looks up SpecNo 0 to 798 and 9999, so a row with any other SpecNo
        /// would never be read.
        /// </summary>
        DataTable InstructionSet;

        /// <summary>
        /// Passes driver to the base class and then builds the whole table. The order in which rows
        /// are added does not affect decoding, because ProcessJob sorts each spec's rows by
        /// SpecOrder before reading them.
        /// </summary>
        public SpecificationDecodeJob(YapDigiAbstractDevice driver)
            : base(driver)
        {
            // ProcessJob filters on "SpecNo", sorts on "SpecOrder" and reads "HexLocation" and
            // "BitLocation" by name, so renaming a column here would break those strings; the
            // table name itself is not used by the lookups.
            InstructionSet = new DataTable("InstructionSet");
            // The spec number that ProcessJob matches against its loop counter. A spec with
            // several rows gets a multi-bit value, and a spec with one row decodes as 0 or 1.
            InstructionSet.Columns.Add("SpecNo", typeof(int));
            // Bit rank within the spec: SpecOrder 0 becomes the least significant bit of the
            // assembled value and each higher rank is one place more significant. Ranks are only
            // compared, so a gap in the numbering just moves the following bits down one place
            // instead of leaving a zero bit.
            InstructionSet.Columns.Add("SpecOrder", typeof(int));
            // An index into the nibble array that ProcessJob builds, not into input. Nibble n sits
            // in input[6 + n / 2], as the low half of that byte when n is even and the high half
            // when n is odd; for example 228 is the low nibble of input[120].
            InstructionSet.Columns.Add("HexLocation", typeof(int));
            // Bit inside that nibble, from 0 for the least significant to 3 for the most. Every
            // row here uses 0 to 3, and ProcessJob reads the bit from a four-character binary
            // string, so a larger value would index past that string and throw.
            InstructionSet.Columns.Add("BitLocation", typeof(int));
            // Spec 0 takes bits 0 to 3 of nibble 0 and bit 0 of nibble 1, which are the low five
            // bits of input[6]. For input[6] = 0x3C the nibbles are 'C' (1100) and '3' (0011), the
            // collected bits are 11100, and spec 0 decodes as 28.
            InstructionSet.Rows.Add(0,0,0,0);
            InstructionSet.Rows.Add(0,1,0,1);
            InstructionSet.Rows.Add(0,2,0,2);
            InstructionSet.Rows.Add(0,3,0,3);
            InstructionSet.Rows.Add(0,4,1,0);
            InstructionSet.Rows.Add(1,0,1,1);
            InstructionSet.Rows.Add(1,1,1,2);
            // A spec's bits need not be adjacent: spec 1 takes its two low bits from bits 1 and 2
            // of nibble 1 (bits 5 and 6 of input[6]) and its top bit from nibble 228, the low half
            // of input[120].
            InstructionSet.Rows.Add(1,2,228,0);
            InstructionSet.Rows.Add(2,0,1,3);
            // Spec 3 reads all of nibble 2 as ranks 0 to 3 and nibble 3 as ranks 4 to 7, which
            // together are the whole of input[7]. Because 3 is in ProcessJob's decimal list it is
            // rendered digit by digit: input[7] = 0x12 gives groups 1 and 2, joined as 21 rather
            // than the binary 18.
            InstructionSet.Rows.Add(3,0,2,0);
            InstructionSet.Rows.Add(3,1,2,1);
            InstructionSet.Rows.Add(3,2,2,2);
            InstructionSet.Rows.Add(3,3,2,3);
            InstructionSet.Rows.Add(3,4,3,0);
            InstructionSet.Rows.Add(3,5,3,1);
            InstructionSet.Rows.Add(3,6,3,2);
            InstructionSet.Rows.Add(3,7,3,3);
            InstructionSet.Rows.Add(4,0,4,0);
            InstructionSet.Rows.Add(4,1,4,1);
            InstructionSet.Rows.Add(4,2,4,2);
            InstructionSet.Rows.Add(4,3,4,3);
            InstructionSet.Rows.Add(4,4,5,0);
            InstructionSet.Rows.Add(4,5,5,1);
            InstructionSet.Rows.Add(4,6,5,2);
            InstructionSet.Rows.Add(4,7,5,3);
            InstructionSet.Rows.Add(5,0,6,0);
            InstructionSet.Rows.Add(5,1,6,1);
            InstructionSet.Rows.Add(5,2,6,2);
            InstructionSet.Rows.Add(5,3,6,3);
            InstructionSet.Rows.Add(6,0,7,0);
            InstructionSet.Rows.Add(6,1,7,1);
            InstructionSet.Rows.Add(6,2,7,2);
            InstructionSet.Rows.Add(6,3,7,3);
            InstructionSet.Rows.Add(6,4,8,0);
            InstructionSet.Rows.Add(6,5,8,1);
            InstructionSet.Rows.Add(6,6,8,2);
            InstructionSet.Rows.Add(6,7,8,3);
            InstructionSet.Rows.Add(7,0,9,0);
            InstructionSet.Rows.Add(7,1,9,1);
            InstructionSet.Rows.Add(7,2,9,2);
            InstructionSet.Rows.Add(7,3,9,3);
            // Nibble 10 is shared between two specs: its bit 0 is spec 7's top bit, and bits 1 to
            // 3 become spec 8's three bits.
            InstructionSet.Rows.Add(7,4,10,0);
            InstructionSet.Rows.Add(8,0,10,1);
            InstructionSet.Rows.Add(8,1,10,2);
            InstructionSet.Rows.Add(8,2,10,3);
            // Spec 9 spans forty bits in the ten nibbles 11 through 20, which are input[11] to
            // input[16]. In the decimal path that makes ten groups, each adding one digit while
            // its value is at most 9.
            InstructionSet.Rows.Add(9,0,11,0);
            InstructionSet.Rows.Add(9,1,11,1);
            InstructionSet.Rows.Add(9,2,11,2);
            InstructionSet.Rows.Add(9,3,11,3);
            InstructionSet.Rows.Add(9,4,12,0);
            InstructionSet.Rows.Add(9,5,12,1);
            InstructionSet.Rows.Add(9,6,12,2);
            InstructionSet.Rows.Add(9,7,12,3);
            InstructionSet.Rows.Add(9,8,13,0);
            InstructionSet.Rows.Add(9,9,13,1);
            InstructionSet.Rows.Add(9,10,13,2);
            InstructionSet.Rows.Add(9,11,13,3);
            InstructionSet.Rows.Add(9,12,14,0);
            InstructionSet.Rows.Add(9,13,14,1);
            InstructionSet.Rows.Add(9,14,14,2);
            InstructionSet.Rows.Add(9,15,14,3);
            InstructionSet.Rows.Add(9,16,15,0);
            InstructionSet.Rows.Add(9,17,15,1);
            InstructionSet.Rows.Add(9,18,15,2);
            InstructionSet.Rows.Add(9,19,15,3);
            InstructionSet.Rows.Add(9,20,16,0);
            InstructionSet.Rows.Add(9,21,16,1);
            InstructionSet.Rows.Add(9,22,16,2);
            InstructionSet.Rows.Add(9,23,16,3);
            InstructionSet.Rows.Add(9,24,17,0);
            InstructionSet.Rows.Add(9,25,17,1);
            InstructionSet.Rows.Add(9,26,17,2);
            InstructionSet.Rows.Add(9,27,17,3);
            InstructionSet.Rows.Add(9,28,18,0);
            InstructionSet.Rows.Add(9,29,18,1);
            InstructionSet.Rows.Add(9,30,18,2);
            InstructionSet.Rows.Add(9,31,18,3);
            InstructionSet.Rows.Add(9,32,19,0);
            InstructionSet.Rows.Add(9,33,19,1);
            InstructionSet.Rows.Add(9,34,19,2);
            InstructionSet.Rows.Add(9,35,19,3);
            InstructionSet.Rows.Add(9,36,20,0);
            InstructionSet.Rows.Add(9,37,20,1);
            InstructionSet.Rows.Add(9,38,20,2);
            InstructionSet.Rows.Add(9,39,20,3);
            // Spec 10 takes ranks 0 to 3 from nibble 290, the low half of input[151], and the rest
            // from nibbles 21 and 22. In the decimal output the group from ranks 0 to 3 supplies
            // the leading digit, so the digits read as nibble 290, then 21, then 22.
            InstructionSet.Rows.Add(10,0,290,0);
            InstructionSet.Rows.Add(10,1,290,1);
            InstructionSet.Rows.Add(10,2,290,2);
            InstructionSet.Rows.Add(10,3,290,3);
            InstructionSet.Rows.Add(10,4,21,0);
            InstructionSet.Rows.Add(10,5,21,1);
            InstructionSet.Rows.Add(10,6,21,2);
            InstructionSet.Rows.Add(10,7,21,3);
            InstructionSet.Rows.Add(10,8,22,0);
            InstructionSet.Rows.Add(10,9,22,1);
            // Rank 11 is added before rank 10; the sort on SpecOrder in ProcessJob still places
            // rank 10's bit below rank 11's.
            InstructionSet.Rows.Add(10,11,22,3);
            InstructionSet.Rows.Add(10,10,22,2);
            InstructionSet.Rows.Add(11,0,23,0);
            InstructionSet.Rows.Add(11,1,23,1);
            InstructionSet.Rows.Add(12,0,23,2);
            InstructionSet.Rows.Add(13,0,23,3);
            InstructionSet.Rows.Add(14,0,24,0);
            InstructionSet.Rows.Add(14,1,24,1);
            InstructionSet.Rows.Add(15,0,24,2);
            InstructionSet.Rows.Add(16,0,25,0);
            InstructionSet.Rows.Add(16,1,25,1);
            InstructionSet.Rows.Add(16,2,25,2);
            InstructionSet.Rows.Add(17,0,26,0);
            InstructionSet.Rows.Add(17,1,26,1);
            InstructionSet.Rows.Add(18,0,26,2);
            InstructionSet.Rows.Add(19,0,26,3);
            InstructionSet.Rows.Add(19,1,238,1);
            InstructionSet.Rows.Add(20,0,27,0);
            InstructionSet.Rows.Add(21,0,27,1);
            InstructionSet.Rows.Add(22,0,27,2);
            InstructionSet.Rows.Add(22,1,231,1);
            InstructionSet.Rows.Add(23,0,27,3);
            // Spec 24 is the whole of input[20] (nibbles 28 and 29), and spec 25 below is the
            // whole of input[21]. Both are decoded as binary and then reduced by one in
            // ProcessJob.
            InstructionSet.Rows.Add(24,0,28,0);
            InstructionSet.Rows.Add(24,1,28,1);
            InstructionSet.Rows.Add(24,2,28,2);
            InstructionSet.Rows.Add(24,3,28,3);
            InstructionSet.Rows.Add(24,4,29,0);
            InstructionSet.Rows.Add(24,5,29,1);
            InstructionSet.Rows.Add(24,6,29,2);
            InstructionSet.Rows.Add(24,7,29,3);
            InstructionSet.Rows.Add(25,0,30,0);
            InstructionSet.Rows.Add(25,1,30,1);
            InstructionSet.Rows.Add(25,2,30,2);
            InstructionSet.Rows.Add(25,3,30,3);
            InstructionSet.Rows.Add(25,4,31,0);
            InstructionSet.Rows.Add(25,5,31,1);
            InstructionSet.Rows.Add(25,6,31,2);
            InstructionSet.Rows.Add(25,7,31,3);
            InstructionSet.Rows.Add(26,0,32,0);
            InstructionSet.Rows.Add(27,0,32,1);
            InstructionSet.Rows.Add(28,0,32,2);
            InstructionSet.Rows.Add(29,0,32,3);
            InstructionSet.Rows.Add(30,0,33,1);
            InstructionSet.Rows.Add(31,0,33,2);
            InstructionSet.Rows.Add(32,0,33,3);
            InstructionSet.Rows.Add(33,0,34,0);
            InstructionSet.Rows.Add(34,0,34,1);
            InstructionSet.Rows.Add(35,0,34,2);
            InstructionSet.Rows.Add(36,0,34,3);
            InstructionSet.Rows.Add(37,0,35,2);
            InstructionSet.Rows.Add(37,1,35,3);
            InstructionSet.Rows.Add(38,0,36,0);
            InstructionSet.Rows.Add(38,1,36,1);
            InstructionSet.Rows.Add(39,0,37,0);
            InstructionSet.Rows.Add(39,1,73,2);
            InstructionSet.Rows.Add(40,0,37,1);
            InstructionSet.Rows.Add(40,1,37,2);
            InstructionSet.Rows.Add(41,0,37,3);
            InstructionSet.Rows.Add(42,0,38,0);
            InstructionSet.Rows.Add(43,0,38,1);
            InstructionSet.Rows.Add(44,0,38,2);
            InstructionSet.Rows.Add(45,0,38,3);
            InstructionSet.Rows.Add(46,0,39,0);
            InstructionSet.Rows.Add(46,1,39,1);
            InstructionSet.Rows.Add(46,2,39,2);
            InstructionSet.Rows.Add(46,3,39,3);
            InstructionSet.Rows.Add(46,4,40,0);
            InstructionSet.Rows.Add(46,5,40,1);
            InstructionSet.Rows.Add(46,6,40,2);
            InstructionSet.Rows.Add(46,7,40,3);
            InstructionSet.Rows.Add(47,0,41,0);
            InstructionSet.Rows.Add(47,1,41,1);
            InstructionSet.Rows.Add(47,2,41,2);
            InstructionSet.Rows.Add(47,3,41,3);
            InstructionSet.Rows.Add(47,4,42,0);
            InstructionSet.Rows.Add(47,5,42,1);
            InstructionSet.Rows.Add(47,6,42,2);
            InstructionSet.Rows.Add(47,7,42,3);
            InstructionSet.Rows.Add(48,0,43,0);
            InstructionSet.Rows.Add(48,1,43,1);
            InstructionSet.Rows.Add(48,2,43,2);
            InstructionSet.Rows.Add(48,3,43,3);
            InstructionSet.Rows.Add(48,4,44,0);
            InstructionSet.Rows.Add(48,5,44,1);
            InstructionSet.Rows.Add(48,6,44,2);
            InstructionSet.Rows.Add(48,7,44,3);
            InstructionSet.Rows.Add(48,8,45,0);
            InstructionSet.Rows.Add(48,9,45,1);
            InstructionSet.Rows.Add(48,10,45,2);
            InstructionSet.Rows.Add(48,11,45,3);
            InstructionSet.Rows.Add(48,12,46,0);
            InstructionSet.Rows.Add(48,13,46,1);
            InstructionSet.Rows.Add(48,14,46,2);
            InstructionSet.Rows.Add(48,15,46,3);
            InstructionSet.Rows.Add(48,16,47,0);
            InstructionSet.Rows.Add(48,17,47,1);
            InstructionSet.Rows.Add(48,18,47,2);
            InstructionSet.Rows.Add(48,19,47,3);
            InstructionSet.Rows.Add(48,20,48,0);
            InstructionSet.Rows.Add(48,21,48,1);
            InstructionSet.Rows.Add(48,22,48,2);
            InstructionSet.Rows.Add(48,23,48,3);
            InstructionSet.Rows.Add(49,0,50,0);
            InstructionSet.Rows.Add(49,1,50,1);
            InstructionSet.Rows.Add(49,2,50,2);
            InstructionSet.Rows.Add(50,0,51,0);
            InstructionSet.Rows.Add(50,1,51,1);
            InstructionSet.Rows.Add(51,0,53,0);
            InstructionSet.Rows.Add(51,1,53,1);
            InstructionSet.Rows.Add(51,2,53,2);
            InstructionSet.Rows.Add(52,0,53,3);
            InstructionSet.Rows.Add(53,0,54,0);
            InstructionSet.Rows.Add(53,1,54,1);
            InstructionSet.Rows.Add(54,0,54,2);
            InstructionSet.Rows.Add(55,0,55,0);
            InstructionSet.Rows.Add(55,1,55,1);
            InstructionSet.Rows.Add(55,2,55,2);
            InstructionSet.Rows.Add(56,0,55,3);
            InstructionSet.Rows.Add(57,0,56,0);
            InstructionSet.Rows.Add(57,1,56,1);
            InstructionSet.Rows.Add(58,0,56,2);
            // Rows may reuse a bit: nibble 60 bit 1 is rank 0 of both spec 59 and spec 60, and
            // nibble 215 bit 3 also appears in both specs. Editing one of these rows changes only
            // the spec on that row.
            InstructionSet.Rows.Add(59,0,60,1);
            InstructionSet.Rows.Add(59,1,215,3);
            InstructionSet.Rows.Add(60,0,60,1);
            InstructionSet.Rows.Add(60,1,60,3);
            InstructionSet.Rows.Add(60,2,83,2);
            InstructionSet.Rows.Add(60,3,215,3);
            InstructionSet.Rows.Add(61,0,61,0);
            InstructionSet.Rows.Add(62,0,203,3);
            InstructionSet.Rows.Add(63,0,204,0);
            InstructionSet.Rows.Add(64,0,62,1);
            InstructionSet.Rows.Add(64,1,292,2);
            InstructionSet.Rows.Add(65,0,62,2);
            InstructionSet.Rows.Add(66,0,62,3);
            InstructionSet.Rows.Add(67,0,63,0);
            InstructionSet.Rows.Add(68,0,63,1);
            InstructionSet.Rows.Add(69,0,63,2);
            InstructionSet.Rows.Add(70,0,63,3);
            InstructionSet.Rows.Add(71,0,64,0);
            InstructionSet.Rows.Add(72,0,64,1);
            InstructionSet.Rows.Add(73,0,64,2);
            InstructionSet.Rows.Add(74,0,64,3);
            InstructionSet.Rows.Add(75,0,65,0);
            InstructionSet.Rows.Add(76,0,65,1);
            InstructionSet.Rows.Add(77,0,65,2);
            InstructionSet.Rows.Add(78,0,65,3);
            InstructionSet.Rows.Add(79,0,66,0);
            InstructionSet.Rows.Add(80,0,66,1);
            InstructionSet.Rows.Add(81,0,66,2);
            InstructionSet.Rows.Add(82,0,66,3);
            InstructionSet.Rows.Add(83,0,67,0);
            InstructionSet.Rows.Add(83,1,67,1);
            InstructionSet.Rows.Add(84,0,67,2);
            InstructionSet.Rows.Add(85,0,67,3);
            // Spec 86 takes ranks 0 to 3 from nibble 69, the high half of input[40], and ranks 4
            // to 7 from nibble 68, the low half. The two halves therefore swap places: input[40] =
            // 0x12 collects 00100001 and decodes as 33.
            InstructionSet.Rows.Add(86,0,69,0);
            InstructionSet.Rows.Add(86,1,69,1);
            InstructionSet.Rows.Add(86,2,69,2);
            InstructionSet.Rows.Add(86,3,69,3);
            InstructionSet.Rows.Add(86,4,68,0);
            InstructionSet.Rows.Add(86,5,68,1);
            InstructionSet.Rows.Add(86,6,68,2);
            InstructionSet.Rows.Add(86,7,68,3);
            InstructionSet.Rows.Add(87,0,70,0);
            InstructionSet.Rows.Add(87,1,285,1);
            InstructionSet.Rows.Add(87,2,358,2);
            InstructionSet.Rows.Add(88,0,70,1);
            InstructionSet.Rows.Add(89,0,70,2);
            InstructionSet.Rows.Add(90,0,70,3);
            InstructionSet.Rows.Add(91,0,71,0);
            InstructionSet.Rows.Add(91,1,71,1);
            InstructionSet.Rows.Add(92,0,328,0);
            InstructionSet.Rows.Add(92,1,328,1);
            InstructionSet.Rows.Add(92,2,328,2);
            InstructionSet.Rows.Add(92,3,328,3);
            InstructionSet.Rows.Add(93,0,72,0);
            InstructionSet.Rows.Add(93,1,98,0);
            InstructionSet.Rows.Add(93,2,98,2);
            InstructionSet.Rows.Add(94,0,221,1);
            InstructionSet.Rows.Add(95,0,72,2);
            InstructionSet.Rows.Add(96,0,73,0);
            InstructionSet.Rows.Add(97,0,73,3);
            InstructionSet.Rows.Add(98,0,74,0);
            InstructionSet.Rows.Add(99,0,74,1);
            InstructionSet.Rows.Add(100,0,74,2);
            InstructionSet.Rows.Add(101,0,74,3);
            InstructionSet.Rows.Add(102,0,75,0);
            InstructionSet.Rows.Add(102,1,134,0);
            InstructionSet.Rows.Add(102,2,134,1);
            InstructionSet.Rows.Add(103,0,75,1);
            InstructionSet.Rows.Add(104,0,75,2);
            InstructionSet.Rows.Add(104,1,75,3);
            InstructionSet.Rows.Add(105,0,76,0);
            InstructionSet.Rows.Add(106,0,76,1);
            InstructionSet.Rows.Add(107,0,76,2);
            InstructionSet.Rows.Add(108,0,76,3);
            InstructionSet.Rows.Add(109,0,77,0);
            InstructionSet.Rows.Add(110,0,77,1);
            InstructionSet.Rows.Add(111,0,77,2);
            InstructionSet.Rows.Add(111,1,77,3);
            InstructionSet.Rows.Add(112,0,78,0);
            InstructionSet.Rows.Add(112,1,78,1);
            InstructionSet.Rows.Add(112,2,78,2);
            InstructionSet.Rows.Add(112,3,78,3);
            InstructionSet.Rows.Add(112,4,79,0);
            InstructionSet.Rows.Add(112,5,79,1);
            InstructionSet.Rows.Add(112,6,79,2);
            InstructionSet.Rows.Add(112,7,79,3);
            InstructionSet.Rows.Add(113,0,80,0);
            InstructionSet.Rows.Add(113,1,80,1);
            InstructionSet.Rows.Add(113,2,84,1);
            InstructionSet.Rows.Add(114,0,80,2);
            InstructionSet.Rows.Add(114,1,80,3);
            InstructionSet.Rows.Add(114,2,84,0);
            InstructionSet.Rows.Add(115,0,81,0);
            InstructionSet.Rows.Add(116,0,81,1);
            InstructionSet.Rows.Add(117,0,81,2);
            InstructionSet.Rows.Add(118,0,81,3);
            InstructionSet.Rows.Add(119,0,82,0);
            InstructionSet.Rows.Add(119,1,82,1);
            InstructionSet.Rows.Add(120,0,82,2);
            InstructionSet.Rows.Add(121,0,82,3);
            InstructionSet.Rows.Add(122,0,83,0);
            InstructionSet.Rows.Add(123,0,85,0);
            InstructionSet.Rows.Add(124,0,85,1);
            InstructionSet.Rows.Add(125,0,85,2);
            InstructionSet.Rows.Add(126,0,85,3);
            InstructionSet.Rows.Add(126,1,91,1);
            InstructionSet.Rows.Add(127,0,86,0);
            InstructionSet.Rows.Add(128,0,57,0);
            InstructionSet.Rows.Add(128,1,57,1);
            InstructionSet.Rows.Add(128,2,57,2);
            InstructionSet.Rows.Add(128,3,57,3);
            InstructionSet.Rows.Add(128,4,58,0);
            InstructionSet.Rows.Add(128,5,58,1);
            InstructionSet.Rows.Add(128,6,58,2);
            InstructionSet.Rows.Add(128,7,58,3);
            InstructionSet.Rows.Add(129,0,59,0);
            InstructionSet.Rows.Add(129,1,59,1);
            InstructionSet.Rows.Add(130,0,33,0);
            InstructionSet.Rows.Add(131,0,94,2);
            InstructionSet.Rows.Add(132,0,233,3);
            InstructionSet.Rows.Add(133,0,94,3);
            InstructionSet.Rows.Add(134,0,60,2);
            InstructionSet.Rows.Add(135,0,96,0);
            InstructionSet.Rows.Add(135,1,96,1);
            InstructionSet.Rows.Add(135,2,96,2);
            InstructionSet.Rows.Add(135,3,96,3);
            InstructionSet.Rows.Add(135,4,97,0);
            InstructionSet.Rows.Add(135,5,97,1);
            InstructionSet.Rows.Add(135,6,97,2);
            InstructionSet.Rows.Add(135,7,97,3);
            InstructionSet.Rows.Add(136,0,86,1);
            InstructionSet.Rows.Add(137,0,86,2);
            InstructionSet.Rows.Add(138,0,86,3);
            InstructionSet.Rows.Add(139,0,87,0);
            InstructionSet.Rows.Add(140,0,87,1);
            InstructionSet.Rows.Add(141,0,87,2);
            InstructionSet.Rows.Add(142,0,87,3);
            InstructionSet.Rows.Add(143,0,88,0);
            InstructionSet.Rows.Add(144,0,88,1);
            InstructionSet.Rows.Add(145,0,88,2);
            InstructionSet.Rows.Add(146,0,88,3);
            InstructionSet.Rows.Add(147,0,89,0);
            InstructionSet.Rows.Add(148,0,89,1);
            InstructionSet.Rows.Add(149,0,89,2);
            InstructionSet.Rows.Add(150,0,89,3);
            InstructionSet.Rows.Add(151,0,234,1);
            InstructionSet.Rows.Add(152,0,90,1);
            InstructionSet.Rows.Add(153,0,90,2);
            InstructionSet.Rows.Add(154,0,221,2);
            InstructionSet.Rows.Add(155,0,91,0);
            InstructionSet.Rows.Add(156,0,91,3);
            InstructionSet.Rows.Add(157,0,91,2);
            InstructionSet.Rows.Add(158,0,95,0);
            InstructionSet.Rows.Add(159,0,95,1);
            InstructionSet.Rows.Add(160,0,95,2);
            InstructionSet.Rows.Add(161,0,95,3);
            InstructionSet.Rows.Add(162,0,98,1);
            InstructionSet.Rows.Add(163,0,98,3);
            InstructionSet.Rows.Add(164,0,99,0);
            InstructionSet.Rows.Add(165,0,99,1);
            InstructionSet.Rows.Add(166,0,99,2);
            InstructionSet.Rows.Add(167,0,202,0);
            InstructionSet.Rows.Add(168,0,99,3);
            InstructionSet.Rows.Add(169,0,202,3);
            InstructionSet.Rows.Add(170,0,203,0);
            InstructionSet.Rows.Add(171,0,36,2);
            InstructionSet.Rows.Add(172,0,200,1);
            InstructionSet.Rows.Add(173,0,200,2);
            InstructionSet.Rows.Add(174,0,200,3);
            InstructionSet.Rows.Add(175,0,201,0);
            InstructionSet.Rows.Add(176,0,201,1);
            InstructionSet.Rows.Add(177,0,201,2);
            InstructionSet.Rows.Add(178,0,52,0);
            InstructionSet.Rows.Add(179,0,52,1);
            InstructionSet.Rows.Add(180,0,201,3);
            InstructionSet.Rows.Add(181,0,202,1);
            InstructionSet.Rows.Add(182,0,202,2);
            InstructionSet.Rows.Add(183,0,203,1);
            InstructionSet.Rows.Add(184,0,203,2);
            InstructionSet.Rows.Add(185,0,204,1);
            InstructionSet.Rows.Add(186,0,204,2);
            InstructionSet.Rows.Add(187,0,204,3);
            InstructionSet.Rows.Add(188,0,205,0);
            InstructionSet.Rows.Add(189,0,205,1);
            InstructionSet.Rows.Add(189,1,205,2);
            InstructionSet.Rows.Add(190,0,205,3);
            InstructionSet.Rows.Add(191,0,206,0);
            InstructionSet.Rows.Add(192,0,206,1);
            InstructionSet.Rows.Add(192,1,206,2);
            InstructionSet.Rows.Add(192,2,206,3);
            // Spec 193 has the same swapped layout over input[110], but it is in the decimal list.
            // With input[110] = 0x12 the group from ranks 0 to 3 is 1 and the other group is 2, so
            // the decimal text is "12".
            InstructionSet.Rows.Add(193,0,209,0);
            InstructionSet.Rows.Add(193,1,209,1);
            InstructionSet.Rows.Add(193,2,209,2);
            InstructionSet.Rows.Add(193,3,209,3);
            InstructionSet.Rows.Add(193,4,208,0);
            InstructionSet.Rows.Add(193,5,208,1);
            InstructionSet.Rows.Add(193,6,208,2);
            InstructionSet.Rows.Add(193,7,208,3);
            InstructionSet.Rows.Add(194,0,212,0);
            InstructionSet.Rows.Add(194,1,212,1);
            InstructionSet.Rows.Add(194,2,212,2);
            InstructionSet.Rows.Add(194,3,212,3);
            InstructionSet.Rows.Add(194,4,211,0);
            InstructionSet.Rows.Add(194,5,211,1);
            InstructionSet.Rows.Add(194,6,211,2);
            InstructionSet.Rows.Add(194,7,211,3);
            InstructionSet.Rows.Add(194,8,210,0);
            InstructionSet.Rows.Add(194,9,210,1);
            InstructionSet.Rows.Add(194,10,210,2);
            InstructionSet.Rows.Add(194,11,210,3);
            InstructionSet.Rows.Add(195,0,207,2);
            InstructionSet.Rows.Add(196,0,207,3);
            InstructionSet.Rows.Add(197,0,213,0);
            InstructionSet.Rows.Add(197,1,213,1);
            InstructionSet.Rows.Add(198,0,213,2);
            InstructionSet.Rows.Add(199,0,213,3);
            InstructionSet.Rows.Add(199,1,229,0);
            InstructionSet.Rows.Add(200,0,214,0);
            InstructionSet.Rows.Add(201,0,214,1);
            InstructionSet.Rows.Add(202,0,214,2);
            InstructionSet.Rows.Add(203,0,214,3);
            InstructionSet.Rows.Add(203,1,239,3);
            InstructionSet.Rows.Add(204,0,215,0);
            InstructionSet.Rows.Add(205,0,215,1);
            InstructionSet.Rows.Add(206,0,215,2);
            InstructionSet.Rows.Add(207,0,52,3);
            InstructionSet.Rows.Add(208,0,52,2);
            InstructionSet.Rows.Add(208,1,241,0);
            InstructionSet.Rows.Add(209,0,220,1);
            InstructionSet.Rows.Add(210,0,220,2);
            InstructionSet.Rows.Add(211,0,220,0);
            InstructionSet.Rows.Add(212,0,223,0);
            InstructionSet.Rows.Add(212,1,223,1);
            InstructionSet.Rows.Add(212,2,223,2);
            InstructionSet.Rows.Add(212,3,223,3);
            InstructionSet.Rows.Add(212,4,222,0);
            InstructionSet.Rows.Add(212,5,222,1);
            InstructionSet.Rows.Add(212,6,222,2);
            InstructionSet.Rows.Add(212,7,222,3);
            InstructionSet.Rows.Add(213,0,36,3);
            InstructionSet.Rows.Add(214,0,238,0);
            InstructionSet.Rows.Add(214,1,353,0);
            InstructionSet.Rows.Add(215,0,220,3);
            InstructionSet.Rows.Add(216,0,61,1);
            InstructionSet.Rows.Add(217,0,226,0);
            InstructionSet.Rows.Add(217,1,226,1);
            InstructionSet.Rows.Add(217,2,226,2);
            InstructionSet.Rows.Add(217,3,226,3);
            InstructionSet.Rows.Add(217,4,227,0);
            InstructionSet.Rows.Add(217,5,227,1);
            InstructionSet.Rows.Add(217,6,227,2);
            InstructionSet.Rows.Add(217,7,227,3);
            InstructionSet.Rows.Add(218,0,221,0);
            InstructionSet.Rows.Add(219,0,72,1);
            InstructionSet.Rows.Add(219,1,90,3);
            InstructionSet.Rows.Add(220,0,221,3);
            InstructionSet.Rows.Add(221,0,228,1);
            InstructionSet.Rows.Add(222,0,228,2);
            InstructionSet.Rows.Add(223,0,228,3);
            InstructionSet.Rows.Add(224,0,229,1);
            InstructionSet.Rows.Add(225,0,229,2);
            InstructionSet.Rows.Add(226,0,229,3);
            InstructionSet.Rows.Add(227,0,230,0);
            InstructionSet.Rows.Add(228,0,230,1);
            InstructionSet.Rows.Add(229,0,230,2);
            InstructionSet.Rows.Add(230,0,230,3);
            InstructionSet.Rows.Add(231,0,231,0);
            InstructionSet.Rows.Add(232,0,231,2);
            InstructionSet.Rows.Add(233,0,231,3);
            InstructionSet.Rows.Add(234,0,61,2);
            InstructionSet.Rows.Add(234,1,366,2);
            InstructionSet.Rows.Add(235,0,232,1);
            InstructionSet.Rows.Add(236,0,232,2);
            InstructionSet.Rows.Add(237,0,261,0);
            InstructionSet.Rows.Add(238,0,263,1);
            InstructionSet.Rows.Add(238,1,263,0);
            InstructionSet.Rows.Add(239,0,232,0);
            InstructionSet.Rows.Add(240,0,232,3);
            InstructionSet.Rows.Add(241,0,59,2);
            InstructionSet.Rows.Add(242,0,233,0);
            InstructionSet.Rows.Add(243,0,233,1);
            InstructionSet.Rows.Add(244,0,233,2);
            InstructionSet.Rows.Add(245,0,234,0);
            InstructionSet.Rows.Add(246,0,234,2);
            InstructionSet.Rows.Add(247,0,235,0);
            InstructionSet.Rows.Add(247,1,235,1);
            InstructionSet.Rows.Add(248,0,235,2);
            InstructionSet.Rows.Add(248,1,235,3);
            InstructionSet.Rows.Add(249,0,236,0);
            InstructionSet.Rows.Add(249,1,236,1);
            InstructionSet.Rows.Add(250,0,234,3);
            InstructionSet.Rows.Add(251,0,236,2);
            InstructionSet.Rows.Add(252,0,237,0);
            InstructionSet.Rows.Add(252,1,237,1);
            InstructionSet.Rows.Add(253,0,236,3);
            InstructionSet.Rows.Add(253,1,238,2);
            InstructionSet.Rows.Add(253,2,200,0);
            InstructionSet.Rows.Add(254,0,237,2);
            InstructionSet.Rows.Add(255,0,237,3);
            InstructionSet.Rows.Add(256,0,35,0);
            InstructionSet.Rows.Add(257,0,61,3);
            InstructionSet.Rows.Add(258,0,271,3);
            InstructionSet.Rows.Add(259,0,239,0);
            InstructionSet.Rows.Add(260,0,274,1);
            InstructionSet.Rows.Add(260,1,276,1);
            // SpecNo 261 has no row here, and neither do 283 and 667 further down; those specs
            // still appear in the output, with value 0.
            InstructionSet.Rows.Add(262,0,239,1);
            InstructionSet.Rows.Add(263,0,240,0);
            InstructionSet.Rows.Add(264,0,239,2);
            InstructionSet.Rows.Add(265,0,240,1);
            InstructionSet.Rows.Add(266,0,240,2);
            InstructionSet.Rows.Add(266,1,240,3);
            InstructionSet.Rows.Add(267,0,241,2);
            InstructionSet.Rows.Add(268,0,241,1);
            InstructionSet.Rows.Add(269,0,242,0);
            InstructionSet.Rows.Add(269,1,242,1);
            InstructionSet.Rows.Add(269,2,242,2);
            InstructionSet.Rows.Add(270,0,243,0);
            InstructionSet.Rows.Add(270,1,243,1);
            InstructionSet.Rows.Add(271,0,241,3);
            InstructionSet.Rows.Add(272,0,242,3);
            InstructionSet.Rows.Add(273,0,243,2);
            InstructionSet.Rows.Add(274,0,243,3);
            InstructionSet.Rows.Add(275,0,244,0);
            InstructionSet.Rows.Add(276,0,244,1);
            InstructionSet.Rows.Add(277,0,245,0);
            InstructionSet.Rows.Add(277,1,245,1);
            InstructionSet.Rows.Add(277,2,245,2);
            InstructionSet.Rows.Add(278,0,244,2);
            InstructionSet.Rows.Add(278,1,244,3);
            InstructionSet.Rows.Add(278,2,245,3);
            InstructionSet.Rows.Add(278,3,357,3);
            InstructionSet.Rows.Add(279,0,248,0);
            InstructionSet.Rows.Add(280,0,248,1);
            InstructionSet.Rows.Add(281,0,248,2);
            InstructionSet.Rows.Add(281,1,351,0);
            InstructionSet.Rows.Add(282,0,249,0);
            InstructionSet.Rows.Add(282,1,249,1);
            InstructionSet.Rows.Add(284,0,249,2);
            InstructionSet.Rows.Add(285,0,249,3);
            InstructionSet.Rows.Add(286,0,250,0);
            InstructionSet.Rows.Add(287,0,250,1);
            InstructionSet.Rows.Add(288,0,250,2);
            InstructionSet.Rows.Add(289,0,250,3);
            InstructionSet.Rows.Add(290,0,251,0);
            InstructionSet.Rows.Add(290,1,251,2);
            InstructionSet.Rows.Add(291,0,251,1);
            InstructionSet.Rows.Add(292,0,251,3);
            InstructionSet.Rows.Add(293,0,254,0);
            InstructionSet.Rows.Add(293,1,254,1);
            InstructionSet.Rows.Add(294,0,254,2);
            InstructionSet.Rows.Add(295,0,51,2);
            InstructionSet.Rows.Add(296,0,284,1);
            InstructionSet.Rows.Add(297,0,50,3);
            InstructionSet.Rows.Add(298,0,35,1);
            InstructionSet.Rows.Add(299,0,125,3);
            InstructionSet.Rows.Add(299,1,125,1);
            InstructionSet.Rows.Add(299,2,133,3);
            InstructionSet.Rows.Add(300,0,133,3);
            InstructionSet.Rows.Add(301,0,62,0);
            InstructionSet.Rows.Add(302,0,256,0);
            InstructionSet.Rows.Add(302,1,256,1);
            InstructionSet.Rows.Add(302,2,256,2);
            InstructionSet.Rows.Add(302,3,256,3);
            InstructionSet.Rows.Add(302,4,257,0);
            InstructionSet.Rows.Add(302,5,257,1);
            InstructionSet.Rows.Add(302,6,257,2);
            InstructionSet.Rows.Add(302,7,257,3);
            InstructionSet.Rows.Add(303,0,51,3);
            InstructionSet.Rows.Add(304,0,258,0);
            InstructionSet.Rows.Add(304,1,258,1);
            InstructionSet.Rows.Add(304,2,258,2);
            InstructionSet.Rows.Add(304,3,258,3);
            InstructionSet.Rows.Add(304,4,259,0);
            InstructionSet.Rows.Add(304,5,259,1);
            InstructionSet.Rows.Add(304,6,259,2);
            InstructionSet.Rows.Add(304,7,259,3);
            InstructionSet.Rows.Add(305,0,59,3);
            InstructionSet.Rows.Add(306,0,72,0);
            InstructionSet.Rows.Add(307,0,254,3);
            InstructionSet.Rows.Add(308,0,94,0);
            InstructionSet.Rows.Add(309,0,94,1);
            InstructionSet.Rows.Add(310,0,255,0);
            InstructionSet.Rows.Add(310,1,255,1);
            InstructionSet.Rows.Add(311,0,83,3);
            InstructionSet.Rows.Add(311,1,364,0);
            InstructionSet.Rows.Add(312,0,291,2);
            InstructionSet.Rows.Add(313,0,291,3);
            InstructionSet.Rows.Add(313,1,300,1);
            InstructionSet.Rows.Add(314,0,291,0);
            InstructionSet.Rows.Add(314,1,291,1);
            InstructionSet.Rows.Add(315,0,292,0);
            InstructionSet.Rows.Add(316,0,292,1);
            InstructionSet.Rows.Add(317,0,292,3);
            InstructionSet.Rows.Add(318,0,296,0);
            InstructionSet.Rows.Add(318,1,296,1);
            InstructionSet.Rows.Add(318,2,296,2);
            InstructionSet.Rows.Add(318,3,296,3);
            InstructionSet.Rows.Add(318,4,295,0);
            InstructionSet.Rows.Add(318,5,295,1);
            InstructionSet.Rows.Add(318,6,295,2);
            InstructionSet.Rows.Add(318,7,295,3);
            InstructionSet.Rows.Add(318,8,294,0);
            InstructionSet.Rows.Add(318,9,294,1);
            InstructionSet.Rows.Add(318,10,294,2);
            InstructionSet.Rows.Add(318,11,294,3);
            InstructionSet.Rows.Add(318,12,293,0);
            InstructionSet.Rows.Add(318,13,293,1);
            InstructionSet.Rows.Add(318,14,293,2);
            InstructionSet.Rows.Add(318,15,293,3);
            InstructionSet.Rows.Add(319,0,297,0);
            // Nibble 297 bit 2 is also the single bit of spec 326 below, so specs 320 and 326
            // always decode to the same value.
            InstructionSet.Rows.Add(320,0,297,2);
            InstructionSet.Rows.Add(321,0,319,0);
            InstructionSet.Rows.Add(321,1,297,3);
            InstructionSet.Rows.Add(321,2,352,1);
            InstructionSet.Rows.Add(322,0,73,1);
            InstructionSet.Rows.Add(323,0,298,0);
            InstructionSet.Rows.Add(323,1,361,3);
            InstructionSet.Rows.Add(324,0,298,1);
            InstructionSet.Rows.Add(325,0,298,2);
            InstructionSet.Rows.Add(326,0,297,2);
            InstructionSet.Rows.Add(327,0,298,3);
            InstructionSet.Rows.Add(328,0,299,0);
            InstructionSet.Rows.Add(329,0,299,1);
            InstructionSet.Rows.Add(330,0,299,2);
            InstructionSet.Rows.Add(331,0,300,0);
            InstructionSet.Rows.Add(332,0,277,3);
            InstructionSet.Rows.Add(333,0,304,0);
            InstructionSet.Rows.Add(333,1,304,1);
            InstructionSet.Rows.Add(333,2,304,2);
            InstructionSet.Rows.Add(333,3,304,3);
            InstructionSet.Rows.Add(333,4,305,0);
            InstructionSet.Rows.Add(333,5,305,1);
            InstructionSet.Rows.Add(333,6,305,2);
            InstructionSet.Rows.Add(333,7,305,3);
            InstructionSet.Rows.Add(334,0,306,0);
            InstructionSet.Rows.Add(334,1,306,1);
            InstructionSet.Rows.Add(334,2,306,2);
            InstructionSet.Rows.Add(334,3,306,3);
            InstructionSet.Rows.Add(334,4,307,0);
            InstructionSet.Rows.Add(334,5,307,1);
            InstructionSet.Rows.Add(334,6,307,2);
            InstructionSet.Rows.Add(334,7,307,3);
            InstructionSet.Rows.Add(335,0,300,2);
            InstructionSet.Rows.Add(336,0,300,3);
            InstructionSet.Rows.Add(337,0,302,0);
            InstructionSet.Rows.Add(337,1,302,1);
            InstructionSet.Rows.Add(337,2,302,2);
            InstructionSet.Rows.Add(337,3,302,3);
            InstructionSet.Rows.Add(337,4,303,0);
            InstructionSet.Rows.Add(337,5,303,1);
            InstructionSet.Rows.Add(337,6,303,2);
            InstructionSet.Rows.Add(337,7,303,3);
            InstructionSet.Rows.Add(338,0,301,0);
            InstructionSet.Rows.Add(339,0,308,0);
            InstructionSet.Rows.Add(339,1,308,1);
            InstructionSet.Rows.Add(339,2,308,2);
            InstructionSet.Rows.Add(339,3,308,3);
            InstructionSet.Rows.Add(339,4,309,0);
            InstructionSet.Rows.Add(339,5,309,1);
            InstructionSet.Rows.Add(339,6,309,2);
            InstructionSet.Rows.Add(339,7,309,3);
            InstructionSet.Rows.Add(340,0,301,1);
            InstructionSet.Rows.Add(341,0,310,0);
            InstructionSet.Rows.Add(342,0,310,1);
            InstructionSet.Rows.Add(343,0,301,2);
            InstructionSet.Rows.Add(344,0,284,2);
            InstructionSet.Rows.Add(345,0,310,2);
            InstructionSet.Rows.Add(346,0,284,3);
            InstructionSet.Rows.Add(346,1,285,0);
            InstructionSet.Rows.Add(347,0,310,3);
            InstructionSet.Rows.Add(348,0,311,1);
            InstructionSet.Rows.Add(349,0,260,0);
            InstructionSet.Rows.Add(350,0,311,0);
            InstructionSet.Rows.Add(351,0,311,2);
            InstructionSet.Rows.Add(352,0,311,3);
            InstructionSet.Rows.Add(353,0,312,0);
            InstructionSet.Rows.Add(354,0,312,3);
            InstructionSet.Rows.Add(355,0,312,1);
            InstructionSet.Rows.Add(356,0,313,0);
            InstructionSet.Rows.Add(357,0,313,1);
            InstructionSet.Rows.Add(358,0,318,2);
            InstructionSet.Rows.Add(359,0,319,3);
            InstructionSet.Rows.Add(360,0,324,0);
            InstructionSet.Rows.Add(361,0,279,0);
            InstructionSet.Rows.Add(362,0,334,2);
            InstructionSet.Rows.Add(363,0,325,2);
            InstructionSet.Rows.Add(364,0,334,1);
            InstructionSet.Rows.Add(364,1,334,2);
            InstructionSet.Rows.Add(364,2,334,3);
            InstructionSet.Rows.Add(365,0,338,0);
            InstructionSet.Rows.Add(365,1,338,1);
            InstructionSet.Rows.Add(365,2,338,2);
            InstructionSet.Rows.Add(365,3,338,3);
            InstructionSet.Rows.Add(365,4,339,0);
            InstructionSet.Rows.Add(365,5,339,1);
            InstructionSet.Rows.Add(365,6,339,2);
            InstructionSet.Rows.Add(365,7,339,3);
            InstructionSet.Rows.Add(366,0,337,2);
            InstructionSet.Rows.Add(367,0,325,3);
            InstructionSet.Rows.Add(367,1,346,1);
            InstructionSet.Rows.Add(368,0,318,3);
            InstructionSet.Rows.Add(369,0,340,0);
            InstructionSet.Rows.Add(370,0,325,0);
            InstructionSet.Rows.Add(371,0,341,0);
            InstructionSet.Rows.Add(371,1,341,1);
            InstructionSet.Rows.Add(371,2,341,2);
            InstructionSet.Rows.Add(371,3,341,3);
            InstructionSet.Rows.Add(371,4,342,0);
            InstructionSet.Rows.Add(371,5,342,1);
            InstructionSet.Rows.Add(371,6,342,2);
            InstructionSet.Rows.Add(371,7,342,3);
            InstructionSet.Rows.Add(371,8,343,0);
            InstructionSet.Rows.Add(371,9,343,1);
            InstructionSet.Rows.Add(371,10,343,2);
            InstructionSet.Rows.Add(371,11,343,3);
            InstructionSet.Rows.Add(371,12,344,0);
            InstructionSet.Rows.Add(371,13,344,1);
            InstructionSet.Rows.Add(371,14,344,2);
            InstructionSet.Rows.Add(371,15,344,3);
            InstructionSet.Rows.Add(371,16,345,0);
            InstructionSet.Rows.Add(371,17,345,1);
            InstructionSet.Rows.Add(371,18,345,2);
            InstructionSet.Rows.Add(371,19,345,3);
            InstructionSet.Rows.Add(372,0,340,1);
            InstructionSet.Rows.Add(373,0,340,3);
            InstructionSet.Rows.Add(374,0,314,0);
            InstructionSet.Rows.Add(374,1,314,1);
            InstructionSet.Rows.Add(374,2,314,2);
            InstructionSet.Rows.Add(374,3,314,3);
            InstructionSet.Rows.Add(374,4,315,0);
            InstructionSet.Rows.Add(374,5,315,1);
            InstructionSet.Rows.Add(374,6,315,2);
            InstructionSet.Rows.Add(374,7,315,3);
            InstructionSet.Rows.Add(374,8,326,0);
            InstructionSet.Rows.Add(374,9,326,1);
            InstructionSet.Rows.Add(374,10,326,2);
            InstructionSet.Rows.Add(374,11,326,3);
            InstructionSet.Rows.Add(374,12,327,0);
            InstructionSet.Rows.Add(374,13,327,1);
            InstructionSet.Rows.Add(374,14,327,2);
            InstructionSet.Rows.Add(374,15,327,3);
            InstructionSet.Rows.Add(375,0,346,2);
            InstructionSet.Rows.Add(376,0,319,2);
            InstructionSet.Rows.Add(377,0,340,2);
            InstructionSet.Rows.Add(378,0,330,0);
            InstructionSet.Rows.Add(378,1,330,1);
            InstructionSet.Rows.Add(378,2,330,2);
            InstructionSet.Rows.Add(378,3,330,3);
            InstructionSet.Rows.Add(378,4,331,0);
            InstructionSet.Rows.Add(378,5,331,1);
            InstructionSet.Rows.Add(378,6,331,2);
            InstructionSet.Rows.Add(378,7,331,3);
            InstructionSet.Rows.Add(378,8,332,0);
            InstructionSet.Rows.Add(378,9,332,1);
            InstructionSet.Rows.Add(378,10,332,2);
            InstructionSet.Rows.Add(378,11,332,3);
            InstructionSet.Rows.Add(378,12,333,0);
            InstructionSet.Rows.Add(378,13,333,1);
            InstructionSet.Rows.Add(378,14,333,2);
            InstructionSet.Rows.Add(378,15,333,3);
            InstructionSet.Rows.Add(379,0,347,1);
            InstructionSet.Rows.Add(380,0,347,2);
            InstructionSet.Rows.Add(381,0,349,1);
            InstructionSet.Rows.Add(382,0,349,2);
            InstructionSet.Rows.Add(382,1,349,3);
            InstructionSet.Rows.Add(383,0,351,2);
            InstructionSet.Rows.Add(384,0,353,3);
            InstructionSet.Rows.Add(385,0,285,3);
            InstructionSet.Rows.Add(386,0,334,0);
            InstructionSet.Rows.Add(387,0,334,1);
            InstructionSet.Rows.Add(388,0,350,2);
            InstructionSet.Rows.Add(388,1,350,3);
            InstructionSet.Rows.Add(389,0,351,3);
            InstructionSet.Rows.Add(390,0,352,0);
            InstructionSet.Rows.Add(391,0,348,2);
            InstructionSet.Rows.Add(392,0,350,1);
            InstructionSet.Rows.Add(393,0,352,2);
            InstructionSet.Rows.Add(394,0,352,3);
            InstructionSet.Rows.Add(394,1,358,3);
            InstructionSet.Rows.Add(395,0,356,0);
            InstructionSet.Rows.Add(396,0,356,1);
            InstructionSet.Rows.Add(397,0,356,2);
            InstructionSet.Rows.Add(398,0,356,3);
            InstructionSet.Rows.Add(399,0,357,0);
            InstructionSet.Rows.Add(400,0,357,1);
            InstructionSet.Rows.Add(401,0,357,2);
            InstructionSet.Rows.Add(402,0,358,0);
            InstructionSet.Rows.Add(403,0,359,1);
            InstructionSet.Rows.Add(404,0,354,0);
            InstructionSet.Rows.Add(404,1,354,1);
            InstructionSet.Rows.Add(404,2,354,2);
            InstructionSet.Rows.Add(404,3,354,3);
            InstructionSet.Rows.Add(404,4,355,0);
            InstructionSet.Rows.Add(404,5,355,1);
            InstructionSet.Rows.Add(404,6,355,2);
            InstructionSet.Rows.Add(404,7,355,3);
            InstructionSet.Rows.Add(405,0,359,2);
            InstructionSet.Rows.Add(406,0,360,0);
            InstructionSet.Rows.Add(407,0,360,1);
            InstructionSet.Rows.Add(407,1,360,3);
            InstructionSet.Rows.Add(408,0,360,2);
            InstructionSet.Rows.Add(409,0,359,3);
            InstructionSet.Rows.Add(410,0,352,1);
            InstructionSet.Rows.Add(411,0,362,2);
            InstructionSet.Rows.Add(412,0,270,3);
            InstructionSet.Rows.Add(413,0,362,3);
            InstructionSet.Rows.Add(414,0,364,0);
            InstructionSet.Rows.Add(414,1,364,1);
            InstructionSet.Rows.Add(414,2,364,2);
            InstructionSet.Rows.Add(414,3,364,3);
            InstructionSet.Rows.Add(414,4,365,0);
            InstructionSet.Rows.Add(414,5,365,1);
            InstructionSet.Rows.Add(414,6,365,2);
            InstructionSet.Rows.Add(414,7,365,3);
            InstructionSet.Rows.Add(415,0,329,0);
            InstructionSet.Rows.Add(415,1,329,1);
            InstructionSet.Rows.Add(416,0,366,0);
            InstructionSet.Rows.Add(417,0,363,2);
            InstructionSet.Rows.Add(418,0,366,1);
            // Numbering jumps from 418 to 600, so SpecNo 419 to 599 have no rows and decode to 0.
            // Spec 600 is the single bit 0 of nibble 100, the low half of input[56].
            InstructionSet.Rows.Add(600,0,100,0);
            InstructionSet.Rows.Add(601,0,100,1);
            InstructionSet.Rows.Add(602,0,100,2);
            InstructionSet.Rows.Add(603,0,100,3);
            InstructionSet.Rows.Add(604,0,101,0);
            InstructionSet.Rows.Add(604,1,101,1);
            InstructionSet.Rows.Add(605,0,101,2);
            InstructionSet.Rows.Add(606,0,101,3);
            InstructionSet.Rows.Add(607,0,102,0);
            InstructionSet.Rows.Add(607,1,102,1);
            InstructionSet.Rows.Add(608,0,102,2);
            InstructionSet.Rows.Add(608,1,102,3);
            InstructionSet.Rows.Add(609,0,103,0);
            InstructionSet.Rows.Add(609,1,103,1);
            InstructionSet.Rows.Add(610,0,103,2);
            InstructionSet.Rows.Add(611,0,103,3);
            InstructionSet.Rows.Add(612,0,104,0);
            InstructionSet.Rows.Add(612,1,127,3);
            InstructionSet.Rows.Add(613,0,104,1);
            InstructionSet.Rows.Add(613,1,126,2);
            InstructionSet.Rows.Add(614,0,104,2);
            InstructionSet.Rows.Add(614,1,104,3);
            InstructionSet.Rows.Add(615,0,105,0);
            InstructionSet.Rows.Add(615,1,105,1);
            InstructionSet.Rows.Add(615,2,105,2);
            InstructionSet.Rows.Add(615,3,105,3);
            InstructionSet.Rows.Add(616,0,106,0);
            InstructionSet.Rows.Add(616,1,106,1);
            InstructionSet.Rows.Add(617,0,106,2);
            InstructionSet.Rows.Add(618,0,106,3);
            InstructionSet.Rows.Add(619,0,107,0);
            InstructionSet.Rows.Add(619,1,127,1);
            InstructionSet.Rows.Add(620,0,107,1);
            InstructionSet.Rows.Add(621,0,107,2);
            InstructionSet.Rows.Add(622,0,107,3);
            InstructionSet.Rows.Add(623,0,108,0);
            InstructionSet.Rows.Add(624,0,108,1);
            InstructionSet.Rows.Add(625,0,108,2);
            InstructionSet.Rows.Add(626,0,108,3);
            InstructionSet.Rows.Add(627,0,109,0);
            InstructionSet.Rows.Add(628,0,109,1);
            InstructionSet.Rows.Add(628,1,111,1);
            InstructionSet.Rows.Add(629,0,109,2);
            InstructionSet.Rows.Add(629,1,109,3);
            InstructionSet.Rows.Add(629,2,117,1);
            InstructionSet.Rows.Add(630,0,110,0);
            InstructionSet.Rows.Add(631,0,110,1);
            InstructionSet.Rows.Add(632,0,110,2);
            InstructionSet.Rows.Add(633,0,110,3);
            InstructionSet.Rows.Add(634,0,111,0);
            InstructionSet.Rows.Add(635,0,111,2);
            InstructionSet.Rows.Add(635,1,111,3);
            InstructionSet.Rows.Add(636,0,112,0);
            InstructionSet.Rows.Add(637,0,112,1);
            InstructionSet.Rows.Add(638,0,112,2);
            InstructionSet.Rows.Add(638,1,112,3);
            InstructionSet.Rows.Add(639,0,113,0);
            InstructionSet.Rows.Add(640,0,113,1);
            InstructionSet.Rows.Add(641,0,113,2);
            InstructionSet.Rows.Add(642,0,113,3);
            InstructionSet.Rows.Add(643,0,114,0);
            InstructionSet.Rows.Add(643,1,114,1);
            InstructionSet.Rows.Add(643,2,127,2);
            InstructionSet.Rows.Add(644,0,114,2);
            InstructionSet.Rows.Add(644,1,114,3);
            InstructionSet.Rows.Add(645,0,115,0);
            InstructionSet.Rows.Add(645,1,115,1);
            InstructionSet.Rows.Add(646,0,116,0);
            InstructionSet.Rows.Add(646,1,116,1);
            InstructionSet.Rows.Add(647,0,116,3);
            InstructionSet.Rows.Add(648,0,117,0);
            InstructionSet.Rows.Add(649,0,117,3);
            InstructionSet.Rows.Add(650,0,120,0);
            InstructionSet.Rows.Add(651,0,120,1);
            InstructionSet.Rows.Add(652,0,120,2);
            InstructionSet.Rows.Add(653,0,120,3);
            InstructionSet.Rows.Add(654,0,121,0);
            InstructionSet.Rows.Add(655,0,121,2);
            InstructionSet.Rows.Add(656,0,121,3);
            InstructionSet.Rows.Add(657,0,122,0);
            InstructionSet.Rows.Add(658,0,122,1);
            InstructionSet.Rows.Add(659,0,122,2);
            InstructionSet.Rows.Add(660,0,122,3);
            InstructionSet.Rows.Add(661,0,123,0);
            InstructionSet.Rows.Add(661,1,123,1);
            InstructionSet.Rows.Add(661,2,123,2);
            InstructionSet.Rows.Add(662,0,123,3);
            InstructionSet.Rows.Add(663,0,124,0);
            InstructionSet.Rows.Add(664,0,124,1);
            InstructionSet.Rows.Add(665,0,116,2);
            InstructionSet.Rows.Add(666,0,124,3);
            InstructionSet.Rows.Add(668,0,118,2);
            InstructionSet.Rows.Add(668,1,127,0);
            InstructionSet.Rows.Add(669,0,118,3);
            InstructionSet.Rows.Add(669,1,173,0);
            InstructionSet.Rows.Add(670,0,119,0);
            InstructionSet.Rows.Add(671,0,125,0);
            InstructionSet.Rows.Add(672,0,125,3);
            InstructionSet.Rows.Add(673,0,125,1);
            InstructionSet.Rows.Add(674,0,115,2);
            InstructionSet.Rows.Add(675,0,119,1);
            InstructionSet.Rows.Add(676,0,124,2);
            InstructionSet.Rows.Add(676,1,126,0);
            InstructionSet.Rows.Add(676,2,131,0);
            InstructionSet.Rows.Add(677,0,125,2);
            InstructionSet.Rows.Add(678,0,126,1);
            InstructionSet.Rows.Add(679,0,119,2);
            InstructionSet.Rows.Add(680,0,126,3);
            InstructionSet.Rows.Add(681,0,129,1);
            InstructionSet.Rows.Add(681,1,131,1);
            InstructionSet.Rows.Add(682,0,133,0);
            InstructionSet.Rows.Add(682,1,133,1);
            InstructionSet.Rows.Add(682,2,133,2);
            InstructionSet.Rows.Add(683,0,128,1);
            InstructionSet.Rows.Add(684,0,128,0);
            InstructionSet.Rows.Add(685,0,128,2);
            InstructionSet.Rows.Add(686,0,128,3);
            InstructionSet.Rows.Add(687,0,129,0);
            InstructionSet.Rows.Add(688,0,133,3);
            InstructionSet.Rows.Add(689,0,131,2);
            InstructionSet.Rows.Add(689,1,131,3);
            InstructionSet.Rows.Add(690,0,130,0);
            InstructionSet.Rows.Add(691,0,130,1);
            InstructionSet.Rows.Add(692,0,130,2);
            InstructionSet.Rows.Add(693,0,130,3);
            InstructionSet.Rows.Add(694,0,132,1);
            InstructionSet.Rows.Add(695,0,132,0);
            InstructionSet.Rows.Add(696,0,132,2);
            InstructionSet.Rows.Add(697,0,132,3);
            InstructionSet.Rows.Add(698,0,135,0);
            InstructionSet.Rows.Add(699,0,136,0);
            InstructionSet.Rows.Add(699,1,136,1);
            InstructionSet.Rows.Add(700,0,172,0);
            InstructionSet.Rows.Add(700,1,172,1);
            InstructionSet.Rows.Add(700,2,172,2);
            InstructionSet.Rows.Add(700,3,172,3);
            InstructionSet.Rows.Add(701,0,138,2);
            InstructionSet.Rows.Add(701,1,139,1);
            InstructionSet.Rows.Add(702,0,139,0);
            // Rows for 9999, the number ProcessJob decodes last. They cover nibbles 246 and 247,
            // the whole of input[129], read as plain binary. Rank 7 comes first here, but the sort
            // still places it as the top bit.
            InstructionSet.Rows.Add(9999,7,247,3);
            InstructionSet.Rows.Add(9999,0,246,0);
            InstructionSet.Rows.Add(9999,1,246,1);
            InstructionSet.Rows.Add(9999,2,246,2);
            InstructionSet.Rows.Add(9999,3,246,3);
            InstructionSet.Rows.Add(9999,4,247,0);
            InstructionSet.Rows.Add(9999,5,247,1);
            InstructionSet.Rows.Add(9999,6,247,2);
        }
       
        /// <summary>
        /// Decodes one message and returns a YapDigiSpecificationFile. On success the file holds
        /// 800 fields, numbered 0 to 798 and then 9999 in that order. On any exception it holds
        /// only the fields finished before the failure and is flagged as corrupted. The highest
        /// HexLocation in the table is 366, which lives in input[189], so shorter input fails at
        /// the first spec that needs a missing nibble.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] input)
        {
            // Result object; it is filled in place and returned even when decoding throws.
            YapDigiSpecificationFile resv = new YapDigiSpecificationFile();
            // Reassigned on each loop pass, so every spec gets its own field object.
            YapDigiSpecificationField field;

            // Read position for the three header bytes and the number reported in CorruptedInfo.
            // It starts at 3, so bytes 0 to 2 are never read as values here.
            int printAtLocation = 3;
            // Every step that can fail on short or malformed input sits inside this block, so such
            // failures end up in the catch below instead of leaving the method.
            try
            {
                // input[3] becomes the file's SpecificationNumber, a value from 0 to 255.
                resv.SpecificationNumber = (int)input[printAtLocation++];
                // Bytes 4 and 5 as a big-endian 16-bit number; the left operand is evaluated
                // first, so input[4] is the high byte. For example 0x01 and 0x2C give 256 + 44 =
                // 300.
                int specCount = (input[printAtLocation++] << 8) + (input[printAtLocation++]);

                // BitConverter.ToString yields uppercase pairs joined by dashes (0x3C, 0x0A →
                // "3C-0A"), so removing the dashes leaves exactly two hex characters per input
                // byte.
                string hexOutput = BitConverter.ToString(input).Replace("-", string.Empty);
                // Dropping 12 characters discards the six header bytes input[0] to input[5], so
                // what remains starts at input[6]. The header reads above have already thrown for
                // input of fewer than six bytes. Exactly six bytes leave an empty string and no
                // nibbles, which makes the first table lookup in the loop throw.
                hexOutput = hexOutput.Substring(12);

                // One two-character string per payload byte, kept in input order.
                ArrayList systemByteArray = new ArrayList();
                while (hexOutput.Length > 0)
                {
                    systemByteArray.Add(hexOutput.Substring(0, 2));
                    hexOutput = hexOutput.Substring(2);
                }

                // Number of payload bytes; the nibble array gets two entries for each.
                int arrayAdd = systemByteArray.Count;
                // The size works out to arrayAdd * 2, one character per nibble.
                char[] btOutput = new char[arrayAdd * 2 - 1 + 1];
                int jointCount = 0;
                int i = 0;
                while (i < arrayAdd)
                {
                    // Each byte contributes its low nibble first: for the pair "3C", 'C' lands at
                    // the even index and '3' at the odd index right after it. This swap is what
                    // makes an even HexLocation mean the low half of a byte.
                    btOutput[jointCount++] = systemByteArray[i].ToString().Substring(1)[0];
                    // The first character of the pair, the high nibble, goes to the odd slot.
                    btOutput[jointCount++] = systemByteArray[i].ToString().Substring(0, 1)[0];
                    i++;
                }

                // The counter runs toward 800, but the jump below replaces 799, so spec 799 is
                // never decoded.
                for (int s = 0; s < 800; s++)
                {
                    // On the last count the counter becomes 9999, so this pass decodes spec 9999.
                    // The loop's s++ then makes it 10000, which ends the loop. Output numbers are
                    // therefore 0 to 798, then 9999.
                    if (s == 799)
                    {
                        s = 9999;
                    }

                    // Fields are created even for specs without rows, so every number in the loop
                    // range gets an entry.
                    field = new YapDigiSpecificationField();
                    // Fetches this spec's rows sorted by SpecOrder, so bits are gathered from
                    // least to most significant whatever order the constructor added them in. The
                    // filter text is built from s, for example "SpecNo = 9999" on the last pass.
                    DataRow[] readRows = InstructionSet.Select("SpecNo = " + s.ToString(), "SpecOrder ASC");
                    int readRowCount = readRows.Count();

                    // No rows means the number has no entry in the table; the else branch records
                    // 0 rather than skipping the number.
                    if (readRowCount > 0)
                    {
                        int ri = 0;
                        // Holds the gathered bits as '0' and '1' characters, empty at the start of
                        // each spec.
                        string readValues = string.Empty;

                        // Each pass prepends one bit, so after the loop the last character of
                        // readValues comes from SpecOrder 0 and the first from the highest rank.
                        // Three rows yielding 1, 0 and 1 in rank order build "1", "01", then
                        // "101".
                        while (ri < readRowCount)
                        {
                            // The value is stored as an int; converting it to text and back gives
                            // the same number.
                            int fieldHexLocation = int.Parse(readRows[ri]["HexLocation"].ToString());
                            // A HexLocation beyond the payload throws IndexOutOfRangeException
                            // here, which stops decoding through the catch.
                            char fieldValue = btOutput[fieldHexLocation];
                            // Turns one hex character into its value 0 to 15; for example 'C'
                            // gives 12.
                            int xVal = Convert.ToInt32(Convert.ToString(fieldValue), 16);
                            // The base-2 text has no leading zeros: 12 gives "1100" but 5 gives
                            // only "101".
                            string binaryString = Convert.ToString(xVal, 2);
                            // Left-pads to four characters ("101" → "0101") so the fixed index
                            // below lines up; the pad count is 0 to 3 because the value is at most
                            // 15.
                            binaryString = new string('0', 4 - binaryString.Length) + binaryString;
                            // binaryString puts the most significant bit first, so BitLocation b
                            // sits at index 3 - b. For "0101", b = 0 reads '1' and b = 1 reads
                            // '0'.
                            int excatPosition = int.Parse(readRows[ri]["BitLocation"].ToString());
                            //reads in reverse starting at index 3
                            readValues = binaryString[3-excatPosition] + readValues;
                            
                            ri++;
                        }

                        // Chooses how the collected bit string becomes the field's number.
                        switch (s)
                        {
                            // For these specs each group of four bits is printed as a decimal
                            // number and the pieces are joined. Each listed spec has a bit count
                            // in the table that is a multiple of four, so the division below
                            // leaves no bits over.
                            case 3:
                            case 4: 
                            case 5:
                            case 6:
                            case 9:
                            case 10:
                            case 46:
                            case 47:
                            case 48:
                            case 112:
                            case 128:
                            case 193:
                            case 194:
                            case 212:
                            case 318:
                            case 333:
                            case 334:
                            case 339:
                            case 365:
                            case 371:
                            case 374:
                            case 378:
                            case 414:
                                {
                                    // Integer division; with readValues "00011100" this gives 2.
                                    int nybbleCount = readValues.Length / 4;
                                    string newReadValues = string.Empty;
                                    int z = 0;
                                    while (z < nybbleCount)
                                    {
                                        // Group z covers characters 4z to 4z + 3 counted from the
                                        // most significant end, so z = 0 holds the highest ranks.
                                        int decimalValue = Convert.ToInt32(readValues.Substring(z * 4, 4), 2);
                                        // Prepending reverses the group order, so the group from
                                        // SpecOrder 0 to 3 ends up first. For "00011100", z = 0
                                        // gives "1" and z = 1 gives "12", so the text becomes
                                        // "121".
                                        newReadValues = Convert.ToString(decimalValue) + newReadValues;
                                        z++;
                                    }
                                    // Parses the joined digits as an unsigned number; a group of
                                    // 10 to 15 adds two characters, as in the 121 above. Text too
                                    // large for a ulong makes ulong.Parse throw OverflowException,
                                    // which the catch turns into a corrupted result.
                                    field.SpecificationValue = ulong.Parse(newReadValues);
                                    break;
                                }

                            default:
                                {
                                    // Specs 24 and 25 are not in the decimal list, so they land
                                    // here and are reduced by one after the binary conversion.
                                    if (s == 24 || s == 25)
                                    {
                                         // For example input[20] = 0x05 gives spec 24 the value 4.
                                         // A raw 0 makes this 0 - 1 on a ulong: that wraps to
                                         // ulong.MaxValue in an unchecked context and throws
                                         // OverflowException, caught below, in a checked one.
                                         field.SpecificationValue = Convert.ToUInt64(readValues, 2) - 1;  
                                    }
                                    else
                                    {

                                        // Reads the bit string as unsigned binary; "11100" gives
                                        // 28.
                                        field.SpecificationValue = Convert.ToUInt64(readValues, 2);
                                    }
                                    break;
                                }

                        }

                    }
                    else
                        field.SpecificationValue = 0;

                    // Stamps the loop number, which is 9999 on the final pass after the jump
                    // above.
                    field.SpecificationNumber = s;
                    // Appends in loop order, so on success the list position equals the spec
                    // number for 0 to 798, and the 9999 entry is last at position 799. A field
                    // whose decoding throws is never added.
                    resv.SpecificationFields.Add(field);
                }
            }
            catch (Exception p)
            {
                // Fields appended before the exception stay in the result, so a corrupted file can
                // still carry a partial list.
                resv.IsCorrupted = true;
                // The counter stays at 6 once the header is read, so 4 or 5 mean the read of byte
                // 3 or byte 4 failed, and 6 covers byte 5 and everything after it. The exception's
                // ToString text, including its type and message, follows the counter.
                resv.CorruptedInfo = "i: " + printAtLocation + " - " + p;
            }
            // Reached on both paths, so callers must check IsCorrupted rather than expect an
            // exception.
            return resv;
        }
        
    }

}
