// Namespaces the SMFTP files import but take no type from.
namespace Synenia.Driver.YapDevice.Ftp { }
namespace Synenia.Driver.YapDevice.Interfaces { }
namespace Synenia.Driver.YapDevice.Tools { }
namespace Synenia.Driver.YapDigiDevice.ErrorCodes { }
namespace Synenia.Driver.YapDigiFiles.StaticHelperClasses { }
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatText { }
