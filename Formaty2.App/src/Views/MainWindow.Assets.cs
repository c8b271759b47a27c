/*
 * Builds the whole main window in code: a fixed header above a tab control with sync, print-format
 * preview, licence, reports-settings and about tabs. Nearly every text, visibility and enabled
 * state is a binding path, so the controls take their values from the window's data context.
 * Clicks and check changes go to handler methods of the window. Small static helpers build the
 * repeated pieces: bound labels, fixed captions, coloured status lines, separators and read-only
 * boxes, plus CreateTemplate, which wraps the XamlClosure builders as item templates. Named
 * controls go into one NameScope that is attached to the window and completed only after EndInit.
 */
using System;
using System.Collections;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Shapes;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Styling;
using Avalonia.Controls.Templates;

namespace Formaty2.App.Views
{
    public partial class MainWindow
    {
        /// <summary>
        /// Fills an already created window with its whole control tree; serviceProvider is used
        /// only by the item templates, which hand it to each XamlClosure builder through
        /// CreateTemplate.
        /// </summary>
        internal static void PopulateLayout(IServiceProvider serviceProvider, MainWindow window)
        {
            // Names are collected in this scope as controls are made, and the scope is attached to
            // the window only at the end. NameScope.Register refuses a second, different element
            // under a name already in the scope, so each name string here must be unique.
            var nameScope = new NameScope();

            // BeginInit keeps the window in its initializing state while its properties, styles
            // and children are set; the matching EndInit comes only after the full tree exists.
            window.BeginInit();
            // The icon is read from an avares resource in the app's own assembly, so a missing
            // icon.ico makes the build fail here, before any control exists.
            window.Icon = new WindowIcon(AssetLoader.Open(new Uri("avares://Formaty2.App/Assets/icon.ico")));
            window.Title = "FENTETOR Formaty";
            // The window registers itself under the same string it gets as Name, as every named
            // control here does, so a lookup by that name finds the window itself.
            window.Name = "_window";
            nameScope.Register("_window", window);

            // OfType matches the exact type only, so subclasses of DataGridTextColumn are not
            // restyled; matching columns get font size 24 and bold text.
            var columnStyle = new Style(x => x.OfType(typeof(DataGridTextColumn)));
            columnStyle.Setters.Add(new Setter(DataGridTextColumn.FontSizeProperty, 24d));
            columnStyle.Setters.Add(new Setter(DataGridTextColumn.FontWeightProperty, FontWeight.Bold));
            window.Styles.Add(columnStyle);

            // The header is docked to the top, and the tab control, added last with no dock set,
            // takes the remaining space because a DockPanel fills that space with its last child
            // by default.
            var dockPanel = new DockPanel();
            window.Content = dockPanel;
            dockPanel.Bind(Layoutable.WidthProperty, new Binding("ActualWidth")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(ListBoxItem) }
            });

            // Header
            var headerPanel = new StackPanel
            {
                Height = 80d,
                Background = Brush.Parse("#22a86d")
            };
            DockPanel.SetDock(headerPanel, Dock.Top);
            dockPanel.Children.Add(headerPanel);

            var headerText = new TextBlock
            {
                Margin = new Thickness(15d, 20d, 15d, 20d),
                FontSize = 30d,
                Foreground = Brush.Parse("White"),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center
            };
            headerText.Bind(TextBlock.TextProperty, new Binding("HeaderText"));
            headerPanel.Children.Add(headerText);

            var tabControl = new TabControl();
            dockPanel.Children.Add(tabControl);
            // Items is cast to IList so TabItem objects can be added directly. Headers appear in
            // the order the tabs are appended below: sync, print format, licence, reports, about.
            var tabs = (IList)tabControl.Items;

            // Sync tab
            var syncTab = new TabItem { VerticalContentAlignment = VerticalAlignment.Center };
            // The header text comes from the SyncTabLabel binding rather than a literal; all tabs
            // but the licence tab get their header this way.
            syncTab.Bind(HeaderedContentControl.HeaderProperty, new Binding("SyncTabLabel"));
            tabs.Add(syncTab);

            var syncScroll = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            syncTab.Content = syncScroll;

            var syncPanel = new StackPanel { Spacing = 5d };
            syncScroll.Content = syncPanel;

            // CreateLabel binds its text, so "HostnameLabel" is a property path on the data
            // context, not the text shown.
            syncPanel.Children.Add(CreateLabel("HostnameLabel"));

            var hostnamePanel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 5d };
            syncPanel.Children.Add(hostnamePanel);

            var hostnameBox = new TextBox { Width = 200d, HorizontalAlignment = HorizontalAlignment.Left };
            // TextBox.Text binds two-way by default, so typing in the box updates Hostname as well
            // as showing it.
            hostnameBox.Bind(TextBox.TextProperty, new Binding("Hostname"));
            hostnamePanel.Children.Add(hostnameBox);
            // The error line sits to the right of the box, takes its text from IpAdressErrorText
            // and shows only while IpAdressError is true.
            hostnamePanel.Children.Add(CreateStatusText("IpAdressErrorText", "#ff0000", "IpAdressError"));

            syncPanel.Children.Add(CreateLabel("DeviceTypeLabel"));

            var devicePanel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 5d };
            syncPanel.Children.Add(devicePanel);

            // Items, SelectedItem and IsEnabled all come from bindings. The SelectionChanged
            // handler runs in addition to the SelectedDeviceType binding, not instead of it.
            // The SelectedItem binding picks the start model; a SelectedIndex would select it without
            // SelectionChanged in Avalonia 11, and the job list would stay empty.
            var deviceTypeBox = new ComboBox { Width = 200d };
            deviceTypeBox.Bind(ItemsControl.ItemsSourceProperty, new Binding("DeviceTypesOptions"));
            deviceTypeBox.Bind(SelectingItemsControl.SelectedItemProperty, new Binding("SelectedDeviceType"));
            deviceTypeBox.Bind(InputElement.IsEnabledProperty, new Binding("FormInputEnabled"));
            deviceTypeBox.SelectionChanged += window.ComboBox_SelectionChanged;
            // Each entry of the combo box gets a fresh control from XamlClosure_1.Build, wrapped
            // by CreateTemplate.
            deviceTypeBox.ItemTemplate = CreateTemplate(XamlClosure_1.Build, serviceProvider);
            devicePanel.Children.Add(deviceTypeBox);

            var detectButton = new Button { Width = 200d };
            // The "!" prefix negates the bound value, and the sync button binds IsDefault to the
            // same property without it. Enter therefore targets one button at a time: with
            // SyncButtonEnabled false the detect button is the default, with true the sync button
            // is.
            detectButton.Bind(Button.IsDefaultProperty, new Binding("!SyncButtonEnabled"));
            detectButton.Bind(InputElement.IsEnabledProperty, new Binding("DetectButtonEnabled"));
            detectButton.Click += window.detectButton_OnClick;
            var detectButtonText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            detectButtonText.Bind(TextBlock.TextProperty, new Binding("DetectButtonLabel"));
            detectButton.Content = detectButtonText;
            devicePanel.Children.Add(detectButton);

            // Shows DetectingInProgressText in its own status colour while IsDetecting is true.
            devicePanel.Children.Add(CreateStatusText("DetectingInProgressText", "#f7b401", "IsDetecting"));

            var backfeedBox = new CheckBox
            {
                Content = "Backfeed",
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center
            };
            backfeedBox.Bind(InputElement.IsEnabledProperty, new Binding("FormInputEnabled"));
            backfeedBox.Bind(ToggleButton.IsCheckedProperty, new Binding("Backfeed"));
            // Checked and Unchecked fire on every change of IsChecked, including a change made
            // through the Backfeed binding, not only on the user's clicks.
            backfeedBox.Checked += window.HandleCheck;
            backfeedBox.Unchecked += window.HandleUnchecked;
            devicePanel.Children.Add(backfeedBox);

            var detectErrorBorder = new Border { VerticalAlignment = VerticalAlignment.Center };
            // The background is looked up dynamically from ThemeAccentBrush, so it follows a
            // change of that resource at run time.
            detectErrorBorder.Bind(Border.BackgroundProperty, new DynamicResourceExtension("ThemeAccentBrush"));
            // Hovering shows DetectDeviceTypeError as a tooltip. The line inside shows
            // DetectDeviceTypeErrorText only while ShowDetectDeviceTypeError is true.
            detectErrorBorder.Bind(ToolTip.TipProperty, new Binding("DetectDeviceTypeError"));
            detectErrorBorder.Child = CreateStatusText("DetectDeviceTypeErrorText", "#ff0000", "ShowDetectDeviceTypeError");
            devicePanel.Children.Add(detectErrorBorder);

            syncPanel.Children.Add(CreateSeparator(2d));
            syncPanel.Children.Add(CreateLabel("DataToSendLabel"));

            var dataToSendPanel = new StackPanel();
            syncPanel.Children.Add(dataToSendPanel);

            var dataToSendItems = new ItemsControl();
            dataToSendItems.Bind(ItemsControl.ItemsSourceProperty, new Binding("DataToSendOptions"));
            // Each entry of DataToSendOptions gets a fresh control from XamlClosure_2.Build. A
            // plain ItemsControl has no selection, so the list itself keeps no selected entry.
            dataToSendItems.ItemTemplate = CreateTemplate(XamlClosure_2.Build, serviceProvider);
            dataToSendPanel.Children.Add(dataToSendItems);

            syncPanel.Children.Add(CreateSeparator(2d));

            // The 20-pixel top margin adds space between the last separator and the send row.
            var sendPanel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Spacing = 5d,
                Margin = new Thickness(0d, 20d, 0d, 0d)
            };
            syncPanel.Children.Add(sendPanel);

            var syncButton = new Button
            {
                Width = 200d,
                Background = Brush.Parse("#22a86d"),
                Foreground = Brush.Parse("white"),
                FontStyle = FontStyle.Italic
            };
            // IsDefault and IsEnabled both follow SyncButtonEnabled, so the button is never the
            // default while disabled.
            syncButton.Bind(Button.IsDefaultProperty, new Binding("SyncButtonEnabled"));
            syncButton.Click += window.syncButton_OnClick;
            syncButton.Bind(InputElement.IsEnabledProperty, new Binding("SyncButtonEnabled"));
            var syncButtonText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            syncButtonText.Bind(TextBlock.TextProperty, new Binding("SendButtonText"));
            syncButton.Content = syncButtonText;
            sendPanel.Children.Add(syncButton);

            // All sync status lines share one row and each shows only while its own flag is true.
            // The two error lines share ShowSyncErrorText, so SyncErrorText and SyncErrorMessage
            // appear and vanish together. The fixed-text line uses CreateStatusMessage, and the
            // others take their text from bindings.
            sendPanel.Children.Add(CreateStatusText("SyncInProgressText", "#f7b401", "IsSyncInProgress"));
            sendPanel.Children.Add(CreateStatusText("SyncSuccessText", "#22a86d", "ShowSyncSuccessText"));
            sendPanel.Children.Add(CreateStatusMessage("Brak danych do wysłania", "#f7b401", "ShowNoDataToSendText"));
            sendPanel.Children.Add(CreateStatusText("SyncErrorText", "#ff0000", "ShowSyncErrorText"));
            sendPanel.Children.Add(CreateStatusText("SyncErrorMessage", "#ff0000", "ShowSyncErrorText"));

            var logButton = new Button();
            logButton.Click += window.OpenLogWindow;
            // "!!" negates twice, turning SyncResults into a boolean, so the button shows only
            // when that value converts to true. It is added to syncPanel, so it sits below the
            // send row.
            logButton.Bind(Visual.IsVisibleProperty, new Binding("!!SyncResults"));
            logButton.Content = "Logi";
            syncPanel.Children.Add(logButton);

            // Print format tab
            var printFormatTab = new TabItem();
            printFormatTab.Bind(HeaderedContentControl.HeaderProperty, new Binding("PrintFormatTabLabel"));
            tabs.Add(printFormatTab);

            var printFormatScroll = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            printFormatTab.Content = printFormatScroll;

            var printFormatPanel = new StackPanel { Spacing = 5d };
            printFormatScroll.Content = printFormatPanel;

            // Stretch.None draws the bitmap at its own pixel size, and the ScrollViewer around it
            // scrolls both ways when the image is larger than the tab. The file is opened and
            // decoded once, while the layout is built.
            printFormatPanel.Children.Add(new Image
            {
                Source = new Bitmap(AssetLoader.Open(new Uri("avares://Formaty2.App/Assets/PodgladEtykiet.jpg"))),
                Stretch = Stretch.None
            });

            // Licence tab
            var licenceTab = new TabItem { Header = "Klucz licencji" };
            // The licence tab's header is the fixed string set in its initializer, not a binding
            // like the other tabs.
            tabs.Add(licenceTab);

            var licenceScroll = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            licenceTab.Content = licenceScroll;

            var licencePanel = new StackPanel { Spacing = 5d };
            licenceScroll.Content = licencePanel;

            licencePanel.Children.Add(CreateCaption("Klucz licencyjny:"));
            licencePanel.Children.Add(CreateStatusText("LicenceIsValidText", "#24b334", "LicenceIsValid"));

            // Same pattern as the detect error: a tooltip shows LicenceLoadError, and the line
            // inside shows only while ShowLicenceLoadError is true.
            var licenceErrorBorder = new Border { VerticalAlignment = VerticalAlignment.Center };
            licenceErrorBorder.Bind(Border.BackgroundProperty, new DynamicResourceExtension("ThemeAccentBrush"));
            licenceErrorBorder.Bind(ToolTip.TipProperty, new Binding("LicenceLoadError"));
            licenceErrorBorder.Child = CreateStatusText("LicenceLoadErrorText", "#ff0000", "ShowLicenceLoadError");
            licencePanel.Children.Add(licenceErrorBorder);

            licencePanel.Children.Add(CreateCaption("HID: "));

            var hidText = new TextBlock
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                FontWeight = FontWeight.Bold,
                Padding = new Thickness(20d, 10d, 0d, 0d)
            };
            hidText.Bind(TextBlock.TextProperty, new Binding("Hid"));
            licencePanel.Children.Add(hidText);

            licencePanel.Children.Add(CreateCaption("Plik licencji:"));

            var openFileButton = new Button { Name = "btnOpenFile" };
            // Registering the button lets handler code look it up by this name once the scope is
            // attached at the end.
            nameScope.Register("btnOpenFile", openFileButton);
            openFileButton.Click += window.CheckLicence_OnClick;
            openFileButton.Content = new TextBlock
            {
                Text = "Wybierz plik licencji",
                HorizontalAlignment = HorizontalAlignment.Center
            };
            licencePanel.Children.Add(openFileButton);

            var licenceKeyText = CreateCaption("Treść pliku licencji:");
            // The name is registered exactly as spelled here, so lookups must use the same
            // spelling.
            licenceKeyText.Name = "licencKeyText";
            nameScope.Register("licencKeyText", licenceKeyText);
            licencePanel.Children.Add(licenceKeyText);

            // AcceptsReturn allows line breaks and wrapping keeps long lines inside the tab width.
            // The text flows both ways with LicenceInfo.
            var licenceInfoBox = new TextBox
            {
                AcceptsReturn = true,
                TextWrapping = TextWrapping.Wrap
            };
            licenceInfoBox.Bind(TextBox.TextProperty, new Binding("LicenceInfo"));
            licencePanel.Children.Add(licenceInfoBox);

            var saveLicenceButton = new Button { Name = "btnSaveLicence" };
            nameScope.Register("btnSaveLicence", saveLicenceButton);
            saveLicenceButton.Click += window.SaveLicence_OnClick;
            saveLicenceButton.Content = new TextBlock
            {
                Text = "Sprawdz i wczytaj klucz licencyjny",
                HorizontalAlignment = HorizontalAlignment.Center
            };
            licencePanel.Children.Add(saveLicenceButton);

            // Reports settings tab
            var reportsTab = new TabItem();
            reportsTab.Bind(HeaderedContentControl.HeaderProperty, new Binding("ReportsSettingsTabLabel"));
            // The tab and most inputs in it have IsEnabled bound to LicenceIsValid, so they are
            // enabled only while that flag is true.
            reportsTab.Bind(InputElement.IsEnabledProperty, new Binding("LicenceIsValid"));
            tabs.Add(reportsTab);

            var reportsScroll = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
            };
            reportsTab.Content = reportsScroll;

            var reportsPanel = new StackPanel { Spacing = 5d };
            reportsScroll.Content = reportsPanel;

            reportsPanel.Children.Add(CreateSeparator(5d));

            var devicesPanel = new StackPanel();
            reportsPanel.Children.Add(devicesPanel);

            var devicesGrid = new DataGrid { Name = "MyDataGrid" };
            nameScope.Register("MyDataGrid", devicesGrid);
            devicesGrid.Bind(DataGrid.ItemsSourceProperty, new Binding("Devices"));
            // With automatic columns turned off, the grid shows only the two template columns
            // added below, 200 pixels each, whatever properties the Devices items have.
            devicesGrid.AutoGenerateColumns = false;
            devicesGrid.Bind(InputElement.IsEnabledProperty, new Binding("LicenceIsValid"));
            devicesGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            devicesGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // Each cell of this column is a fresh control from XamlClosure_4.Build, and the next
            // column uses XamlClosure_5.Build.
            devicesGrid.Columns.Add(new DataGridTemplateColumn
            {
                Header = "Adres IP:",
                Width = new DataGridLength(200d),
                CellTemplate = CreateTemplate(XamlClosure_4.Build, serviceProvider)
            });
            devicesGrid.Columns.Add(new DataGridTemplateColumn
            {
                Header = "Typ:",
                Width = new DataGridLength(200d),
                CellTemplate = CreateTemplate(XamlClosure_5.Build, serviceProvider)
            });
            devicesPanel.Children.Add(devicesGrid);

            reportsPanel.Children.Add(CreateSeparator(2d));
            reportsPanel.Children.Add(CreateCaption("Godzina pobierania raportów:"));

            var checkTimePicker = new TimePicker { Name = "checkTimePicker" };
            nameScope.Register("checkTimePicker", checkTimePicker);
            // TimePicker.SelectedTime is a nullable TimeSpan, so a null ReportsTime leaves no time
            // selected.
            checkTimePicker.Bind(TimePicker.SelectedTimeProperty, new Binding("ReportsTime"));
            checkTimePicker.Bind(InputElement.IsEnabledProperty, new Binding("LicenceIsValid"));
            reportsPanel.Children.Add(checkTimePicker);

            reportsPanel.Children.Add(CreateSeparator(2d));

            var directionText = CreateCaption("Zapisz raporty w:");
            directionText.Name = "direction";
            nameScope.Register("direction", directionText);
            reportsPanel.Children.Add(directionText);

            var directoryPanel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 5d };
            reportsPanel.Children.Add(directoryPanel);

            var openDirectoryButton = new Button { Name = "btnOpenDirectory" };
            nameScope.Register("btnOpenDirectory", openDirectoryButton);
            openDirectoryButton.Click += window.OutputDirectory_OnClick;
            openDirectoryButton.Bind(InputElement.IsEnabledProperty, new Binding("LicenceIsValid"));
            openDirectoryButton.Content = new TextBlock
            {
                Text = "Wskaż folder dla raportów",
                HorizontalAlignment = HorizontalAlignment.Center
            };
            directoryPanel.Children.Add(openDirectoryButton);

            // Same multi-line setup as the licence box, but fixed at 400 pixels wide beside the
            // folder button.
            var outputDirectoryBox = new TextBox
            {
                AcceptsReturn = true,
                TextWrapping = TextWrapping.Wrap
            };
            outputDirectoryBox.Bind(TextBox.TextProperty, new Binding("OutputDirectory"));
            outputDirectoryBox.Bind(InputElement.IsEnabledProperty, new Binding("LicenceIsValid"));
            outputDirectoryBox.Width = 400d;
            directoryPanel.Children.Add(outputDirectoryBox);

            // The fixed error text shows only while OutputDirectoryError is true.
            directoryPanel.Children.Add(CreateStatusMessage("Błędna ścieżka!", "#ff0000", "OutputDirectoryError"));

            reportsPanel.Children.Add(CreateSeparator(2d));

            var saveSettingsPanel = new StackPanel { Orientation = Orientation.Horizontal, Spacing = 5d };
            reportsPanel.Children.Add(saveSettingsPanel);

            var saveSettingsButton = new Button();
            saveSettingsButton.Click += window.SaveReportsSettings_OnClick;
            saveSettingsButton.Bind(InputElement.IsEnabledProperty, new Binding("LicenceIsValid"));
            saveSettingsButton.Background = Brush.Parse("#22a86d");
            saveSettingsButton.Foreground = Brush.Parse("white");
            saveSettingsButton.FontStyle = FontStyle.Italic;
            saveSettingsButton.Content = new TextBlock
            {
                Text = "Zapisz ustawienia",
                HorizontalAlignment = HorizontalAlignment.Center
            };
            saveSettingsPanel.Children.Add(saveSettingsButton);

            var getReportsBox = new CheckBox
            {
                Content = "Pobieraj raporty",
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center
            };
            getReportsBox.Bind(ToggleButton.IsCheckedProperty, new Binding("GetReports"));
            // Click fires only when the user clicks, not when the GetReports binding changes
            // IsChecked. The backfeed box's Checked and Unchecked handlers, by contrast, fire on
            // any change.
            getReportsBox.Click += window.HandleGetReports_OnClick;
            saveSettingsPanel.Children.Add(getReportsBox);

            // Success and error use separate flags, so each shows only while its own flag is true.
            saveSettingsPanel.Children.Add(CreateStatusMessage("Zapisano ustawienia", "#24b334", "SaveReportsSettingsSucces"));
            saveSettingsPanel.Children.Add(CreateStatusText("SaveReportsSettingsErrorText", "#ff0000", "SaveReportsSettingsError"));

            reportsPanel.Children.Add(CreateSeparator(5d));

            // About tab
            var aboutTab = new TabItem();
            aboutTab.Bind(HeaderedContentControl.HeaderProperty, new Binding("AboutTabLabel"));
            tabs.Add(aboutTab);

            // The about panel goes straight into the tab with no ScrollViewer, unlike the other
            // tabs.
            var aboutPanel = new StackPanel { Spacing = 5d };
            aboutTab.Content = aboutPanel;

            // Each pair binds a caption path and a value path. The values sit in read-only boxes,
            // so they can be selected and copied but not edited.
            aboutPanel.Children.Add(CreateLabel("ProductVersionText"));
            aboutPanel.Children.Add(CreateReadOnlyBox("ProductVersion"));
            aboutPanel.Children.Add(CreateLabel("DriverVersionText"));
            aboutPanel.Children.Add(CreateReadOnlyBox("DriverVersion"));

            // Closes the BeginInit above now that every child, style and binding is in place.
            window.EndInit();

            // The scope becomes the window's name scope, and Complete marks it finished, so
            // lookups waiting on it can resolve and no further names can be registered in it.
            NameScope.SetNameScope(window, nameScope);
            nameScope.Complete();
        }

        /// <summary>
        /// Wraps a builder as an item template: the FuncDataTemplate calls build with the stored
        /// serviceProvider each time it renders an item, so every item gets its own control. The
        /// item and scope arguments are not passed on, so the built control reaches its item only
        /// through bindings. The result is cast to Control, so a builder that returns anything else
        /// throws InvalidCastException at render time.
        /// </summary>
        private static IDataTemplate CreateTemplate(Func<IServiceProvider, object> build, IServiceProvider serviceProvider)
        {
            return new FuncDataTemplate<object>((item, scope) => (Control)build(serviceProvider));
        }

        /// <summary>
        /// Returns a label whose text comes from the binding path the caller passes, not from
        /// literal text. The 10-pixel top padding spaces it from the control above.
        /// </summary>
        private static TextBlock CreateLabel(string textPath)
        {
            var label = new TextBlock
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Padding = new Thickness(0d, 10d, 0d, 0d)
            };
            label.Bind(TextBlock.TextProperty, new Binding(textPath));
            return label;
        }

        /// <summary>
        /// Gives the same look as CreateLabel, but the text is fixed when the layout is built
        /// instead of bound.
        /// </summary>
        private static TextBlock CreateCaption(string text)
        {
            return new TextBlock
            {
                Text = text,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Padding = new Thickness(0d, 10d, 0d, 0d)
            };
        }

        /// <summary>
        /// Both text and visibility come from bindings, and the colour string goes through
        /// Brush.Parse, which accepts the hex values used here as well as named colours. A string
        /// it cannot parse makes the whole layout build fail.
        /// </summary>
        private static TextBlock CreateStatusText(string textPath, string foreground, string visiblePath)
        {
            var status = new TextBlock
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Foreground = Brush.Parse(foreground)
            };
            status.Bind(TextBlock.TextProperty, new Binding(textPath));
            status.Bind(Visual.IsVisibleProperty, new Binding(visiblePath));
            return status;
        }

        /// <summary>
        /// Works like CreateStatusText, but the text is fixed and only visibility is bound, for
        /// messages whose wording never changes.
        /// </summary>
        private static TextBlock CreateStatusMessage(string text, string foreground, string visiblePath)
        {
            var status = new TextBlock
            {
                Text = text,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Foreground = Brush.Parse(foreground)
            };
            status.Bind(Visual.IsVisibleProperty, new Binding(visiblePath));
            return status;
        }

        /// <summary>
        /// Builds a horizontal rule: the fixed Height sets the thickness and takes precedence over
        /// the Stretch alignment, and the default horizontal stretch makes the rule span the full
        /// width. For example, CreateSeparator(2d) gives a 2-pixel band with 10 pixels of margin
        /// above it, 12 pixels of height in total.
        /// </summary>
        private static Rectangle CreateSeparator(double height)
        {
            return new Rectangle
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                Fill = Brush.Parse("#cccccc"),
                Height = height,
                Margin = new Thickness(0d, 10d, 0d, 0d)
            };
        }

        /// <summary>
        /// Makes a 400-pixel, left-aligned box that shows its bound value but cannot be edited.
        /// </summary>
        private static TextBox CreateReadOnlyBox(string textPath)
        {
            var box = new TextBox
            {
                Width = 400d,
                HorizontalAlignment = HorizontalAlignment.Left,
                IsReadOnly = true
            };
            box.Bind(TextBox.TextProperty, new Binding(textPath));
            return box;
        }
    }
}
