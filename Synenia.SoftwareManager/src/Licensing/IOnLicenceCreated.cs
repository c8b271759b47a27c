/*
 * Callback contract made of a single parameterless OnCreated method.
 */
namespace Synenia.SoftwareManager.Licensing
{
    public interface IOnLicenceCreated
    {
        void OnCreated();
    }
}
