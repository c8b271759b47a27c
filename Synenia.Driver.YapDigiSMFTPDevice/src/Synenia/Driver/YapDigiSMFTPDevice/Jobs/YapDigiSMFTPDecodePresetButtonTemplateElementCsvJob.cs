/*
 * Decodes one preset button template element record into a
 * YapDigiRMPresetButtonTemplateElementFile: identifiers, position and size, colours, text and font
 * settings, image and font paths, and a text key. The record is read by position with a running
 * index. On any failure, the partial file is returned marked as corrupted.
 */
using System;
using System.Globalization;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class
		YapDigiSMFTPDecodePresetButtonTemplateElementCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
	{
		public YapDigiSMFTPDecodePresetButtonTemplateElementCsvJob(YapDigiAbstractDevice device) : base(device) { }

		public override YapDigiAbstractFile ProcessJob(string[] fields)
		{
			YapDigiRMPresetButtonTemplateElementFile yapDigiRmPresetButtonTemplateElementFile = new YapDigiRMPresetButtonTemplateElementFile();

			int index = 0;
			try
			{
				yapDigiRmPresetButtonTemplateElementFile.PresetButtonTemplateElementId = int.Parse(fields[index++]);
				// The column after the element id is not decoded.
				index++;
				yapDigiRmPresetButtonTemplateElementFile.EId = int.Parse(fields[index++]);
				yapDigiRmPresetButtonTemplateElementFile.PresetElementCode = fields[index++];
				yapDigiRmPresetButtonTemplateElementFile.PresetType = int.Parse(fields[index++]);
				// Coordinates and sizes are parsed with the invariant culture, so "12.5" reads as
				// twelve and a half on any machine locale.
				yapDigiRmPresetButtonTemplateElementFile.PositionX = double.Parse(fields[index++],
				                                                           CultureInfo.InvariantCulture);
				yapDigiRmPresetButtonTemplateElementFile.PositionY = double.Parse(fields[index++],
				                                                           CultureInfo.InvariantCulture);
				yapDigiRmPresetButtonTemplateElementFile.PresetButtonWidth = double.Parse(fields[index++],
				                                                           CultureInfo.InvariantCulture);
				yapDigiRmPresetButtonTemplateElementFile.PresetButtonHeight = double.Parse(fields[index++],
				                                                           CultureInfo.InvariantCulture);
				yapDigiRmPresetButtonTemplateElementFile.BgRgb = int.Parse(fields[index++]);
				yapDigiRmPresetButtonTemplateElementFile.Text = fields[index++];
				yapDigiRmPresetButtonTemplateElementFile.TextRgb = int.Parse(fields[index++]);
				// Casting an int to an enum does not check it, so undefined codes are stored as
				// they are.
				yapDigiRmPresetButtonTemplateElementFile.TextFontStyle = (YapRMTextFontStyle)(int.Parse(fields[index++]));
				yapDigiRmPresetButtonTemplateElementFile.TextFontName = fields[index++];
				yapDigiRmPresetButtonTemplateElementFile.TextFontSize = int.Parse(fields[index++]);
				yapDigiRmPresetButtonTemplateElementFile.TextAlign = ((YapRMTextAlign)(int.Parse(fields[index++])));
				yapDigiRmPresetButtonTemplateElementFile.ImagePath = fields[index++];
				// Only the exact text "1" counts as true. Any other value, such as "true" or "01",
				// gives false without throwing.
				yapDigiRmPresetButtonTemplateElementFile.PicWHKeep = fields[index++] == "1";
				yapDigiRmPresetButtonTemplateElementFile.FontFilePath = fields[index++];
				yapDigiRmPresetButtonTemplateElementFile.BgRgbFading = fields[index++] == "1";
				yapDigiRmPresetButtonTemplateElementFile.BgArcWidth = int.Parse(fields[index++]);
				yapDigiRmPresetButtonTemplateElementFile.BgArcHeight = int.Parse(fields[index++]);
				// The key is matched by enum name, ignoring case, or by a numeric string. An
				// unknown name throws and marks the file as corrupted.
				yapDigiRmPresetButtonTemplateElementFile.TextKey =
					(YapRMPresetElementValue)
					Enum.Parse(typeof(YapRMPresetElementValue), fields[index++], true);
			}
			catch (System.Exception ex)
			{
				// The index is one past the failing column.
				yapDigiRmPresetButtonTemplateElementFile.IsCorrupted = true;
				yapDigiRmPresetButtonTemplateElementFile.CorruptedInfo = "i: " + index + " - " + ex.ToString();
			}

			return yapDigiRmPresetButtonTemplateElementFile;
		}
	}
}
