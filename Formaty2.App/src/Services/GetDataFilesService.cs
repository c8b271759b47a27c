/*
 * Lists the jobs in the Data/Jobs folder next to the running assembly, building one FileToSend per
 * readable .meta file and filtering them by device type and backfeed.
 */
using NLog;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Formaty2.App.Services
{
    public class GetDataFilesService
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        public IEnumerable<FileToSend> GetFiles(string dataType = "", bool Backfeed = false)
        {
            var currentDirectoryLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var dataDir = Path.Combine(currentDirectoryLocation, "Data", "Jobs");

            var s = new XmlSerializer(typeof(FileToSendMeta));

            var result = new List<FileToSend>();
            _log.Info("Loading files from {0}", dataDir);
            if (Directory.Exists(dataDir))
            {
                var files = Directory.GetFiles(dataDir, "*.meta");

                foreach (var file in files)
                {
                    try
                    {
                        using (var fs = File.OpenRead(file))
                        {
                            var meta = (FileToSendMeta)s.Deserialize(fs);
                            // The job path is the .meta path without its last extension, so
                            // a.xml.meta points to Data/Jobs/a.xml. A duplicate parameter name
                            // makes ToDictionary throw, and that file is skipped.
                            var item = new FileToSend
                            {
                                Path = Path.Combine(dataDir, Path.GetFileNameWithoutExtension(file)),
                                Name = meta.Name,
                                DeviceTypes = meta.DeviceTypes,
                                Params = meta.Params.ToDictionary(m => m.Name, v => v.Label)
                            };

                            // An empty dataType accepts every job; otherwise the job must list
                            // that type or list none. A null DeviceTypes list throws here, and the
                            // catch skips the file.
                            if ( dataType == "" || item.DeviceTypes.Contains(dataType) || item.DeviceTypes.Count == 0 )
                            {
                                // Non-label-format jobs always pass, and label formats pass only
                                // when their Backfeed equals the argument. A null IsLabelFormat
                                // matches neither test, so that job is excluded.
                                if (meta.IsLabelFormat == false || meta.IsLabelFormat == true && meta.Backfeed == Backfeed)
                                {
                                    result.Add(item);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A broken file is logged and skipped, and the remaining files still load.
                        _log.Error(ex, "Failed to load file: {0}", file);
                    }
                }
            }
            return result;
        }
    }
}
