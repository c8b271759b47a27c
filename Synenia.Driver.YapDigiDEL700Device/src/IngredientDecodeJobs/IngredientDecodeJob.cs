/*
 * Turns the XML text of one ingredient record from the scale into an ingredient file. The Number
 * attribute is required. If it is missing or not an integer, or if the text is not XML, the file
 * is returned marked corrupted. Up to five names are read from Name1 to Name5.
 */
using System;
using System.Xml.Linq;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace IngredientDecodeJobs
{
    internal sealed class IngredientDecodeJob : YapDigiDEL700AbstractDecodeJob
    {
        public IngredientDecodeJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiFiles.YapDigiAbstractFile ProcessJob(String content)
        {
            YapDigiFiles.YapDigiIngredientFile ingredientFile = new YapDigiFiles.YapDigiIngredientFile();
            try
            {
                XElement root = XElement.Parse(content);
                ingredientFile.IngredientNumber = Int32.Parse(root.Attribute("Number").Value);
                // A missing NameN attribute throws, and the empty catch keeps the names read so
                // far. So Name1 and Name2 without Name3 give two names, and Name4 is not looked
                // for.
                try
                {
                    for(Int32 index = 0; index < 5; index++)
                    {
                        ingredientFile.IngredientNames.Add(new YapDigiFiles.CustomDataTypes.YapDigiDeviceString(root.Attribute("Name" + (index + 1).ToString()).Value.Replace("\r\n", String.Empty), YapDigiFiles.CustomDataTypes.Enums.YapFontSizeTypes.NORMAL));
                    }
                }
                catch { }
            }
            catch (Exception exception)
            {
                // The file is still returned, with the exception text kept for diagnosis.
                ingredientFile.IsCorrupted = true;
                ingredientFile.CorruptedInfo = exception.ToString();
            }
            return ingredientFile;
        }
    }
}
