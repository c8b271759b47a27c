/*
 * Keeps an ordered list of tag–value items and converts it to and from a TLV byte layout with one-
 * or two-byte tags and either a short length or a 0x81–0x83 long-form length. The byte-array
 * constructor parses a buffer into items, and GetOutputBuffer serializes the items back. The typed
 * Add and GetItemAs methods encode and decode values as packed BCD digits, Windows-1250 text, raw
 * bytes or BCD date digits. Lookups go by tag plus a 1-based occurrence number, so repeated tags,
 * allowed when unique is false, are read in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PosProtocol
{
    class TlvBatch
    {

        /// <summary>
        /// Insertion order is kept, and both GetOutputBuffer and the occurrence-numbered getters
        /// depend on it.
        /// </summary>
        List<TlvItem> items = new List<TlvItem>();

        public TlvBatch()
        {

        }


        /// <summary>
        /// Walks the buffer item by item: read the tag, read the length, check the bounds, copy the
        /// value, then advance past all three parts. An empty buffer yields no items, and any
        /// truncation throws.
        /// </summary>
        public TlvBatch(byte[] buffer)
        {
            int buf_len = buffer.Length;

            int position = 0;

            while (position < buf_len)

            {

                int header_len;
                UInt16 tag;



                // A first byte whose low five bits are all set marks a two-byte tag.
                // GetOutputBuffer writes any tag with a nonzero high byte as two bytes, so a
                // two-byte tag reads back only if its high byte has those bits set.
                if ((buffer[position] & 0x1F) == 0x1F)
                {

                    //Przypadek kiedy tag ma dwa bajty

                    if (position + 3 > buf_len)
                        throw new Exception("Nieprawidłowa długość bufora przy odczycie nagłówka Tlv");

                    header_len = 2;

                    tag = (UInt16)((buffer[position] << 8) | buffer[position + 1]);



                }

                else
                {

                    //Przypadek kiedy tag ma jeden bajty

                    if (position + 2 > buf_len)
                        throw new Exception("Nieprawidłowa długość bufora przy odczycie nagłówka Tlv");

                    header_len = 1;

                    tag = buffer[position];

                }

                int length_len = 1;

                // With the top bit clear, this byte is the whole length, from 0 to 127.
                int value_len = buffer[position + header_len];

                if ((buffer[position + header_len] & 0x80) != 0)

                {

                    //Nadłuszony format długości (wydłubiony powyżej)

                    value_len = 0;

                    // The low seven bits give how many big-endian length bytes follow, and
                    // length_len counts the lead byte as well. For example, 0x82 0x01 0x2C gives
                    // length_len 3 and value_len 0x012C, which is 300.
                    length_len = (buffer[position + header_len] & 0x7F) + 1;

                    for (int val_pos = 0; val_pos < length_len - 1; val_pos++)
                    {

                        if (position + header_len + 1 + val_pos > buf_len)
                            throw new Exception("Nieprawidłowa długość bufora przy odczycie nagłówka Tlv");


                        value_len <<= 8;

                        value_len += buffer[position + header_len + 1 + val_pos];

                    }

                }



                // Checks that the complete item fits in the buffer before any value bytes are
                // copied.
                if (position + header_len + length_len + value_len > buf_len)
                    throw new Exception("Nieprawidłowa długość bufora przy odczycie zawartości Tlv");



                byte[] value = new byte[value_len];



                Array.Copy(buffer, position + header_len + length_len, value, 0, value_len);



                items.Add(new TlvItem(tag, value));



                position += value_len + header_len + length_len;


            }

        }



        /// <summary>
        /// Shares the source's item objects in the same order; only the list itself is new.
        /// </summary>
        public TlvBatch(TlvBatch tlvBatch)
        {

            for (int pos = 0; pos < tlvBatch.items.Count; pos++)

                items.Add(tlvBatch.items[pos]);
        }



        /// <summary>
        /// A tag of 0 counts all items; any other tag counts only the items carrying that tag.
        /// </summary>
        public int GetItemsCount(UInt16 tag)

        {

            if (tag == 0)

                return items.Count();

            else

            {

                int cnt = 0;

                for (int pos = 0; pos < items.Count(); pos++)

                    if (items[pos].tag == tag)

                        cnt++;



                return cnt;

            }

        }



        /// <summary>
        /// Returns the tag at a list position, or 0 when the position is past the end.
        /// </summary>
        public UInt16 GetTagById(int id)

        {

            if (id < items.Count())

                return items[id].tag;

            else

                return 0;

        }



        /// <summary>
        /// Works in two passes. The first pass sums the exact size of every item so the output
        /// array is allocated once, and the second writes each item's tag, length and value at a
        /// running offset. The ASSERT checks keep the two passes consistent.
        /// </summary>
        public byte[] GetOutputBuffer()
        {

            int estimated_output_size = 0;

            for (int itms = 0; itms < items.Count(); itms++)

            {

                int data_len = items[itms].buffer.Length;



                int tag_bytes;

                // A tag below 0x100 takes one byte, and any larger tag takes two.
                if ((items[itms].tag & 0xff00) != 0)

                    tag_bytes = 2; //Jeżeli górny bajt nie jest zerowy to tag jest dwubajtowy

                else

                    tag_bytes = 1;



                int len_bytes;

                // The length field sizes mirror the parser: one byte up to 127, otherwise a lead
                // byte plus one to three big-endian length bytes. A value of 0x1000000 bytes or
                // more cannot be encoded.
                if (data_len < 128)

                    len_bytes = 1;

                else if (data_len < 256)

                    len_bytes = 2;

                else if (data_len < 65536)

                    len_bytes = 3;

                else if (data_len < 0x1000000)

                    len_bytes = 4;

                else

                    throw new Exception("ASSERT1");



                estimated_output_size += tag_bytes + len_bytes + data_len;

            }



            byte[] outputBuffer = new byte[estimated_output_size];



            int itms_len = 0;

            for (int outer_loop = 0; outer_loop < items.Count(); outer_loop++)

            {

                UInt16 tag = items[outer_loop].tag;

                byte[] data = items[outer_loop].buffer;



                int data_len = data.Length;



                int len_bytes;

                int tag_bytes;



                if ((items[outer_loop].tag & 0xff00) != 0)

                    tag_bytes = 2; //Jeżeli górny bajt nie jest zerowy to tag jest dwubajtowy

                else

                    tag_bytes = 1;



                if (data_len < 128)

                    len_bytes = 1;

                else if (data_len < 256)

                    len_bytes = 2;

                else if (data_len < 65536)

                    len_bytes = 3;

                else

                    len_bytes = 4;



                if ((itms_len + data_len + tag_bytes + len_bytes) > estimated_output_size)

                    throw new Exception("ASSERT2");



                // The value is copied first, after space for the header; the tag and length bytes
                // are then filled in at the front.
                Array.Copy(data, 0, outputBuffer, itms_len + tag_bytes + len_bytes, data_len);



                if (tag_bytes == 1)

                    outputBuffer[itms_len] = (byte)tag;

                else if (tag_bytes == 2)

                {

                    outputBuffer[itms_len] = (byte)(tag >> 8);

                    outputBuffer[itms_len + 1] = (byte)(tag);

                }



                else

                    throw new Exception("ASSERT3");



                switch (len_bytes)

                {

                    case 1:

                        outputBuffer[itms_len + tag_bytes] = (byte)data_len;

                        break;

                    case 2:

                        outputBuffer[itms_len + tag_bytes] = 0x81;

                        outputBuffer[itms_len + tag_bytes + 1] = (byte)data_len;

                        break;

                    // For example, 300 bytes of data are written as 0x82 0x01 0x2C.
                    case 3:

                        outputBuffer[itms_len + tag_bytes] = 0x82;

                        outputBuffer[itms_len + tag_bytes + 1] = (byte)(data_len >> 8);

                        outputBuffer[itms_len + tag_bytes + 2] = (byte)data_len;

                        break;

                    case 4:

                        outputBuffer[itms_len + tag_bytes] = 0x83;

                        outputBuffer[itms_len + tag_bytes + 1] = (byte)(data_len >> 16);

                        outputBuffer[itms_len + tag_bytes + 2] = (byte)(data_len >> 8);

                        outputBuffer[itms_len + tag_bytes + 3] = (byte)(data_len);

                        break;

                    default:

                        throw new Exception("ASSERT4");

                }

                itms_len += data_len + tag_bytes + len_bytes;



            }



            return outputBuffer;

        }



        /// <summary>
        /// Decodes packed BCD, two decimal digits per byte with the high nibble as the tens digit.
        /// For example, 0x12 0x34 gives 12 and then 12*100+34, which is 1234. A missing optional
        /// item returns defVal. Empty or over-long fields, non-digit nibbles and int overflow are
        /// all rethrown as a single conversion error naming the tag and occurrence.
        /// </summary>
        public int GetItemAsInt(UInt16 tag, int itemNo = 1, bool mandatory = true, int defVal = 0)

        {

            string output;



            byte[] inputBuffer = null;

            inputBuffer = GetItemAsBinary(tag, itemNo, mandatory);



            // A missing mandatory item has already thrown inside GetItemAsBinary.
            if (inputBuffer == null && !mandatory)

                return defVal;



            try

            {

                if (inputBuffer.Length > 9 || inputBuffer.Length == 0)

                    throw new Exception("Pole ma nieprawidłową długość");



                int value = 0;



                for (int pos = 0; pos < inputBuffer.Length; pos++)

                {

                    if (((inputBuffer[pos] & 0x0f) > 9) | (((inputBuffer[pos] >> 4) & 0x0f) > 9))

                        throw new Exception("Pole ma nieprawidłową zawartość");



                    // Checked arithmetic turns an overflow, possible with long fields, into an
                    // exception, which the catch block below reports.
                    value = checked(value * 100);

                    value = checked(value + ((inputBuffer[pos] & 0x0f) + ((inputBuffer[pos] >> 4) & 0x0f) * 10));

                }



                return value;

            }

            catch

            {
                output = string.Format("Błąd konwersji pola 0x{0:X}, (wystąpienie: {1}) na Int", tag, itemNo);

                throw new Exception(output);
            }
        }



        /// <summary>
        /// Returns defVal for a missing optional item and otherwise decodes the bytes as
        /// Windows-1250 text.
        /// </summary>
        public string GetItemAsString(UInt16 tag, int itemNo = 1, bool mandatory = true, string defVal = "")

        {

            byte[] inputBuffer = null;



            inputBuffer = GetItemAsBinary(tag, itemNo, mandatory);



            if (inputBuffer == null && !mandatory)

                return defVal;



            // A null buffer reaches this point only for a mandatory request with itemNo of zero or
            // less, which GetItemAsBinary lets through without throwing.
            if (inputBuffer == null)

                return String.Empty;



            return Encoding.GetEncoding("Windows-1250").GetString(inputBuffer);

        }





        /// <summary>
        /// Finds the itemNo-th item, counting from 1, that carries the tag, by counting down once
        /// per match. If fewer matches exist, itemNumber stays positive, which throws when
        /// mandatory and otherwise returns null. An itemNo of zero or less never reaches zero and
        /// so returns null.
        /// </summary>
        public byte[] GetItemAsBinary(UInt16 tag, int itemNo = 1, bool mandatory = true)

        {

            byte[] inputBuffer = null;



            int itemNumber = itemNo;

            for (int pos = 0; pos < items.Count(); pos++)

            {

                if (items[pos].tag == tag)



                    if ((itemNumber -= 1) == 0)

                    {

                        inputBuffer = items[pos].buffer;

                        break;

                    }

            }



            if ((itemNumber > 0) & mandatory)
            {
                string output;
                output = string.Format("Nie odnaloziono pola TLV 0x{0:X}, (wystąpienie: {1})", tag, itemNo);

                throw new Exception(output);

            }

            return inputBuffer;

        }



        /// <summary>
        /// Reads BCD digits in the layout that Add(DateTime) writes with its default format: 7
        /// bytes for year, month, day, hour, minute and second, or 4 bytes for a date at midnight.
        /// The year takes two bytes, four digits. An out-of-range field or any other length raises
        /// the same invalid-date exception.
        /// </summary>
        public DateTime? GetItemAsDateTime(UInt16 tag, int itemNo = 1, bool mandatory = true, DateTime? defVal = null)

        {

            byte[] inputBuffer = null;



            inputBuffer = GetItemAsBinary(tag, itemNo, mandatory);



            if (inputBuffer == null && !mandatory)

                return defVal;



            if (inputBuffer == null)

                return null;



            try

            {

                if (inputBuffer.Length == 7)

                    return new DateTime(((inputBuffer[0] >> 4) * 1000) + (inputBuffer[0] & 0x0F) * 100 +

                                        (inputBuffer[1] >> 4) * 10 + (inputBuffer[1] & 0x0F),

                                         (inputBuffer[2] >> 4) * 10 + (inputBuffer[2] & 0x0F),

                                         (inputBuffer[3] >> 4) * 10 + (inputBuffer[3] & 0x0F),

                                         (inputBuffer[4] >> 4) * 10 + (inputBuffer[4] & 0x0F),

                                         (inputBuffer[5] >> 4) * 10 + (inputBuffer[5] & 0x0F),

                                         (inputBuffer[6] >> 4) * 10 + (inputBuffer[6] & 0x0F));



                else if (inputBuffer.Length == 4)

                    return new DateTime(((inputBuffer[0] >> 4) * 1000) + (inputBuffer[0] & 0x0F) * 100 +

                                        (inputBuffer[1] >> 4) * 10 + (inputBuffer[1] & 0x0F),

                                         (inputBuffer[2] >> 4) * 10 + (inputBuffer[2] & 0x0F),

                                         (inputBuffer[3] >> 4) * 10 + (inputBuffer[3] & 0x0F),

                                         0,

                                         0,

                                         0);



                else

                    throw new Exception("Nieprawidłowy format daty");

            }

            catch

            {

                // Also catches exceptions from the DateTime constructor, such as a month of 13, so
                // every failure produces one message.
                throw new Exception("Nieprawidłowy format daty");

            }

        }



        /// <summary>
        /// Encodes a non-negative int as packed BCD, optionally after a text prefix. With unique
        /// set, an existing item with the same tag causes a throw. Every failure is wrapped with
        /// the tag in the message and the original exception as the cause.
        /// </summary>
        public void Add(UInt16 tag, int value, string extraPrefix = null, bool unique = true)

        {
            string output;
            try
            {

                if (value < 0)

                    throw new Exception("Wartość nie moze być mniejsza niż zero");



                int prefixLen;

                if (extraPrefix == null)

                    prefixLen = 0;

                else

                    prefixLen = extraPrefix.Length;



                if (unique)

                    for (int pos = 0; pos < items.Count(); pos++)

                        if (items[pos].tag == tag)

                            throw new Exception("Pole już istnieje");



                // Counts the bytes needed for the digits, two per byte. For example, value 1234
                // gives log10(1235)≈3.09, halved to 1.55 and rounded up to 2; value 99 gives
                // exactly 1; value 100 needs 2.
                int pairsCount = (int)(Math.Ceiling(Math.Log10(value + 1 + 0.0) / 2.0));



                // A value of 0 gives log10(1)=0 and so 0 bytes; this raises it to one byte, 0x00.
                if (pairsCount < 1)

                    pairsCount = 1;



                byte[] BCDBuffer = new byte[pairsCount + prefixLen];



                // Fills from the last byte backwards, putting the units digit in the low nibble
                // and the tens digit in the high nibble. For example, 1234 becomes 0x12 0x34
                // placed after the prefix.
                for (int pos = pairsCount + prefixLen - 1; pos >= prefixLen; pos--)

                {

                    BCDBuffer[pos] = (byte)(value % 10);

                    value /= 10;

                    BCDBuffer[pos] |= (byte)((value % 10) << 4 & 0xf0);

                    value /= 10;



                }



                // Copies prefixLen bytes, the character count of the prefix, from its Windows-1250
                // encoding into the front of the buffer.
                if (prefixLen > 0)

                    Array.Copy(Encoding.GetEncoding("Windows-1250").GetBytes(extraPrefix), BCDBuffer, prefixLen);

                items.Add(new TlvItem(tag, BCDBuffer));

            }
            catch (Exception e)
            {
                output = string.Format("Błąd dodawania pola 0x{0:X} jako Int", tag);
                throw new Exception(output,e);
            }

        }



        /// <summary>
        /// Stores the string as Windows-1250 bytes. A duplicate tag is rejected when unique is set,
        /// and failures are wrapped with the tag.
        /// </summary>
        public void Add(UInt16 tag, string value, bool unique = true)

        {
            string output;
            try
            {
                if (unique)

                    for (int pos = 0; pos < items.Count(); pos++)

                        if (items[pos].tag == tag)

                            throw new Exception("Pole już istnieje");

                items.Add(new TlvItem(tag, Encoding.GetEncoding("Windows-1250").GetBytes(value)));
            }
            catch (Exception e)
            {
                output = string.Format("Błąd dodawania pola 0x{0:X} jako String", tag);
                throw new Exception(output,e);
            }

        }



        /// <summary>
        /// Stores the given array as the value with no conversion, under the same unique rule.
        /// </summary>
        public void Add(UInt16 tag, byte[] buffer, bool unique = true)

        {
            string output;
            try
            {
                if (unique)
                    for (int pos = 0; pos < items.Count(); pos++)
                        if (items[pos].tag == tag)
                            throw new Exception("Pole już istnieje");

                items.Add(new TlvItem(tag, buffer));
            }

            catch (Exception e)
            {
                output = string.Format("Błąd dodawania pola 0x{0:X} jako Binary", tag);
                throw new Exception(output, e);
            }

        }



        /// <summary>
        /// Formats the date, then packs each pair of characters into one byte, taking each
        /// character as a digit by subtracting '0'. The default format gives 14 digits, which are 7
        /// bytes and match the 7-byte branch of GetItemAsDateTime. A format such as yyyyMMdd gives
        /// the 4-byte form instead.
        /// </summary>
        public void Add(UInt16 tag, DateTime dateTime, string format = "yyyyMMddHHmmss", bool unique = true)

        {
            string output;
            try
            {
                if (unique)

                    for (int pos = 0; pos < items.Count(); pos++)

                        if (items[pos].tag == tag)

                            throw new Exception("Pole już istnieje");



                string s_out = dateTime.ToString(format);



                if (s_out.Length == 0)

                    throw new Exception("Błąd konwersji");



                // Two digits fill one byte, so an odd-length result cannot be packed.
                if (s_out.Length % 2 != 0)

                    throw new Exception("Nieprawidłowa długość daty");



                byte[] buffer = new byte[s_out.Length / 2];



                for (int pos = 0; pos < s_out.Length / 2; pos++)

                {

                    buffer[pos] = (byte)((s_out[pos * 2] - '0') << 4 & 0xf0);

                    buffer[pos] |= (byte)((s_out[pos * 2 + 1] - '0') & 0x0f);

                }



                items.Add(new TlvItem(tag, buffer));
            }
            catch (Exception e)
            {
                output = string.Format("Błąd dodawania pola 0x{0:X} jako DateTime", tag);
                throw new Exception(output, e);
            }

        }



        /// <summary>
        /// With unique set, every existing tag is compared with every source tag before anything is
        /// added, so a conflict leaves this batch unchanged. Duplicates within the source itself
        /// are not checked. The source's item objects are shared, not converted.
        /// </summary>
        public void Add(TlvBatch source, bool unique = true)

        {

            if (unique)

                for (int outerPos = 0; outerPos < items.Count(); outerPos++)

                    for (int innerPos = 0; innerPos < source.items.Count(); innerPos++)

                        if (items[outerPos].tag == source.items[innerPos].tag)
                        {
                            string output;
                            output = string.Format("Bład dodawania zestawu pól. W zbiorze docelowym isnieje już pole: 0x{0:X}", items[outerPos].tag);
                            throw new Exception(output);
                        }





            for (int pos = 0; pos < source.items.Count(); pos++)

                items.Add(source.items[pos]);

        }



    }

}
