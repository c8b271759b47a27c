namespace SmEthControllers
{
    /// <summary>
    /// Error section of a status: the first digit of its error ID (the report writes the name
    /// without the X_ prefix, i.e. the digit).
    /// </summary>
    internal enum ErrorSection { X_0, X_1, X_2, X_3, X_4, X_5, X_6, X_7, X_8, X_9 }
}
