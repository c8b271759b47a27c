/*
 * Base class giving every view model ReactiveObject change notification.
 */
using ReactiveUI;

namespace Formaty2.App.ViewModels
{
    public class ViewModelBase : ReactiveObject
    {
    }
}
