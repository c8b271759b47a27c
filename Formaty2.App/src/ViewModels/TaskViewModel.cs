/*
 * Job entry in the send list, with a checkbox state and its editable parameters.
 */
using System.Collections.Generic;
using ReactiveUI.SourceGenerators;

namespace Formaty2.App.ViewModels
{
    public partial class TaskViewModel : ViewModelBase
    {
        public string Name { get; set; }
        public string Path { get; set; }

        [Reactive]
        public partial bool IsChecked { get; set; }

        /// <summary>
        /// The default list is replaced by the constructor's argument.
        /// </summary>
        public List<TaskParameterViewModel> Parameters { get; set; } = new List<TaskParameterViewModel>();

        public TaskViewModel(string name, string path, List<TaskParameterViewModel> parameters)
        {
            Name = name;
            Path = path;
            Parameters = parameters;
        }
    }
}
