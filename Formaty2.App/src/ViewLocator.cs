using System;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Formaty2.App.ViewModels;

namespace Formaty2.App
{
    /// <summary>
    /// Finds the view of a view model by name: Formaty2.App.ViewModels.XViewModel shows as
    /// Formaty2.App.Views.XView.
    /// </summary>
    public class ViewLocator : IDataTemplate
    {
        public Control Build(object data)
        {
            var name = data.GetType().FullName.Replace("ViewModel", "View");
            var type = Type.GetType(name);

            if (type != null)
            {
                return (Control)Activator.CreateInstance(type);
            }

            return new TextBlock { Text = "Not Found: " + name };
        }

        public bool Match(object data)
        {
            return data is ViewModelBase;
        }
    }
}
