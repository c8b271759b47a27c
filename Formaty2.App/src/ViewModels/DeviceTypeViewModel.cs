/*
 * Device model choice shown in the window, holding name, type and DPI.
 */
namespace Formaty2.App.ViewModels
{
    public class DeviceTypeViewModel : ViewModelBase
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Dpi { get; set; }

        public DeviceTypeViewModel(string name, string type, string dpi)
        {
            Name = name;
            Type = type;
            Dpi = dpi;
        }
    }
}
