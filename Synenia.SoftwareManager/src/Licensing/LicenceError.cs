/*
 * Seven reasons a licence can fail, from no licence to expired.
 */
namespace Synenia.SoftwareManager.Licensing
{
    public enum LicenceError
    {
        NoLicense,
        InvalidLicence,
        VersionMismatch,
        ProductMismatch,
        HidMismatch,
        Revoked,
        Expired
    }
}
