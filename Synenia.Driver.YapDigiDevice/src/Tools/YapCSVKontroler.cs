/*
 * Splits one CSV line on the given separator, then rejoins the pieces that belong to one quoted
 * field. It returns the values with their enclosing quotes removed and doubled quotes made single:
 * with a comma separator, a,"b,c",d gives a, b,c and d.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Synenia.Driver.YapDigiDevice.Tools
{
	public static class YapCSVKontroler
	{
		public static List<string> Interpretuj(string liniaCSV, char separator)
		{
			// csvpole stays true while a quoted field is open across pieces, and
			// csvdoprzetworzenia collects those pieces with the separator restored.
			bool csvpole = false;
			List<string> linia = new List<string>();
			string[] lineaCSV = liniaCSV.Split(separator);

			int ilePol = lineaCSV.Count();

			string csvdoprzetworzenia = string.Empty;
			string aktywnycsvpole = string.Empty;

			foreach (string csvpole1 in lineaCSV)
			{
				aktywnycsvpole = csvpole1;

				if (aktywnycsvpole != string.Empty)
				{
					if (aktywnycsvpole != "\"\"")
					{
						int start = (!csvpole && aktywnycsvpole.TrimStart().StartsWith("\"")) ? aktywnycsvpole.IndexOf('"') + 1 : 0;
						// Doubled quotes after the opening one become the bell character, so the
						// quote tests below ignore them. They turn back into single quotes just
						// before the value is added.
						aktywnycsvpole = aktywnycsvpole.Substring(0, start) + aktywnycsvpole.Substring(start).Replace("\"\"", '\a'.ToString());
					}
					if (aktywnycsvpole.Trim().StartsWith("\"") && !csvpole)
					{
						aktywnycsvpole = aktywnycsvpole.Substring(1);

						if (aktywnycsvpole.Trim().EndsWith("\""))
						{
							aktywnycsvpole = aktywnycsvpole.Substring(0, aktywnycsvpole.Length - 1);
						}
						else
						{
							csvdoprzetworzenia = aktywnycsvpole + separator;
							csvpole = true;
						}
					}
					else if (aktywnycsvpole.Trim().EndsWith("\""))
					{
						aktywnycsvpole = aktywnycsvpole.Substring(0, aktywnycsvpole.Length - 1);
						if (csvpole)
						{
							aktywnycsvpole = csvdoprzetworzenia + aktywnycsvpole;
						}
						csvpole = false;
					}
					else if (csvpole)
					{
						csvdoprzetworzenia = csvdoprzetworzenia + aktywnycsvpole + separator;
						csvpole = true;
					}
				}
				else
				{
					if (csvpole)
					{
						csvdoprzetworzenia = csvdoprzetworzenia + aktywnycsvpole + separator;
					}
				}

				// A quote that is never closed keeps csvpole set to the end, so its gathered
				// pieces are not added.
				if (!csvpole)
				{
					aktywnycsvpole = aktywnycsvpole.Replace('\a', '"');
					linia.Add(aktywnycsvpole);
				}

			}
			return linia;
		}
	}
}
