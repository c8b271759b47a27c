namespace PLUEncoding
{
    /// <summary>
    /// Slots of YapDigiPluFile.Images by use, in the order PluFileReader fills them from the
    /// columns PluExportJob writes.
    /// </summary>
    internal enum YapDigiImageUse
    {
        Image = 0,
        Label1 = 1,
        Label2 = 2,
        Background = 3,
        Description1 = 4,
        Description2 = 5,
        Label4 = 6,
        Description3 = 7,
        Description4 = 8,
        Label3 = 9
    }
}
