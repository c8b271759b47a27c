using System;
using System.Text;

namespace Synenia.Driver.YapDevice.Utils
{
    /// <summary>
    /// Builds one CSV line cell by cell, the counterpart of CsvHelper.ParseRow: cells are joined
    /// with commas, and a cell holding a comma or a quote is quoted with its quotes doubled.
    /// </summary>
    public class CsvBuilder
    {
        private readonly StringBuilder _line = new StringBuilder();
        private bool _first = true;

        public void AppendCell(object value)
        {
            string text = Convert.ToString(value) ?? string.Empty;
            if (text.IndexOf(',') >= 0 || text.IndexOf('"') >= 0)
            {
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            }
            if (!_first)
            {
                _line.Append(',');
            }
            _line.Append(text);
            _first = false;
        }

        public override string ToString()
        {
            return _line.ToString();
        }
    }
}
