/*
 * Reads and rewrites the font size sections of a scale's character size INI file over a
 * YapNetFtpClient connection. Each ProcessJob overload connects, picks the 200 or 300 dpi file
 * pair through CheckKindFile, downloads the remote file to a fixed temp path and splits it into
 * lines. The read overload turns the CHARSIZE, F_CHARSIZE, NUTRI_CHARSIZE and NUTRI_F_CHARSIZE
 * sections into YapDigiCharSizes through GetCharSize and Mapper. The write overload edits the
 * matching lines in place and uploads the result. The localFile and remoteFile fields carry state
 * between these steps, so CheckKindFile must run before any file operation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Renci.SshNet.Common;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapFtpClient;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs.CharSize
{
    public class Sm5500CharSizeIniJob
    {
        /// <summary>
        /// Fixed temp file names, one per resolution; CheckKindFile copies one of them into
        /// localFile.
        /// </summary>
        private readonly string localFile200Dpi = Path.Combine(Path.GetTempPath(), "charSize.tmp");
        private readonly string localFile300Dpi = Path.Combine(Path.GetTempPath(), "charSize-300dpi.tmp");

        private YapNetFtpClient _device;

        /// <summary>
        /// Empty until CheckKindFile runs; DeleteFile, GetCharSizeFile, ChangeCharSizeFile and the
        /// upload all read these two fields.
        /// </summary>
        private string localFile = string.Empty;
        private string remoteFile = string.Empty;
        private readonly string remoteFile200Dpi = "/opt/pcscale/cntry/29/ini/system/charSize.ini";
        private readonly string remoteFile300Dpi = "/opt/pcscale/cntry/29/ini/system/charSize-300dpi.ini";

        /// <summary>
        /// Returns one YapDigiCharSizes for each section header in the device file that has text
        /// after its prefix.
        /// </summary>
        public List<YapDigiCharSizes> ProcessJob(string hostname, int fontDpi)
        {
            // Connect runs outside the try, so a connection failure propagates as
            // YapDeviceConnectionFailedException without temp file cleanup or a disconnect.
            _device = Connect(hostname);
            CheckKindFile(fontDpi);
            var charSizes = new List<YapDigiCharSizes>();

            try
            {
                GetCharSizeFile();

                var deviceCharSize = SplitStringFromFile(localFile);

                charSizes = GetCharSize(deviceCharSize);
            }
            catch (Exception exception)
            {
                // Only the message is kept; the original exception type and stack trace are
                // dropped.
                throw new Exception(exception.Message);
            }
            finally
            {
                // Removes the downloaded copy whether the parse succeeded or failed.
                DeleteFile();
            }

            // Disconnect errors are swallowed so a finished read still returns its result; this
            // point is not reached when the try above throws.
            try
            {
                _device.Disconnect();
            }
            catch
            {
            }

            return charSizes;
        }

        /// <summary>
        /// Overwrites the values of sections already in the file whose Type and Name match an entry
        /// in newCharSizes, then uploads the file; entries with no matching section add nothing.
        /// </summary>
        public void ProcessJob(string hostname, List<YapDigiCharSizes> newCharSizes, int fontDpi)
        {
            _device = Connect(hostname);

            CheckKindFile(fontDpi);

            try
            {
                GetCharSizeFile();

                var deviceCharSize = SplitStringFromFile(localFile);

                GetCharSize(deviceCharSize);

                // Edits deviceCharSize in place and writes it back over localFile.
                ChangeCharSizeFile(newCharSizes, deviceCharSize);

                // The upload has to happen here, before the finally block deletes localFile.
                _device.SendData(localFile, remoteFile);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
            finally
            {
                DeleteFile();
            }

            try
            {
                _device.Disconnect();
            }
            catch
            {
            }
        }

        private YapNetFtpClient Connect(string hostname)
        {
            // Assigns the field as well as returning it, so the caller's assignment stores the
            // same instance.
            _device = new YapNetFtpClient(hostname, 0, "root", "DEVICE_PASSWORD_PLACEHOLDER");
            try
            {
                _device.Connect();
                return _device;
            }
            catch (Exception exception)
            {
                // Any connect failure is reported as a connection failure that carries only the
                // original message.
                throw new YapDeviceConnectionFailedException(exception.Message);
            }
        }

        protected internal void CheckKindFile(int fontDpi)
        {
            // Only exactly 200 selects the 200 dpi pair; 300 and every other value, including 0,
            // select the 300 dpi files.
            if (fontDpi == 200)
            {
                localFile = localFile200Dpi;
                remoteFile = remoteFile200Dpi;
            }
            else
            {
                localFile = localFile300Dpi;
                remoteFile = remoteFile300Dpi;
            }
        }

        private void GetCharSizeFile()
        {
            // Clears any leftover copy at localFile before GetData downloads remoteFile into it.
            DeleteFile();
            _device.GetData(localFile, remoteFile);
        }

        /// <summary>
        /// The parameter shadows the field of the same name; both callers pass the field.
        /// </summary>
        protected internal string[] SplitStringFromFile(string localFile)
        {
            var file = new StreamReader(localFile);
            // CRLF becomes LF before splitting, so a trailing newline gives a final empty element
            // and ChangeCharSizeFile later writes LF-only line endings.
            var deviceCharSize = file.ReadToEnd().Replace("\r\n", "\n").Split(new[] { "\n" }, StringSplitOptions.None);

            file.Dispose();

            return deviceCharSize;
        }

        /// <summary>
        /// Only headers with text after the prefix count; bare headers such as "[CHARSIZE]" are
        /// passed over.
        /// </summary>
        protected internal List<YapDigiCharSizes> GetCharSize(string[] deviceCharSize)
        {
            var charSizes = new List<YapDigiCharSizes>();

            for (var i = 0; i < deviceCharSize.Length; i++)
            {
                // A section is read as up to seven lines starting at its header (the header plus
                // six keys), each handed to Mapper, which ignores the header. A blank line leaves
                // i in place and counts twice toward the seven, so reading stops on it. Example: a
                // header, six keys and a blank line leave i on the blank line.
                if (deviceCharSize[i].StartsWith("[CHARSIZE") && !deviceCharSize[i].StartsWith("[CHARSIZE]"))
                {
                    var item = new YapDigiCharSizes();

                    item.Type = "CHARSIZE";

                    for (var j = 0; j < 7; j++)
                    {
                        if (deviceCharSize[i] != "" && deviceCharSize[i] != null)
                        {
                            Mapper(item, deviceCharSize[i]);
                            i++;
                        }
                        else
                        {
                            j++;
                        }
                    }
                    charSizes.Add(item);
                }

                // Each following check tests the line where the previous block stopped; after
                // that, the outer loop's i++ moves past it.
                if (deviceCharSize[i].StartsWith("[F_CHARSIZE") && !deviceCharSize[i].StartsWith("[F_CHARSIZE]"))
                {
                    var item = new YapDigiCharSizes();

                    item.Type = "F_CHARSIZE";

                    for (var j = 0; j < 7; j++)
                    {
                        if (deviceCharSize[i] != "" && deviceCharSize[i] != null)
                        {
                            Mapper(item, deviceCharSize[i]);
                            i++;
                        }
                        else
                        {
                            j++;
                        }
                    }
                    charSizes.Add(item);
                }

                if (deviceCharSize[i].StartsWith("[NUTRI_CHARSIZE") && !deviceCharSize[i].StartsWith("[NUTRI_CHARSIZE]"))
                {
                    var item = new YapDigiCharSizes();

                    item.Type = "NUTRI_CHARSIZE";

                    for (var j = 0; j < 7; j++)
                    {
                        if (deviceCharSize[i] != "" && deviceCharSize[i] != null)
                        {
                            Mapper(item, deviceCharSize[i]);
                            i++;
                        }
                        else
                        {
                            j++;
                        }
                    }
                    charSizes.Add(item);
                }

                if (deviceCharSize[i].StartsWith("[NUTRI_F_CHARSIZE") && !deviceCharSize[i].StartsWith("[NUTRI_F_CHARSIZE]"))
                {
                    var item = new YapDigiCharSizes();

                    item.Type = "NUTRI_F_CHARSIZE";

                    for (var j = 0; j < 7; j++)
                    {
                        if (deviceCharSize[i] != "" && deviceCharSize[i] != null)
                        {
                            Mapper(item, deviceCharSize[i]);
                            i++;
                        }
                        else
                        {
                            j++;
                        }
                    }
                    charSizes.Add(item);
                }
            }

            return charSizes;
        }

        /// <summary>
        /// For each new entry, finds a line equal to "Name=" plus its Name whose previous line
        /// starts with "[" and its Type, then rewrites the value lines after it.
        /// </summary>
        protected internal void ChangeCharSizeFile(List<YapDigiCharSizes> newCharSizes, string[] deviceCharSize)
        {
            for (var i = 0; i < newCharSizes.Count; i++)
            {
                for (var j = 0; j < deviceCharSize.Length; j++)
                {
                    string typeCharSize = "[" + newCharSizes[i].Type;
                    // The Name line must match exactly, while Type "CHARSIZE" matches any
                    // "[CHARSIZE...]" header by prefix.
                    if (deviceCharSize[j] == "Name=" + newCharSizes[i].Name.ToString()
                        && deviceCharSize[j - 1].StartsWith(typeCharSize))
                    {
                        // Walks six lines starting at the Name line and replaces each Code,
                        // FontSize, FontType, FontStyle or FontCharSet line with the new value;
                        // the Name line and any other keys stay as they are. j ends six lines
                        // further on, so the scan resumes after the section.
                        for (var k = 0; k < 6; k++)
                        {
                            if (deviceCharSize[j] == "" && deviceCharSize[j] == null) k++;

                            if (deviceCharSize[j].StartsWith("Code")) deviceCharSize[j] = "Code=" + newCharSizes[i].Code.ToString();
                            if (deviceCharSize[j].StartsWith("FontSize")) deviceCharSize[j] = "FontSize=" + newCharSizes[i].FontSize.ToString();
                            if (deviceCharSize[j].StartsWith("FontType")) deviceCharSize[j] = "FontType=" + newCharSizes[i].FontType;
                            if (deviceCharSize[j].StartsWith("FontStyle")) deviceCharSize[j] = "FontStyle=" + newCharSizes[i].FontStyle;
                            if (deviceCharSize[j].StartsWith("FontCharSet")) deviceCharSize[j] = "FontCharSet=" + newCharSizes[i].FontCharSet;

                            j++;
                        }
                    }
                }
            }

            // Joins the lines with LF and overwrites the downloaded copy, which ProcessJob then
            // uploads.
            string newFile = string.Join("\n", deviceCharSize);
            File.WriteAllText(localFile, newFile);
        }

        private void DeleteFile()
        {
            // An IOException on delete is rethrown as a plain Exception with its message; other
            // exceptions propagate unchanged.
            if (File.Exists(localFile))
            {
                try
                {
                    File.Delete(localFile);
                }
                catch (IOException exception)
                {
                    throw new Exception(exception.Message);
                }
            }
        }

        /// <summary>
        /// Each Substring offset is the key length plus one for the '=', so "FontSize=12" gives
        /// Substring(9) = "12". Code and FontSize go through int.Parse, which throws on non-numeric
        /// text; a line with no known key changes nothing.
        /// </summary>
        protected internal static void Mapper(YapDigiCharSizes charSize, string line)
        {
            if (line.StartsWith("Name")) charSize.Name = line.Substring(5);
            if (line.StartsWith("Code")) charSize.Code = int.Parse(line.Substring(5));
            if (line.StartsWith("FontSize")) charSize.FontSize = int.Parse(line.Substring(9));
            if (line.StartsWith("FontType")) charSize.FontType = line.Substring(9);
            if (line.StartsWith("FontStyle")) charSize.FontStyle = line.Substring(10);
            if (line.StartsWith("FontCharSet")) charSize.FontCharSet = line.Substring(12);
        }
    }
}
