/*
 * Read-only view of a licence's fields, validity flag and error list, where only LicenceNumber has
 * a setter. Parameters are looked up by key, either as a single value or as an array.
 */
using System;
using System.Collections.Generic;

namespace Synenia.SoftwareManager.Licensing
{
    public interface ILicence
    {
        int ApiVersion { get; }

        List<string> HardwareIds { get; }

        DateTime Issued { get; }

        string LicenceId { get; }

        string LicenceNumber { get; set; }

        string Owner { get; }

        string Product { get; }

        string Remarks { get; }

        DateTime? SoftwareMaintananceTo { get; }

        DateTime? ValidTo { get; }

        bool IsValid { get; }

        List<LicenceError> Errors { get; }

        /// <summary>
        /// The non-generic overloads take the target type as a runtime argument instead of a type
        /// parameter.
        /// </summary>
        object GetParameter(Type type, string key);

        T GetParameter<T>(string key);

        object[] GetParameters(Type type, string key);

        T[] GetParameters<T>(string key);
    }
}
