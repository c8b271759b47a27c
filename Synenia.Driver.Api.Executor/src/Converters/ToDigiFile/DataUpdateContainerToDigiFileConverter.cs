/*
 * Maps a container table update to a device record that holds its number and either a delete flag
 * or the linked PLU number.
 */
using Synenia.Driver.Api.Models.DataUpdate.Containers;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateContainerToDigiFileConverter : IFileConverter<DataUpdateContainer, YapDigiContainerTableFile>
    {
        public YapDigiContainerTableFile Convert(DataUpdateContainer source)
        {
            var target = new YapDigiContainerTableFile();
            target.ContainerTableNumber = source.Number;

            // Deleted entries return early, so PluNumber is only set for live entries.
            if (source.IsDeleted)
            {
                target.FlagForDeleting = true;
                return target;
            }

            target.PluNumber = source.PluNumber;

            return target;
        }
    }
}
