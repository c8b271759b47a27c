/*
 * Decodes a device's diagnostic reply into a YapDigiDiagnosticFile by walking a fixed byte layout
 * that starts at offset 6. It then writes the decoded object as XML to YapDigiDiagnosticFile.xml.
 * ProcessJob keeps one running cursor, index, and every field read advances it, so the fields must
 * be read in exactly this order and at these widths. Text fields are fixed-width ASCII with
 * trailing NULs trimmed, and each numeric field is 4 bytes passed to BCDToInt. Decode exceptions
 * are caught and recorded on the returned object rather than thrown, so callers must check
 * IsCorrupted.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Text;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace YapDigi.Diagnostics
{
	/// <summary>
	/// Decodes the diagnostic job's reply. BCDToInt is not declared here and is called unqualified,
	/// so it comes from the base class.
	/// </summary>
	internal sealed class DiagnosticDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DiagnosticDecodeJob(YapDigiAbstractDevice j) : base(j) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override YapDigiAbstractFile ProcessJob(byte[] j)
		{
			YapDigiDiagnosticFile ret = new YapDigiDiagnosticFile();
			// Skips a 6-byte prefix, so the first field, the 32-byte scale model, occupies offsets
			// 6 to 37.
			int index = 6;
			try
			{
				// For text fields, Encoding.ASCII turns bytes above 0x7F into '?', and TrimEnd
				// removes only trailing NUL padding. Spaces, or text after an embedded NUL, stay
				// in the string.
				byte[] scaleModel = new byte[32];
				for (int i = 0; i < 32; i++) scaleModel[i] = j[index++];
				ret.ScaleModel = Encoding.ASCII.GetString(scaleModel).TrimEnd('\0');
				byte[] scaleType = new byte[32];
				for (int i = 0; i < 32; i++) scaleType[i] = j[index++];
				ret.ScaleType = Encoding.ASCII.GetString(scaleType).TrimEnd('\0');
				byte[] elDisplay = new byte[4];
				elDisplay[0] = j[index++];
				elDisplay[1] = j[index++];
				elDisplay[2] = j[index++];
				elDisplay[3] = j[index++];
				// Numeric fields are copied in wire order and passed to BCDToInt as they are, so
				// any byte-order handling belongs to BCDToInt.
				ret.ElDisplay = BCDToInt(elDisplay);
				// This is the only 64-byte text field, at offsets 74 to 137. Getting a width wrong
				// anywhere shifts every later field; for example, the first sub-CPU version starts
				// at 138 only because this field ends at 137.
				byte[] sv = new byte[64];
				for (int i = 0; i < 64; i++) sv[i] = j[index++];
				ret.SoftareVersion = Encoding.ASCII.GetString(sv).TrimEnd('\0');
				byte[] cpu0 = new byte[32];
				for (int i = 0; i < 32; i++) cpu0[i] = j[index++];
				ret.SubCPU1Version = Encoding.ASCII.GetString(cpu0).TrimEnd('\0');
				// Each sub-CPU has a 32-byte version followed by a 128-byte device list, repeated
				// three times. After the OS version block the cursor stands at 810.
				byte[] cpu0d = new byte[128];
				for (int i = 0; i < 128; i++) cpu0d[i] = j[index++];
				ret.SubCPU1Devices = Encoding.ASCII.GetString(cpu0d).TrimEnd('\0');
				byte[] cpu1 = new byte[32];
				for (int i = 0; i < 32; i++) cpu1[i] = j[index++];
				ret.SubCPU2Version = Encoding.ASCII.GetString(cpu1).TrimEnd('\0');
				byte[] cpu1d = new byte[128];
				for (int i = 0; i < 128; i++) cpu1d[i] = j[index++];
				ret.SubCPU2Devices = Encoding.ASCII.GetString(cpu1d).TrimEnd('\0');
				byte[] cpu2 = new byte[32];
				for (int i = 0; i < 32; i++) cpu2[i] = j[index++];
				ret.SubCPU3Version = Encoding.ASCII.GetString(cpu2).TrimEnd('\0');
				byte[] cpu2d = new byte[128];
				for (int i = 0; i < 128; i++) cpu2d[i] = j[index++];
				ret.SubCPU3Devices = Encoding.ASCII.GetString(cpu2d).TrimEnd('\0');
				byte[] flash = new byte[32];
				for (int i = 0; i < 32; i++) flash[i] = j[index++];
				ret.BootFlashVersion = Encoding.ASCII.GetString(flash).TrimEnd('\0');
				byte[] bl = new byte[32];
				for (int i = 0; i < 32; i++) bl[i] = j[index++];
				ret.BootLoaderVersion = Encoding.ASCII.GetString(bl).TrimEnd('\0');
				byte[] os = new byte[128];
				for (int i = 0; i < 128; i++) os[i] = j[index++];
				ret.OsVersion = Encoding.ASCII.GetString(os).TrimEnd('\0');

				// Fifteen consecutive 4-byte numeric fields follow, from offset 810 to 869.
				byte[] totalRam = new byte[4];
				totalRam[0] = j[index++];
				totalRam[1] = j[index++];
				totalRam[2] = j[index++];
				totalRam[3] = j[index++];
				ret.TotalRam = BCDToInt(totalRam);

				byte[] freeRam = new byte[4];
				freeRam[0] = j[index++];
				freeRam[1] = j[index++];
				freeRam[2] = j[index++];
				freeRam[3] = j[index++];
				ret.FreeRam = BCDToInt(freeRam);

				byte[] diskSpacedUsed = new byte[4];
				diskSpacedUsed[0] = j[index++];
				diskSpacedUsed[1] = j[index++];
				diskSpacedUsed[2] = j[index++];
				diskSpacedUsed[3] = j[index++];
				ret.DiskSpaceUsed = BCDToInt(diskSpacedUsed);

				byte[] disk = new byte[4];
				disk[0] = j[index++];
				disk[1] = j[index++];
				disk[2] = j[index++];
				disk[3] = j[index++];
				ret.DiskSpaceUsedPercentage = BCDToInt(disk);

				byte[] diskFree = new byte[4];
				diskFree[0] = j[index++];
				diskFree[1] = j[index++];
				diskFree[2] = j[index++];
				diskFree[3] = j[index++];
				ret.DiskSpaceAvailable = BCDToInt(diskFree);

				byte[] date = new byte[4];
				date[0] = j[index++];
				date[1] = j[index++];
				date[2] = j[index++];
				date[3] = j[index++];
				// Dates and times are stored as the ToString text of the decoded number, not
				// parsed into DateTime, so their format is whatever digits BCDToInt yields.
				ret.Date = BCDToInt(date).ToString();

				byte[] time = new byte[4];
				time[0] = j[index++];
				time[1] = j[index++];
				time[2] = j[index++];
				time[3] = j[index++];
				ret.Time = BCDToInt(time).ToString();

				byte[] bootDate = new byte[4];
				bootDate[0] = j[index++];
				bootDate[1] = j[index++];
				bootDate[2] = j[index++];
				bootDate[3] = j[index++];
				ret.BootDate = BCDToInt(bootDate).ToString();

				byte[] bootTime = new byte[4];
				bootTime[0] = j[index++];
				bootTime[1] = j[index++];
				bootTime[2] = j[index++];
				bootTime[3] = j[index++];
				ret.BootTime = BCDToInt(bootTime).ToString();

				byte[] uDate = new byte[4];
				uDate[0] = j[index++];
				uDate[1] = j[index++];
				uDate[2] = j[index++];
				uDate[3] = j[index++];
				ret.SoftareUpdateDate = BCDToInt(uDate).ToString();

				byte[] updateMinDate = new byte[4];
				updateMinDate[0] = j[index++];
				updateMinDate[1] = j[index++];
				updateMinDate[2] = j[index++];
				updateMinDate[3] = j[index++];
				ret.SoftareUpdateTime = BCDToInt(updateMinDate).ToString();

				byte[] numberOfPlu = new byte[4];
				numberOfPlu[0] = j[index++];
				numberOfPlu[1] = j[index++];
				numberOfPlu[2] = j[index++];
				numberOfPlu[3] = j[index++];
				ret.NumberOfPLU = BCDToInt(numberOfPlu);

				byte[] ir = new byte[4];
				ir[0] = j[index++];
				ir[1] = j[index++];
				ir[2] = j[index++];
				ir[3] = j[index++];
				ret.IrCount = BCDToInt(ir);

				byte[] ad = new byte[4];
				ad[0] = j[index++];
				ad[1] = j[index++];
				ad[2] = j[index++];
				ad[3] = j[index++];
				ret.AdCount = BCDToInt(ad);

				byte[] span = new byte[4];
				span[0] = j[index++];
				span[1] = j[index++];
				span[2] = j[index++];
				span[3] = j[index++];
				ret.SpanSwitchStatus = BCDToInt(span);

				// The network block holds a 32-byte MAC text and then four 16-byte address texts,
				// offsets 870 to 965. These values are kept as text and are not checked for
				// format.
				byte[] macAddress = new byte[32];
				for (int i = 0; i < 32; i++) macAddress[i] = j[index++];
				ret.MacAddress = Encoding.ASCII.GetString(macAddress).TrimEnd('\0');
				byte[] ipAddress = new byte[16];
				for (int i = 0; i < 16; i++) ipAddress[i] = j[index++];
				ret.IpAddress = Encoding.ASCII.GetString(ipAddress).TrimEnd('\0');
				byte[] gateway = new byte[16];
				for (int i = 0; i < 16; i++) gateway[i] = j[index++];
				ret.Gateway = Encoding.ASCII.GetString(gateway).TrimEnd('\0');
				byte[] subnet = new byte[16];
				for (int i = 0; i < 16; i++) subnet[i] = j[index++];
				ret.Subnet = Encoding.ASCII.GetString(subnet).TrimEnd('\0');
				byte[] dns = new byte[16];
				for (int i = 0; i < 16; i++) dns[i] = j[index++];
				ret.Dns = Encoding.ASCII.GetString(dns).TrimEnd('\0');

				byte[] firmware = new byte[32];
				for (int i = 0; i < 32; i++) firmware[i] = j[index++];
				ret.PrinterFirmwareVersion = Encoding.ASCII.GetString(firmware).TrimEnd('\0');
				
				byte[] sprinter = new byte[4];
				sprinter[0] = j[index++];
				sprinter[1] = j[index++];
				sprinter[2] = j[index++];
				sprinter[3] = j[index++];
				// The second-printer flag keeps the raw decoded number rather than a bool.
				ret.HasSecondPrintet = BCDToInt(sprinter);
				
				byte[] printerType = new byte[32];
				for (int i = 0; i < 32; i++) printerType[i] = j[index++];
				ret.Printer1ThermalHeaderType = Encoding.ASCII.GetString(printerType).TrimEnd('\0');

				// The printer 1 block starts at 1034. It holds the usage count, then min, max,
				// threshold and sensor values for the gap, peel and paper-end sensors, then the
				// status: fourteen 4-byte fields ending at 1089.
				byte[] usage = new byte[4];
				usage[0] = j[index++];
				usage[1] = j[index++];
				usage[2] = j[index++];
				usage[3] = j[index++];
				ret.Printer1ThermalUsageCount = BCDToInt(usage);

				byte[] gapMin = new byte[4];
				gapMin[0] = j[index++];
				gapMin[1] = j[index++];
				gapMin[2] = j[index++];
				gapMin[3] = j[index++];
				ret.Printer1GAPMinValue = BCDToInt(gapMin);

				byte[] gapMax = new byte[4];
				gapMax[0] = j[index++];
				gapMax[1] = j[index++];
				gapMax[2] = j[index++];
				gapMax[3] = j[index++];
				ret.Printer1GAPMaxValue = BCDToInt(gapMax);

				byte[] gapThresh = new byte[4];
				gapThresh[0] = j[index++];
				gapThresh[1] = j[index++];
				gapThresh[2] = j[index++];
				gapThresh[3] = j[index++];
				ret.Printer1GAPThresHoldValue = BCDToInt(gapThresh);

				byte[] gapSensor = new byte[4];
				gapSensor[0] = j[index++];
				gapSensor[1] = j[index++];
				gapSensor[2] = j[index++];
				gapSensor[3] = j[index++];
				ret.Printer1GAPSensorValue = BCDToInt(gapSensor);

				byte[] peelMin = new byte[4];
				peelMin[0] = j[index++];
				peelMin[1] = j[index++];
				peelMin[2] = j[index++];
				peelMin[3] = j[index++];
				ret.Printer1PeelMinValue = BCDToInt(peelMin);

				byte[] peelMax = new byte[4];
				peelMax[0] = j[index++];
				peelMax[1] = j[index++];
				peelMax[2] = j[index++];
				peelMax[3] = j[index++];
				ret.Printer1PeelMaxValue = BCDToInt(peelMax);

				byte[] peelThresh = new byte[4];
				peelThresh[0] = j[index++];
				peelThresh[1] = j[index++];
				peelThresh[2] = j[index++];
				peelThresh[3] = j[index++];
				ret.Printer1PeelThresHoldValue = BCDToInt(peelThresh);

				byte[] peelSensor = new byte[4];
				peelSensor[0] = j[index++];
				peelSensor[1] = j[index++];
				peelSensor[2] = j[index++];
				peelSensor[3] = j[index++];
				ret.Printer1PeelSensorValue = BCDToInt(peelSensor);

				byte[] paperMin = new byte[4];
				paperMin[0] = j[index++];
				paperMin[1] = j[index++];
				paperMin[2] = j[index++];
				paperMin[3] = j[index++];
				ret.Printer1PaperEndMinValue = BCDToInt(paperMin);

				byte[] paperMax = new byte[4];
				paperMax[0] = j[index++];
				paperMax[1] = j[index++];
				paperMax[2] = j[index++];
				paperMax[3] = j[index++];
				ret.Printer1PaperEndMaxValue = BCDToInt(paperMax);

				byte[] paperThresh = new byte[4];
				paperThresh[0] = j[index++];
				paperThresh[1] = j[index++];
				paperThresh[2] = j[index++];
				paperThresh[3] = j[index++];
				ret.Printer1PaperEndThresHoldValue = BCDToInt(paperThresh);

				byte[] paperSensor = new byte[4];
				paperSensor[0] = j[index++];
				paperSensor[1] = j[index++];
				paperSensor[2] = j[index++];
				paperSensor[3] = j[index++];
				ret.Printer1PaperEndSensorValue = BCDToInt(paperSensor);

				byte[] p1Status = new byte[4];
				p1Status[0] = j[index++];
				p1Status[1] = j[index++];
				p1Status[2] = j[index++];
				p1Status[3] = j[index++];
				ret.Printer1Status = BCDToInt(p1Status);

				// Printer 2 carries only head type, usage count and status, at offsets 1090 to
				// 1129.
				byte[] p2Type = new byte[32];
				for (int i = 0; i < 32; i++) p2Type[i] = j[index++];
				ret.Printer2ThermalHeaderType = Encoding.ASCII.GetString(p2Type).TrimEnd('\0');

				byte[] p2Usage = new byte[4];
				p2Usage[0] = j[index++];
				p2Usage[1] = j[index++];
				p2Usage[2] = j[index++];
				p2Usage[3] = j[index++];
				ret.Printer2ThermalUsageCount = BCDToInt(p2Usage);

				byte[] p2Status = new byte[4];
				p2Status[0] = j[index++];
				p2Status[1] = j[index++];
				p2Status[2] = j[index++];
				p2Status[3] = j[index++];
				ret.Printer2Status = BCDToInt(p2Status);
				
				// This is the last field, at offsets 1130 to 1161, which is why a reply shorter
				// than 1162 bytes ends in the outer catch.
				byte[] smFirm = new byte[32];
				for (int i = 0; i < 32; i++) smFirm[i] = j[index++];
				ret.BaseStationFirmwareVersion = Encoding.ASCII.GetString(smFirm).TrimEnd('\0');

				// Serialization runs only when every field has decoded, because any earlier
				// exception jumps straight to the outer catch. The root element name is set
				// explicitly to YapDigiDiagnosticFile.
				XmlRootAttribute xRoot = new XmlRootAttribute();
				xRoot.ElementName = "YapDigiDiagnosticFile";
				xRoot.IsNullable = true;
				XmlSerializer s = new XmlSerializer(typeof(YapDigiDiagnosticFile), xRoot);
				StreamWriter z = null;
				// Any error while creating or writing the XML file is swallowed here. It does not
				// mark the result corrupted, and the decoded object is still returned.
				try
				{
					// The path is relative, so the file lands in the process's current working
					// directory. It is overwritten on every fully decoded call, since StreamWriter
					// with only a path does not append.
					z = new StreamWriter("YapDigiDiagnosticFile.xml");
					s.Serialize(z, ret);
				}
				catch (Exception) { }
				finally { if (z != null) z.Dispose(); }
			}
			catch (Exception e) { ret.IsCorrupted = true; ret.CorruptedInfo = ("i: " + index) + " - " + e.ToString(); }
			// On a decode failure, ret holds the fields read so far and default values after that,
			// with IsCorrupted set and CorruptedInfo holding the cursor and exception text.
			// Because j[index++] advances index before the failing read throws, the recorded i is
			// one past the bad offset. For example, a 50-byte buffer fails reading offset 50 and
			// reports "i: 51".
			return ret;
		}
	}
}
