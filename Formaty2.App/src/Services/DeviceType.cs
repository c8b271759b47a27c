/*
 * Device model entry with a name, type code and DPI, defaulting to 200.
 */
namespace Formaty2.App.Services
{
    public class DeviceType
    {
        public string Name { get; set; } = "";

        public string Type { get; set; } = "";

        public string Dpi { get; set; } = "200";
    }
}
