/*
 * Writes an ingredient record as CSV lines, one per name. Each line holds the ingredient number, a
 * line counter starting at 1, a delete flag, the font size mapped by the base-class
 * ToSmftpFontSize, and the quoted name cut to 100 characters after quote doubling. A record
 * flagged for deletion becomes a single line of number, 1 and flag 2. Lines are joined with CRLF
 * and written with one WriteLine.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace IngredientExport
{
    internal sealed class IngredientWriter : SmftpEncoding.SmftpEncodeJobBase
    {
        public IngredientWriter(YapDigiAbstractDevice device) : base(device) { }
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiIngredientFile ingredient = file as YapDigiIngredientFile;
            string text = string.Empty;
            int lineNumber = 1;
            if (ingredient.FlagForDeleting == false)
            {
                for (int index = 0; index < ingredient.IngredientNames.Count; index++)
                {
                    text += ingredient.IngredientNumber + ",";
                    text += lineNumber++ + ",";
                    // In this branch FlagForDeleting is false, so the flag written is always 0.
                    byte deleteFlag = Convert.ToByte(ingredient.FlagForDeleting);
                    if (deleteFlag > 0)
                    {
                        deleteFlag++;
                    }
                    text += deleteFlag + ",";

                    int maxLength = 100;
                    YapDigiDeviceString name = ingredient.IngredientNames[index];
                    // Escaping works on a copy, so the caller's name object keeps its quotes.
                    string nameText = name.Text.Replace("\"", "\"\"");
                    int length = nameText.Length;
                    if (length > maxLength)
                    {
                        length = maxLength;
                        // An odd quote count in the first 100 characters means the cut split a
                        // doubled pair, so the lone quote is dropped too.
                        if (nameText.Substring(0, length).Split('"').Length % 2 == 0) length--;
                    }
                    text += ((int)ToSmftpFontSize(name.FontSize)) + ",";
                    text += "\"";
                    for (int i = 0; i < length; i++, maxLength--)
                    {
                        text += nameText[i].ToString();
                    }
                    text += "\",";

                    // There is no separator after the last line because WriteLine adds its
                    // terminator; an empty name list writes just an empty line.
                    if ((index + 1) < ingredient.IngredientNames.Count)
                    {
                        text += "\r\n";
                    }
                }
            }
            else
            {
                text += ingredient.IngredientNumber + ",";
                text += lineNumber++ + ",";
                // A set delete flag converts to 1 and is raised to 2, giving, for example,
                // "7,1,2".
                byte deleteFlag = Convert.ToByte(ingredient.FlagForDeleting);
                if (deleteFlag > 0)
                {
                    deleteFlag++;
                }
                text += deleteFlag;
            }

            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));

            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
