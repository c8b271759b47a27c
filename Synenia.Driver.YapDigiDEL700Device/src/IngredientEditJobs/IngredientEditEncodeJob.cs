/*
 * Writes the XML "Edit" request that changes one ingredient record on the scale. The single ROW is
 * keyed by Index and always carries exactly five name attributes. Names beyond the fifth are
 * dropped and missing ones are sent empty. Text goes out in the device's code page, and the writer
 * is flushed so the caller's stream gets the bytes.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Text;
using Synenia.Driver.YapDigiDEL700Device.Jobs;
using YapDigiDevice = Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace IngredientEditJobs
{
    internal sealed class IngredientEditEncodeJob : YapDigiDEL700AbstractEncodeJob
    {
        public IngredientEditEncodeJob(YapDigiDevice.YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile file, Stream stream)
        {
            YapDigiFiles.YapDigiIngredientFile ingredientFile = file as YapDigiFiles.YapDigiIngredientFile;
            XDocument document = new XDocument
            (
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Edit", new XAttribute("set", "Ingredients"))
            );
            XElement editElement = document.Element("Edit");
            XElement row = new XElement("ROW");
            row.Add(new XAttribute("Index", ingredientFile.IngredientNumber));
            Int32 nameCount = ingredientFile.IngredientNames.Count;
            // With two names the row carries Name1 and Name2 with text and Name3 to Name5 as empty
            // strings.
            for(Int32 index = 0; index < 5; index++)
            {
                if(index < nameCount)
                {
                    // The character reference is written as text, so XML escapes its "&". The
                    // replacement below restores it to a line break on the scale.
                    row.Add(new XAttribute("Name" + (index + 1).ToString(), ingredientFile.IngredientNames[index].Text.Replace("\r\n", "&#013;&#010;")));
                }
                else
                {
                    // Empty attributes are still written, which puts every slot in the request.
                    row.Add(new XAttribute("Name" + (index + 1).ToString(), String.Empty));
                }
            }
            editElement.Add(row);
            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((Int32)this.Device.EncodingCharacters));
            // Only the escaped CR LF references are unescaped; a literal "&" typed in a name stays escaped.
            writer.WriteLine(document.Declaration + document.ToString().Replace("&amp;#013;&amp;#010;", "&#013;&#010;"));
            writer.Flush();
        }
    }
}
