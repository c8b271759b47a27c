namespace Exchange
{
    /// <summary>
    /// Base of the data exchange entries (DataExchangeItem); it adds no members.
    /// </summary>
    internal abstract class ExchangeBase
    {
    }
}
