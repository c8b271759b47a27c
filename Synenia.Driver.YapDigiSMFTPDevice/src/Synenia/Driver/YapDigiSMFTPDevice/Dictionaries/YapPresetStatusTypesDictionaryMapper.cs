/*
 * Translates preset status types between the shared YapDigiFiles enum and the SM FTP device enum
 * in both directions, using one static table of three pairs, a dictionary lookup going forward and
 * a linear scan going back.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using System.Linq;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries
{
	public static class YapPresetStatusTypesDictionaryMapper
	{
		private static Dictionary<YapPresetStatusTypes, YapDigiSMFTPPresetStatusTypes> _map = new Dictionary<YapPresetStatusTypes, YapDigiSMFTPPresetStatusTypes>()
		{
			{ YapPresetStatusTypes.NonWeighingCodeKey, YapDigiSMFTPPresetStatusTypes.PLUKey },
			{ YapPresetStatusTypes.FunctionKey, YapDigiSMFTPPresetStatusTypes.FunctionKey },
			{ YapPresetStatusTypes.QualifierKey, YapDigiSMFTPPresetStatusTypes.ClerkKey },
		};

		public static YapPresetStatusTypes Map(YapDigiSMFTPPresetStatusTypes digiSMFTPPresetStatusType)
		{
			try
			{
				// If no pair matches, FirstOrDefault yields a default pair, so the result is the
				// key enum's zero value rather than the catch fallback.
				return _map.FirstOrDefault(x => x.Value == digiSMFTPPresetStatusType).Key;
			}
			catch
			{
				return YapPresetStatusTypes.NonWeighingCodeKey;
			}
		}

		public static YapDigiSMFTPPresetStatusTypes Map(YapPresetStatusTypes presetStatusType)
		{
			if (_map.TryGetValue(presetStatusType, out var type))
			{
				return type;
			}
			return YapDigiSMFTPPresetStatusTypes.PLUKey;
		}
	}
}
