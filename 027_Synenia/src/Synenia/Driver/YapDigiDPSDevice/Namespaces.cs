// Namespaces that the DPS driver files import but that hold no type of this build (the files use
// nothing from them); declared here so those using directives resolve.
namespace Synenia.Driver.YapDigiDevice.Interfaces { }
namespace Synenia.Driver.YapDigiDevice.Collections { }
namespace Synenia.Driver.YapDigiDevice.Attributes { }
namespace Synenia.Driver.YapDigiDevice.Handlers { }
namespace Synenia.Driver.YapDigiDevice.Convertors { }
namespace Synenia.Driver.YapDigiDPSDevice.Tools { }
