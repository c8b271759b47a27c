using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Exceptions;
using Xunit;

namespace Synenia.Tests.DeviceCore
{
    public class FilesTests
    {
        [Fact]
        public void ValidatingSetterRejectsOutOfRangeValue()
        {
            var country = new YapDigiCountryFile();

            var ex = Assert.Throws<YapDigiFileInvalidFieldValueException>(() => country.CountryNumber = 0);

            Assert.Contains("CountryNumber", ex.Message);
        }

        [Fact]
        public void MarkingRecordForDeletionStopsItsUpload()
        {
            var country = new YapDigiCountryFile(5, false);

            country.DeleteFileFromFtp = true;

            Assert.False(country.SendFileToFtp);
            Assert.Equal(5, country.RecordNumber);
        }
    }
}
