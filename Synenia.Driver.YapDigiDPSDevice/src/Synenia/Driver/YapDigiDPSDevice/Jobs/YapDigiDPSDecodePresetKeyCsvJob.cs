using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDPSDevice.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Разбор строки CSV с записью клавиши быстрого доступа.
    /// </summary>
    internal sealed class YapDigiDPSDecodePresetKeyCsvJob : 
        YapDigiDPSAbstractDecodeCsvJob
    {
        #region Constructors

        public YapDigiDPSDecodePresetKeyCsvJob(YapDigiAbstractDevice device) : base(device) { }
	
        #endregion
	
        #region Public Methods
        
        /// <summary>
        /// Fields are read by fixed position. Any missing or unparsable field marks the record as
        /// corrupted instead of throwing, and the fields read before the failure stay set.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPresetKeyFile preset = new YapDigiPresetKeyFile();
            int index = 0;

            try
            {
                // Skip Date
                index++;
                // Skip Time
                index++;
                // Skip Config Record #
                index++;
                // Preset Number
                preset.PresetNumber = int.Parse(fields[index++]);
                // Skip  Q - access code
                index++;
                // Skip  PLU Number
                index++;
                // Page Number
                preset.PageNumber = int.Parse(fields[index++]);
                // X Position
                preset.PositionX = int.Parse(fields[index++]);
                // Y position
                preset.PositionY = int.Parse(fields[index++]);
                // Preset Status
                preset.PresetStatus = GetPresetStatusType(
                    (YapDigiDPSPresetStatusTypes)Int32.Parse(fields[index++]));
                // Color
                preset.PresetColor = (YapPresetColorTypes)Int32.Parse(fields[index++]);
                // Preset Key Switch
                preset.PresetKeySwitch = Int32.Parse(fields[index++]);
                // Skip Connected PLU Key Label 1
                index++;

                // Skip Connected PLU Key Label 2
                index++;

                // Skip Keyboard 0
                index++;
            }
            catch (Exception e)
            {
                preset.IsCorrupted = true;
                // The index shows where parsing failed; because of the post-increment it is one
                // past the failing field's position.
                preset.CorruptedInfo = "i: " + index.ToString() + " - " + 
                    e.ToString();
            }
            return preset;
        }
        #endregion
    }
}
