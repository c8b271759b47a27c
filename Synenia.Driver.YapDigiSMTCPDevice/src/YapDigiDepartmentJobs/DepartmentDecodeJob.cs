/*
 * Decodes one raw department record into a YapDigiDepartmentFile: a four-byte BCD code, a two-byte
 * big-endian index, a 16-byte name, then a code-type byte except on SM5500 devices. Any failed
 * read flags the result as corrupted instead of throwing.
 */
namespace YapDigiDepartmentJobs
{
using System;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

internal sealed class DepartmentDecodeJob : YapDigiSMTCPAbstractDecodeJob
{
public DepartmentDecodeJob(YapDigiAbstractDevice j) : base(j) { }

public override YapDigiAbstractFile ProcessJob(byte[] j)
{
int i = 0;
YapDigiDepartmentFile d = new YapDigiDepartmentFile();
try
{
// Код отдела
d.DepartmentCode = this.BCDToInt(new byte[4] { j[i++], j[i++], j[i++], j[i++] });
// Индекс
int index = (j[i++] << 8) + j[i++];
// Имя
string name = string.Empty;

name = this.BytesToString(new byte[16] { j[i++], j[i++], j[i++], j[i++], j[i++], j[i++],
j[i++], j[i++], j[i++], j[i++], j[i++], j[i++],
j[i++], j[i++], j[i++], j[i++] });

// Strips the NUL padding that fills the fixed 16-byte field.
d.DepartmentName.Text = name.TrimEnd('\0');

if (this.Device.DeviceType != "SM5500")
{
d.CodeType = (Synenia.Driver.YapDigiFiles.Enums.YapCodeTypes)j[i++];
}
}
catch (Exception e)
{
d.IsCorrupted = true;
// The cursor is already one past the byte whose read failed.
d.CorruptedInfo = "i: " + i + " - " + e.ToString();
}

return d;
}
}

}
