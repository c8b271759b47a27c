namespace VpoEss6ECu9Jryb6Ka
{
    /// <summary>
    /// Dostawca podpisu (RsaSigner).
    /// </summary>
    internal interface SignatureProvider
    {
        void GenerateKeys();
        string Sign(string Dane);
        bool Verify(string Dane, string Klucz);
    }
}
