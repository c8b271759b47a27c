/*
 * Translates between braced text-variable names and device code strings through Map, in either
 * direction, using a dictionary with a single entry.
 */
using System.Collections.Generic;
using System.Linq;


namespace Synenia.Driver.YapDigiSM5500Device.Mappers
{
    public class Sm5500TextVariablesMapper
    {
        private Dictionary<string, string> _dictionary = new Dictionary<string, string> { { "{Item Barcode}", "%%018" } };

        public List<string> GetVariablesKeys()
        {
            return _dictionary.Keys.ToList();
        }

        public List<string> GetVariablesValues()
        {
            return _dictionary.Values.ToList();
        }

        public string Map(string variable)
        {
            try
            {
                // A braced string is looked up as a key; anything else is searched for among the
                // values. With no match, FirstOrDefault gives a default pair, and its Key is null.
                if (variable.StartsWith("{") && variable.EndsWith("}"))
                {
                    string val = variable;
                    _dictionary.TryGetValue(variable, out val);

                    return val;
                }
                else
                    return _dictionary.FirstOrDefault(x => x.Value == variable).Key;
            }
            catch
            {
                // Reached when variable is null, because StartsWith then throws; null is returned.
                return variable;
            }
        }
    }
}
