/*
 * A record of settable properties that pairs a resolution, name and numeric code with font size,
 * type, style and character set.
 */
namespace Synenia.Driver.YapDigiFiles
{
    public class YapDigiCharSizes
    {
        public int Dpi { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        public int Code { get; set; }

        public int FontSize { get; set; }

        public string FontType { get; set; }

        public string FontStyle { get; set; }

        public string FontCharSet { get; set; }
    }
}
