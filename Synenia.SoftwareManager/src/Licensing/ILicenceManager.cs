/*
 * Contract for loading a licence from a string or from a server, both asynchronous and
 * cancellable. It also reports whether a licence is loaded and valid, along with its errors, its
 * hardware id and summary info.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Synenia.SoftwareManager.Licensing
{
    public interface ILicenceManager
    {
        List<LicenceError> Errors { get; }

        bool IsLicenseLoaded { get; }

        bool IsLicenseValid { get; }

        string GetHid();

        string GetHid(bool reload);

        string GetLicenceInfo();

        string ProductName { get; }
        string LicenceId { get; }

        Task LoadAsync(string licence, CancellationToken cancellationToken = default(CancellationToken));

        Task LoadFromServerAsync(CancellationToken cancellationToken = default(CancellationToken));
    }

    /// <summary>
    /// The constraint on T guarantees that the typed Licence property exposes every ILicence
    /// member.
    /// </summary>
    public interface ILicenceManager<T> : ILicenceManager where T : ILicence
    {
        T Licence { get; }
    }
}
