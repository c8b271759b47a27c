/*
 * Detects a device's type by hostname, applies the result to the window's view model, and builds
 * item-template controls in code. The detector call and error capture run first, and all
 * view-model changes happen afterwards on the UI thread. The template builders return new controls
 * whose string binding paths resolve against each item's data context, so property names are only
 * checked at runtime.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Formaty2.App.ViewModels;
using ReactiveUI;
using Avalonia.Threading;
using NLog;
using Formaty2.App.Services;
using Synenia.Driver.Api.ModelDetector;

namespace Formaty2.App.Views
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs the detector synchronously until the first await, so the calling thread is held for
        /// the whole detection. Only the view-model updates are queued to the UI thread.
        /// </summary>
        private async Task DetectDeviceTypeAsync(string hostname)
        {
            _log.Info("Start aplikacji");

            string error = "";
            string deviceType = null;

            // Any exception becomes a message for the error display instead of escaping, so
            // IsDetecting is still cleared.
            try
            {
                var detector = new DeviceModelDetectorService();
                DeviceModelInfo info = detector.DetectDeviceModel(hostname);
                // DeviceType is the driver's type, which 020 turns into the display name the options show.
                deviceType = info?.DeviceType;
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Detect device model failed");
                error = ex.Message;
            }

            await Dispatcher.UIThread.InvokeAsync(() =>
            {
                // A null or empty type shows the error, whose text is empty when detection
                // returned nothing without throwing. A type with no matching option changes
                // nothing and shows no error.
                if (!string.IsNullOrEmpty(deviceType))
                {
                    var selected = ViewModel.DeviceTypesOptions.FirstOrDefault(m => m.Name == deviceType);
                    if (selected != null)
                    {
                        ViewModel.SelectedDeviceType = selected;
                    }
                }
                else
                {
                    ViewModel.ShowDetectDeviceTypeError = true;
                    ViewModel.DetectDeviceTypeError = error;
                }

                // Cleared on every path, success or failure, once the results are applied.
                ViewModel.IsDetecting = false;
                Console.Out.WriteLine("Detecting done.");
            }, DispatcherPriority.Normal);
        }

        private static Control CreateNameItemTemplate()
        {
            var nameText = new TextBlock();
            nameText.Bind(TextBlock.TextProperty, new Binding("Name"));
            return nameText;
        }

        /// <summary>
        /// Builds a group row: a checkbox for the group with its parameter list beneath. The list
        /// is visible only while the box is checked, because both bind to IsChecked.
        /// </summary>
        private static Control CreateParameterGroupTemplate()
        {
            var panel = new StackPanel();

            var groupCheckBox = new CheckBox();
            panel.Children.Add(groupCheckBox);
            groupCheckBox.Bind(ContentControl.ContentProperty, new Binding("Name"));
            groupCheckBox.Bind(InputElement.IsEnabledProperty, new Binding("FormInputEnabled"));
            groupCheckBox.Bind(ToggleButton.IsCheckedProperty, new Binding("IsChecked"));

            var parameters = new ItemsControl();
            panel.Children.Add(parameters);
            parameters.Bind(ItemsControl.ItemsSourceProperty, new Binding("Parameters"));
            parameters.Bind(Visual.IsVisibleProperty, new Binding("IsChecked"));
            // The left padding of 28 indents the parameters under the checkbox text.
            parameters.Padding = new Thickness(28, 0, 0, 5);
            // The factory builds a new control for each item, since one control can't sit in two
            // places in the tree.
            parameters.ItemTemplate = new FuncDataTemplate<object>((item, scope) => CreateParameterTemplate());

            return panel;
        }

        /// <summary>
        /// Builds a label above a 400-wide text box, bound to the item's Label and Value.
        /// </summary>
        private static Control CreateParameterTemplate()
        {
            var panel = new StackPanel { Spacing = 5 };

            var label = new TextBlock();
            panel.Children.Add(label);
            label.Bind(TextBlock.TextProperty, new Binding("Label"));
            label.HorizontalAlignment = HorizontalAlignment.Left;
            label.VerticalAlignment = VerticalAlignment.Center;
            label.Padding = new Thickness(0, 5, 0, 0);

            var valueBox = new TextBox();
            panel.Children.Add(valueBox);
            valueBox.Width = 400;
            valueBox.HorizontalAlignment = HorizontalAlignment.Left;
            valueBox.Bind(TextBox.TextProperty, new Binding("Value"));

            return panel;
        }

        /// <summary>
        /// The text box wraps and accepts Enter, so its text can span several lines. The border
        /// adds a white background with no visible edge.
        /// </summary>
        private static Control CreateIpAddressEditor()
        {
            var border = new Border
            {
                Background = Brushes.White,
                BorderBrush = Brushes.Black,
                BorderThickness = new Thickness(0),
                CornerRadius = new CornerRadius(0),
                Padding = new Thickness(0)
            };

            var ipAddressBox = new TextBox();
            border.Child = ipAddressBox;
            ipAddressBox.AcceptsReturn = true;
            ipAddressBox.TextWrapping = TextWrapping.Wrap;
            ipAddressBox.Bind(TextBox.TextProperty, new Binding("IpAddress"));

            return border;
        }

        private static Control CreateDeviceTypeSelector()
        {
            var comboBox = new ComboBox();
            comboBox.Bind(SelectingItemsControl.SelectedItemProperty, new Binding("Type"));
            comboBox.Width = 200;

            // The ComboBox's own data context is the row item, so the options list comes from the
            // enclosing Window's data context instead.
            var deviceTypesBinding = new Binding
            {
                Path = "DataContext.DeviceTypes",
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(Window) },
                Mode = BindingMode.TwoWay
            };
            comboBox.Bind(ItemsControl.ItemsSourceProperty, deviceTypesBinding);

            return comboBox;
        }
    }
}
