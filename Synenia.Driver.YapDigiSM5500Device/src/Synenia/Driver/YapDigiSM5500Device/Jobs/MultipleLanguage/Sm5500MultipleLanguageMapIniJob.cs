/*
 * Reads and rewrites the scale's language-slot map, an ini file fetched over FTP. Both ProcessJob
 * overloads follow the same path. Connect opens the client into _device, GetMultipleLanguageFile
 * downloads the remote ini into a local temp file, and GetLanguagesMap parses that copy into slot
 * numbers and languages. The write overload then has ChangeLanguages edit the temp copy in place
 * and uploads it back to the same remote path. Each overload deletes the temp file in its finally
 * block and ignores errors from Disconnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDigiSM5500Device.Mappers;
using Synenia.Driver.YapFtpClient;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs.MultipleLanguage
{
    /// <summary>
    ///     Class that handles the multiple language mapping inside file (scale)
    /// </summary>
    public class Sm5500MultipleLanguageMapIniJob
    {
        private readonly Sm5500MultipleLanguageMapper _sm5500MultipleLanguageMapper =
            new Sm5500MultipleLanguageMapper();

        /// <summary>
        /// Fixed location of the ini on the scale. Both overloads download from it, and the write
        /// overload uploads back to it.
        /// </summary>
        private readonly string remoteFile = "/opt/pcscale/cntry/29/ini/system/multipleLanguageMap.ini";

        /// <summary>
        /// Working copy under a fixed name in the temp folder, so every instance uses the same file
        /// path.
        /// </summary>
        private readonly string localFile = Path.Combine(Path.GetTempPath(), "multipleLanguageMap.tmp");

        /// <summary>
        /// Set by Connect at the start of each ProcessJob and used afterwards by the download,
        /// upload and disconnect calls.
        /// </summary>
        private YapNetFtpClient _device;

        public List<YapDigiMultipleLanguage> ProcessJob(string hostname)
        {
            _device = Connect(hostname);

            var newList = new List<YapDigiMultipleLanguage>();

            try
            {
                GetMultipleLanguageFile();

                newList = GetLanguagesMap();
            }
            catch (Exception ex)
            {
                // Download or parse failures are rethrown as a plain Exception carrying only the
                // original message. The finally block below still removes the temp copy.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (File.Exists(localFile))
                    File.Delete(localFile);
            }

            try
            {
                // Errors while disconnecting are swallowed, so a successful read still returns its
                // list.
                _device.Disconnect();
            }
            catch
            {
            }

            return newList;
        }

        public void ProcessJob(string hostname, List<YapDigiMultipleLanguage> newMapLanguages)
        {
            _device = Connect(hostname);

            try
            {
                // get the multipleLanguageMap file
                GetMultipleLanguageFile();

                // get list of "Languages" belongs to number
                var mapLanguages = GetLanguagesMap();

                // change them
                ChangeLanguages(newMapLanguages, mapLanguages);

                // send new to scale
                _device.SendData(localFile, remoteFile);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (File.Exists(localFile))
                    File.Delete(localFile);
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
            // The client connects right away. Any connect error is rethrown as
            // YapDeviceConnectionFailedException with the same message.
            _device = new YapNetFtpClient(hostname, 0, "root", "YOUR_FTP_PASSWORD");

            try
            {
                _device.Connect();
                return _device;
            }
            catch (Exception ex)
            {
                throw new YapDeviceConnectionFailedException(ex.Message);
            }
            
        }

        private void GetMultipleLanguageFile()
        {
            // Removes any leftover copy from an earlier run so that an old file is not parsed
            // again.
            if (File.Exists(localFile))
                File.Delete(localFile);

            _device.GetData(localFile, remoteFile);
        }

        protected internal List<YapDigiMultipleLanguage> GetLanguagesMap()
        {
            var streamReader = new StreamReader(localFile);
            // Splits on LF only. In CRLF files each line keeps a trailing CR, which int.Parse
            // below accepts as trailing white space.
            var fileToArray = streamReader.ReadToEnd().Split(new[] {"\n"}, StringSplitOptions.None);
            streamReader.Dispose();

            var list = new List<YapDigiMultipleLanguage>();
            for (var i = 0; i < fileToArray.Length; i++)
            {
                if (fileToArray[i].StartsWith("[LanguageMap"))
                {
                    var language = new YapDigiMultipleLanguage();

                    // "[LanguageMap" is 12 characters long, so Substring(12, 1) takes the single
                    // character after it: "[LanguageMap3]" gives Number 3.
                    language.Number = int.Parse(fileToArray[i].Substring(12, 1));

                    // The id line must directly follow its header. Advancing i here consumes that
                    // line. "LanguageId=" is 11 characters, so "LanguageId=5" yields 5, which is
                    // cast to the SM5500 enum and mapped to the generic language.
                    ++i;
                    // Language id
                    language.Language =
                        _sm5500MultipleLanguageMapper.Map(
                            (YapDigiSm5500MultipleLanguageTypes) int.Parse(fileToArray[i].Substring(11)));

                    list.Add(language);
                }
            }
            return list;
        }

        protected internal void ChangeLanguages(List<YapDigiMultipleLanguage> newMapLanguages,
            List<YapDigiMultipleLanguage> mapLanguages)
        {
            // Line endings are normalised to LF because the search strings below join the header
            // and id with LF only. The file is written back with LF endings.
            var data = File.ReadAllText(localFile);

            // all lines changed to END OF LINE -> \n
            data = data.Replace("\r\n", "\n");

            // Entries are paired by position: the slot number comes from newMapLanguages[i] and
            // the old id from mapLanguages[i], so mapLanguages needs at least as many entries.
            // Example: slot 2 with old value 5 and new value 7 turns
            // "[LanguageMap2]\nLanguageId=5" into "[LanguageMap2]\nLanguageId=7". If the old text
            // is not found, nothing changes.
            for (var i = 0; i < newMapLanguages.Count; ++i)
            {
                var oldStr = "[LanguageMap" + newMapLanguages[i].Number + "]" + "\n" + "LanguageId=" +
                             (int) mapLanguages[i].Language;
                var newStr = "[LanguageMap" + newMapLanguages[i].Number + "]" + "\n" + "LanguageId=" +
                             (int) newMapLanguages[i].Language;


                data = data.Replace(oldStr, newStr);
            }

            File.WriteAllText(localFile, data);
        }
    }
}
