/*
 * PelroRo device record with an integer Id, address, model and description strings, two flags, and
 * the shared YapDeviceInterfaceType enum. Note that the Brarito device uses a string Id instead.
 */
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
    public interface IYapPelroRo_Device
    {
        int Id { get; set; }
        string Address { get; set; }
        string Model { get; set; }
        string Description { get; set; }
        bool DeleteBlankLine { get; set; }
        bool OnLine { get; set; }
        YapDeviceInterfaceType Interface { get; set; }
    }
}
