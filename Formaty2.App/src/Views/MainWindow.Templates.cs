using System;

namespace Formaty2.App.Views
{
    public partial class MainWindow
    {
        // The template factories PopulateLayout names (the XAML compiler's closures); each builds
        // one of the item templates of MainWindow.xaml.cs.
        private static class XamlClosure_1
        {
            public static object Build(IServiceProvider serviceProvider) => CreateNameItemTemplate();
        }

        private static class XamlClosure_2
        {
            public static object Build(IServiceProvider serviceProvider) => CreateParameterGroupTemplate();
        }

        private static class XamlClosure_4
        {
            public static object Build(IServiceProvider serviceProvider) => CreateIpAddressEditor();
        }

        private static class XamlClosure_5
        {
            public static object Build(IServiceProvider serviceProvider) => CreateDeviceTypeSelector();
        }
    }
}
