/*
 * Code-behind for a window that only loads its XAML layout and holds no logic.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace Formaty2.App.Views
{    
    public partial class LogWindow : Avalonia.Controls.Window
    {
        public LogWindow()

        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
