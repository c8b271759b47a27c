using Synenia.SoftwareManager.Licensing;

namespace Synenia.Net.Core.Licensing
{
    /// <summary>
    /// The Formaty2 licence type the licence manager is created for.
    /// </summary>
    public interface IFormaty2Licence : ILicence
    {
    }
}
