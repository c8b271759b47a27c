/*
 * Declares one read/write string, LabelInfo, for a progress-bar label control.
 */
namespace Synenia.Driver.YapDeviceDriver.UserControls.YapProgressBarInfo
{
    public interface IYapProgresBarLabelUC
    {
        string LabelInfo { get; set; }
    }
}
