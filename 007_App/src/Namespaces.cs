// Namespaces the DEL700 files import but take no type from.
namespace Synenia.Driver.YapDevice.Status { }
namespace Synenia.Driver.YapDevice.Status.Monitors { }
namespace Synenia.Driver.YapDigiDevice.Devices { }
namespace Synenia.Driver.YapDigiDigiFileTypes { }
