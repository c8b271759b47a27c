/*
 * Decodes a diagnostic record from the scale into a YapDigiDiagnosticFile, then also writes that
 * object to an XML file. ProcessJob moves a single cursor i forward from offset 6 through a fixed
 * layout of NUL-padded ASCII slots, 4-byte BCD values and a final serial number. The order of the
 * reads is the wire layout, so adding, removing or resizing one read shifts every field after it.
 * If any read or conversion throws, the fields read so far are kept and the object is flagged as
 * corrupted. Failures while writing the XML are ignored, and the decoded object is returned in
 * every case.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	/// <summary>
	/// Holds no fields of its own; all decoding happens in ProcessJob.
	/// </summary>
	internal sealed class YapDigiSMTCPDecodeDiagnosticFileTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		public YapDigiSMTCPDecodeDiagnosticFileTcpJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		/// <summary>
		/// The layout ends at offset 1221, so bytes must hold at least 1222 bytes. A shorter buffer
		/// throws IndexOutOfRangeException partway through, and that is reported through
		/// IsCorrupted rather than thrown to the caller.
		/// </summary>
		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiDiagnosticFile diagnosticFile = new YapDigiDiagnosticFile();
			
			// The first six bytes are skipped, so the layout begins at offset 6: ScaleModel takes
			// 6 to 37 and ScaleType takes 38 to 69.
			int i = 6;

			try
			{
				// Each text field is a fixed-width slot. It is copied into a fresh buffer of
				// exactly the slot size before decoding, so the slot width decides how far i
				// advances.
				byte[] tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				// TrimEnd strips only trailing NUL characters, so a NUL inside the slot stays in
				// the string. ASCII decoding turns any byte above 127 into a question mark.
				diagnosticFile.ScaleModel = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.ScaleType = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				// tmpBytes is reallocated before every field, so no bytes from an earlier field
				// carry over.
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				// Numeric fields are four bytes passed to BCDToInt. ElDisplay sits at 70 to 73,
				// and the 64-byte SoftareVersion slot after it takes 74 to 137.
				diagnosticFile.ElDisplay = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[64];
				for (int j = 0; j < 64; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.SoftareVersion = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.SubCPU1Version = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				// Each of the three SubCPU groups is a 32-byte version slot followed by a 128-byte
				// device slot; together they cover offsets 138 to 617.
				tmpBytes = new byte[128];
				for (int j = 0; j < 128; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.SubCPU1Devices = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.SubCPU2Version = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[128];
				for (int j = 0; j < 128; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.SubCPU2Devices = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.SubCPU3Version = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[128];
				for (int j = 0; j < 128; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.SubCPU3Devices = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.BootFlashVersion = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.BootLoaderVersion = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[128];
				for (int j = 0; j < 128; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				// OsVersion ends at offset 809. The run of fifteen 4-byte values that follows,
				// from TotalRam to SpanSwitchStatus, spans 810 to 869.
				diagnosticFile.OsVersion = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.TotalRam = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.FreeRam = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.DiskSpaceUsed = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.DiskSpaceUsedPercentage = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.DiskSpaceAvailable = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				// Date and time values are kept as the decimal text of the integer rather than
				// parsed into a date, so any leading zero digits do not appear in the string.
				diagnosticFile.Date = EncodeHelper.BCDToInt(tmpBytes).ToString();
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Time = EncodeHelper.BCDToInt(tmpBytes).ToString();
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.BootDate = EncodeHelper.BCDToInt(tmpBytes).ToString();
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.BootTime = EncodeHelper.BCDToInt(tmpBytes).ToString();
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.SoftareUpdateDate = EncodeHelper.BCDToInt(tmpBytes).ToString();
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.SoftareUpdateTime = EncodeHelper.BCDToInt(tmpBytes).ToString();
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.NumberOfPLU = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.IrCount = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.AdCount = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.SpanSwitchStatus = EncodeHelper.BCDToInt(tmpBytes);
				// The network block starts at offset 870. It holds a 32-byte MAC slot, three
				// 16-byte slots for IP, gateway and subnet, and a 64-byte DNS slot, ending at
				// 1013.
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.MacAddress = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[16];
				for (int j = 0; j < 16; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.IpAddress = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[16];
				for (int j = 0; j < 16; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.Gateway = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[16];
				for (int j = 0; j < 16; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.Subnet = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[64];
				for (int j = 0; j < 64; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.Dns = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.PrinterFirmwareVersion = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				// HasSecondPrintet is kept as the BCD integer, not converted to a bool.
				diagnosticFile.HasSecondPrintet = EncodeHelper.BCDToInt(tmpBytes);
				// The first printer block starts at 1050 with a 32-byte head type slot. Fourteen
				// 4-byte values follow, from usage count through the gap, peel and paper end
				// readings to the status, ending at 1137.
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.Printer1ThermalHeaderType = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1ThermalUsageCount = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1GAPMinValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1GAPMaxValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1GAPThresHoldValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1GAPSensorValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1PeelMinValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1PeelMaxValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1PeelThresHoldValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1PeelSensorValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1PaperEndMinValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1PaperEndMaxValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1PaperEndThresHoldValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1PaperEndSensorValue = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer1Status = EncodeHelper.BCDToInt(tmpBytes);
				// The second printer block at 1138 has only a head type slot, a usage count and a
				// status, and it ends at 1177.
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.Printer2ThermalHeaderType = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer2ThermalUsageCount = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				diagnosticFile.Printer2Status = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[32];
				for (int j = 0; j < 32; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.BaseStationFirmwareVersion = Encoding.ASCII.GetString(tmpBytes).TrimEnd((char)0);
				// These last three 4-byte fields are read with a loop rather than unrolled
				// assignments; the effect on i is the same.
				tmpBytes = new byte[4];
				for (int j = 0; j < 4; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.CutterOilCount = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				for (int j = 0; j < 4; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				diagnosticFile.CutterOilPlacementCount = EncodeHelper.BCDToInt(tmpBytes);
				tmpBytes = new byte[4];
				for (int j = 0; j < 4; j++)
				{
					tmpBytes[j] = bytes[i++];
				}

				// The serial number, at offsets 1218 to 1221, is the only field decoded with
				// HexLittleEndianToInt instead of BCD, and it is stored as decimal text.
				diagnosticFile.ScaleSerialNumber = EncodeHelper.HexLittleEndianToInt(tmpBytes).ToString();

				// Serialize
				XmlRootAttribute xmlRootAttribute = new XmlRootAttribute();
				// The root element name and nullability are set through XmlRootAttribute, which
				// must be built before the serializer that uses it.
				xmlRootAttribute.ElementName = "YapDigiDiagnosticFile";
				xmlRootAttribute.IsNullable = true;
				XmlSerializer mySerializer = new XmlSerializer(typeof(YapDigiDiagnosticFile), xmlRootAttribute);

				StreamWriter myWriter = null;
				// Any failure opening or writing the file is swallowed here, so it never marks the
				// decoded record as corrupted.
				try
				{
					// The path is relative, so the file lands in the process's current working
					// directory. StreamWriter replaces any existing file of that name on every
					// decode.
					myWriter = new StreamWriter("YapDigiDiagnosticFile.xml");
					mySerializer.Serialize(myWriter, diagnosticFile);
				}
				catch (Exception) { }
				finally
				{
					// myWriter stays null if the constructor throws, hence the check; Dispose also
					// flushes the serialized text to disk.
					if (myWriter != null)
					{
						myWriter.Dispose();
					}
				}
			}
			catch (Exception ex)
			{
				// i already points one past the index whose read failed, because the i++ in
				// bytes[i++] runs before the array access throws. A 100-byte buffer fails inside
				// SoftareVersion and reports i: 101.
				diagnosticFile.IsCorrupted = true;
				diagnosticFile.CorruptedInfo = "i: " + i + " - " + ex;
			}

			return diagnosticFile;
		}
	}
}
