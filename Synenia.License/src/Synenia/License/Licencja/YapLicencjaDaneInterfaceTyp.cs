namespace Synenia.License.Licencja
{
    /// <summary>
    /// Interfejs danych, dla którego wydano licencję (element DataInterface pliku licencji).
    /// </summary>
    public enum YapLicencjaDaneInterfaceTyp
    {
        Unknown,
        none,
        YapLanvovoDigiScales,
        YapLanvovoDigiScales2,
        YapLanvovoInScales,
        SCMEth,
        YapNet,
        PelroRo
    }
}
