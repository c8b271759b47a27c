/*
 * Holds log text and a sync result for a log window, raising change notifications through
 * generated reactive properties.
 */
using System.Reactive;
using System.Reactive.Linq;
using Avalonia.Threading;
using ReactiveUI;
using ReactiveUI.SourceGenerators;
using Synenia.Driver.Api.Executor;

namespace Formaty2.App.ViewModels
{
    public partial class LogWindowViewModel : ViewModelBase
    {
        [Reactive]
        public partial string Logs { get; set; }
        
        [Reactive]
        public partial SyncResult Result { get; set; }
        
        public LogWindowViewModel()
        {
            // Starts empty so the bound text is never null.
            this.Logs = "";
        }
    }
}
