using Synenia.SoftwareManager.Licensing;

namespace Synenia.Net.Core.Licensing
{
    /// <summary>
    /// The Formaty2 licence: an ILicence with the number of devices it allows.
    /// </summary>
    public interface IFormaty2Licence : ILicence
    {
        int NumberOfDevices { get; }
    }
}
