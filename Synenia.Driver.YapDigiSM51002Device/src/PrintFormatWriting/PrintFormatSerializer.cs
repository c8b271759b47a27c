/*
 * Encodes one print-format definition into a caller-supplied byte buffer, starting at SeqNo and
 * advancing it past the record. ProcessJob writes a 4-byte BCD print-format number, reserves 4
 * bytes, then fills 74 fixed 8-byte field slots in a set order through SetField. It then skips 80
 * more bytes and goes back to store the record length in the first two reserved bytes. Slot
 * positions depend only on call order, so inserting, removing or reordering a SetField call shifts
 * every later slot on the wire.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using PluEncodeJobs;

namespace PrintFormatWriting
{
  sealed class PrintFormatSerializer : AbstractFileWriter
  {
    public PrintFormatSerializer(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice IDevice) : base(IDevice)
    {
    }

    /// <summary>
    /// P must be a YapDigiFlexiNutritionPrintFormatFile. With any other type the as-cast yields
    /// null and reading PrintFormatNumber throws NullReferenceException. The buffer needs at least
    /// 680 free bytes from SeqNo, and on return SeqNo has advanced by exactly 680.
    /// </summary>
    public override void ProcessJob(YapDigiAbstractFile P, ref Byte[] ByteStream, ref Int32 SeqNo)
    {
        YapDigiFlexiNutritionPrintFormatFile pmFile = P as YapDigiFlexiNutritionPrintFormatFile;
        // The record start is remembered so the total length can be computed once all slots are
        // written.
        Int32 i = SeqNo;

        Byte[] data = IntToBCD(pmFile.PrintFormatNumber, 4);
        ByteStream[SeqNo++] = data[0];
        ByteStream[SeqNo++] = data[1];
        ByteStream[SeqNo++] = data[2];
        ByteStream[SeqNo++] = data[3];

        // RecordSize holds the buffer position of the length placeholder, not a size. Four bytes
        // are skipped here, and only the first two are filled at the end.
        Int32 RecordSize = SeqNo;
        SeqNo++;
        SeqNo++;
        SeqNo++;
        SeqNo++;

        // Each call fills or skips one 8-byte slot. The first slot sits at record offset 8, and
        // the 74th at offsets 592-599.
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISLAUGHTERHOUSEZERLEGUNGSBETRIEBPLANT);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISLAUGHTERHOUSERECORD);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISCOLLECTINGPALLET);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISMIDCODE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISMIDCODEMEAT);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISMIDCODECUSTOMER);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISDATEOFCUTTING);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISDAYATSLAUGHTERHOUSE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISDAYATSLAUGHTERHOUSEPACK);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISCOUNTRYOFORIGINMEAT);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISNAMECUSTOMER);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YISSEALINGID);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_NR_OF_BREED);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_INT_SYSTEM);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_SLAUGTERING_SCHEME);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_PRODUCTION_SCHEME);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_BIRTH_COUNTRIES);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_FATTENING_COUNTRIES);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_SLAUGHTER_COUNTRIES);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_DISSECTION_COUNTRIES);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_FAT_CLASS);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_GENDER);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_FODDER_CODE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_BL_FLESH);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_FAT_COVERAGE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_WEIGHT_PIG);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_WEIGHT_BACON);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_KILLING_METHOD);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_STATUS_MEAT);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_ANIMAL_TRANSPORT);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_ANIMAL_COUN_GROPUS);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_ANIMAL_NR_BIRDS);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_ANIMAL_TEMP);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_EXPLOSIV);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_DEHEIZED);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MEL);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_BONE_TYPE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_BONE_NUMBER);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_BONE_NAME);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_PLANT_COUNTRY);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_SPLIT1);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_SPLIT2);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_SPLIT3);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_SPLIT4);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_SPLIT5);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_MARKS1);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_MARKS2);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_MARKS3);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_MARKS4);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIGROUP_IS_MARKS5);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_TYPESTICKER);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_TYPECONTROLDYE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_NR_HORN);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_IKB_GROUP);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_IKB_STATE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_IKC_GROUP);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_IKC_STATE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_IN_OUT);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MARGIN);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_QTY_RETURN);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_TYPE7);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_HALAL);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MIDDLE_NUMBER);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_ARTICLE_GROUP);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_QUALITY_GRADE);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_TXT_ETIKETT_DYNAMIC_TEXT03);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MSC_RAW_CELLS_COUNTRYORIGIN);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MSC_RAW_CELLS_PROCESSINGPLANT);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MSC_RAW_CELLS_USERINFO);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MSC_RAW_CELLS_SLAUGHTERING);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MSC_RAW_CELLS_DATEOFPROCESSING);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MSC_BARCODE_ID);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MSC_MIDCODE_MEAT);
        SetField(ref ByteStream, ref SeqNo, pmFile, YapFieldNames.X_YIS_MSC_MIDCODE_CUSTOMER);

        // The 80 bytes after the last slot are skipped without writing, so they keep whatever the
        // buffer already held. They still count toward the record length.
        SeqNo = SeqNo + 80;
        // The length covers the whole record: 4 + 4 + 74 * 8 + 80 = 680. It is written as two
        // bytes into the placeholder.
        data = IntToHexBigEndian(SeqNo - i, 2);
        ByteStream[RecordSize++] = data[0];
        // RecordSize was post-incremented once, so this second byte lands directly after the
        // first, inside the reserved area.
        ByteStream[RecordSize] = data[1];
    }

    /// <summary>
    /// Writes one field slot of exactly 8 bytes, found by name in pmFile.Fields. When several
    /// fields share the name, only the first match is used.
    /// </summary>
    private void SetField(ref Byte[] ByteStream,
                          ref Int32 SeqNo,
                          YapDigiFlexiNutritionPrintFormatFile pmFile,
                          YapFieldNames fieldName)
    {
        Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField field =
            pmFile.Fields.FirstOrDefault(f => f.Fieldname == fieldName);

        if (field != null)
        {
            // Only the first eight bytes of the converted field are copied. Anything beyond is
            // dropped, and a shorter array would throw IndexOutOfRangeException.
            Byte[] data = PrintFormatFieldToBytes(field, YapDigiSMTCPPrintFormatFieldTypes.FlexiNutritionPrintFormat);
            for (Int32 n = 0; n < 8; n++)
            {
                ByteStream[SeqNo++] = data[n];
            }
        }
        else
        {
            // When the format has no such field, the slot is skipped rather than zeroed, so it
            // keeps the buffer's existing bytes while later slots stay aligned.
            SeqNo = SeqNo + 8;
        }
    }
  }
}
