/*
 * Editable value for one named job parameter, shown with its label.
 */
using ReactiveUI.SourceGenerators;

namespace Formaty2.App.ViewModels
{
    public partial class TaskParameterViewModel : ViewModelBase
    {
        public string Key { get; set; }
        public string Label { get; set; }

        [Reactive]
        public partial string Value { get; set; }
    }
}
