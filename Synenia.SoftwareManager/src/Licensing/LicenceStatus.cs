/*
 * Three status values for a licence: Active, Revoked or Deleted.
 */
namespace Synenia.SoftwareManager.Licensing
{
    public enum LicenceStatus
    {
        Active,
        Revoked,
        Deleted
    }
}
