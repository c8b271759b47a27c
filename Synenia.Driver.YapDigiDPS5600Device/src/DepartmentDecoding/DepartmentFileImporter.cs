/*
 * Parses one comma-separated record into a new YapDigiDepartmentFile. It reads the department code
 * from field 3 and the name text from field 5, skipping fields 0 to 2 and field 4. The three
 * fields after the name are only counted past and never read, so they cannot fail. A parse or
 * index failure marks the returned file as corrupted.
 */
using System;
using Dps5600Printing;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace DepartmentDecoding
{
    internal sealed class DepartmentFileImporter : Dps5600FormatJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public DepartmentFileImporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani textu - tedy konverze z textu do YapDigiAbstractFile
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override YapDigiAbstractFile ProcessJob(string text)
        {
            var jobFile = new YapDigiDepartmentFile();

            int i = 0;
            string[] items = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(text, ',').ToArray();
            try
            {
                i++;

                // jmeno stylu
                i++;

                // cislo formatu
                i++;

                // int.Parse uses the current culture. A blank or non-numeric field 3 throws, and
                // the code jumps to the catch before any name is read.
                jobFile.DepartmentCode = int.Parse(items[i++]);

                // OV tabulka - HEADER

                // cislo noveho formatu
                i++;

                // The text is set on the DepartmentName object the new file already holds, not on
                // a new object, so only its text changes. If that object is null, the exception
                // lands in the catch.
                jobFile.DepartmentName.Text = items[i++];

                // OV tabulka - WINDOW 1

                // TEXTBOX 1

                // kod country
                i++;

                // font size
                i++;

                // text
                i++;
            }
            catch (Exception ex)
            {
                jobFile.IsCorrupted = true;
                // The reported i is one past the field that failed. For example, a record with
                // only five items fails on items[5] and reports "i: 6".
                jobFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return jobFile;
        }
    }
}
