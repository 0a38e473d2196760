/*
 * Provides a docked pane for the Infragistics dock manager, plus a header object that holds the
 * pane's title and an optional command button. Each setter on the header writes a dependency
 * property and then raises PropertyChanged under the CLR property name. The pane binds its own
 * Visibility two-way to its Visible property, and changes to Visible flow through
 * OnVisibleChanged. VisibleWatchRef is meant to be bound from outside through AddBinding; whenever
 * it becomes true, the pane is shown and activated. AddCustomCommand swaps both header templates
 * for a shared resource and then pushes the command and button content into the header.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Infra = Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    public class DockedTileHeader : DependencyObject, INotifyPropertyChanged
    {
        public static DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(DockedTileHeader));

        public event PropertyChangedEventHandler PropertyChanged;

        public DockedTileHeader()
        {
        }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set
            {
                SetValue(NameProperty, value);
                // The event is raised in addition to the dependency property change, so listeners
                // that only use INotifyPropertyChanged also see the new value.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Name"));
                }
            }
        }

        public static DependencyProperty CommandButtonCommandProperty =
            DependencyProperty.Register("CommandButtonCommandProperty", typeof(ICommand), typeof(DockedTileHeader));

        public ICommand CommandButtonCommand
        {
            get { return (ICommand)GetValue(CommandButtonCommandProperty); }
            set
            {
                SetValue(CommandButtonCommandProperty, value);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CommandButtonCommand"));
                }
            }
        }

        public static DependencyProperty CommandButtonContentProperty =
            DependencyProperty.Register("CommandButtonContentProperty", typeof(object), typeof(DockedTileHeader));

        public object CommandButtonContent
        {
            get { return GetValue(CommandButtonContentProperty); }
            set
            {
                SetValue(CommandButtonContentProperty, value);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CommandButtonContent"));
                }
            }
        }

        /// <summary>
        /// DockedTile.HeaderName reads the title through this, so it returns null while Name is
        /// unset.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class DockedTile : Infragistics.Windows.DockManager.ContentPane, Infra.IDockedTile, INotifyPropertyChanged
    {
        /// <summary>
        /// This counter is static, so every pane in the process shares it, and it is incremented on
        /// each construction: the first pane is named unnamedContentPane1, the second
        /// unnamedContentPane2.
        /// </summary>
        private static int _contentPaneIndex = 1;
        /// <summary>
        /// Only the first read of Control uses this flag to create the scroll viewer. Setting it to
        /// false afterwards makes Control return the pane, but Content still holds the scroll
        /// viewer.
        /// </summary>
        private bool _useScrollViewer = true;
        private ScrollViewer _scroll;
        private bool _ShowHideMenuItem = true;

        public static readonly DependencyProperty VisibleWatchRefProperty = DependencyProperty.Register("VisibleWatchRef",
            typeof(bool), typeof(DockedTile), new PropertyMetadata(false, OnVisibleWatchRefChanged));

        private static void OnVisibleWatchRefChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            DockedTile dockedTile = sender as DockedTile;
            bool new_value = (bool)e.NewValue;

            // Example: when the bound source goes from false to true, Visible becomes true and the
            // pane is then activated. Going to false only hides it.
            dockedTile.Visible = new_value;
            if (new_value == true)
            {
                dockedTile.MakeActive();
            }
        }      

        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", 
            typeof(bool), typeof(DockedTile), new PropertyMetadata(true, OnVisibleChanged));

        private static void OnVisibleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            DockedTile dockedTile = sender as DockedTile;
            bool new_value = (bool)e.NewValue;

            dockedTile.Visible = new_value;
            // Visibility is set directly here as well as through the constructor's binding, so it
            // also follows VisibleProperty when that property is written with SetValue rather than
            // through the Visible setter.
            dockedTile.Visibility = new_value ? Visibility.Visible : Visibility.Collapsed;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DockedTile()
            : base()
        {
            // Applying a unique name, to avoid Infragistics assert in Debug when
            // having more than one content pane with the same name.
            this.Name = "unnamedContentPane" + (_contentPaneIndex++).ToString();

            // Auto bind the current visibility with the member visible
            var bin = new Binding("Visible");
            bin.Source = this;
            bin.Converter = new BooleanToVisibilityConverter();
            // TwoWay means Visibility changes made on the pane itself, such as by the dock
            // manager, are written back to Visible.
            bin.Mode = BindingMode.TwoWay;
            SetBinding(VisibilityProperty, bin);
        }

        public void MakeActive()
        {
            // Runs the dock manager's activate command against this pane.
            ExecuteCommand(Infragistics.Windows.DockManager.ContentPaneCommands.ActivatePane);
        }

        public void AddBinding(Binding b)
        {
            // Calling this again replaces any earlier binding on VisibleWatchRef, because a
            // property holds only one binding.
            SetBinding(VisibleWatchRefProperty, b);
        }

        public string HeaderName
        {
            get
            {
                if (Header != null)
                {
                    return Header.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Header must be null or a DockedTileHeader; any other object, such as a plain
                // string, makes this cast throw.
                if ((DockedTileHeader)Header == null)
                {
                    Header = new DockedTileHeader();
                }
                ((DockedTileHeader)Header).Name = value;
            }
        }

        public string TabHeaderName
        {
            // The cast throws if TabHeader holds anything other than a string or null.
            get { return (string)TabHeader; }
            set { TabHeader = value; }
        }

        public bool UseScrollViewer
        {
            get { return _useScrollViewer; }
            set { _useScrollViewer = value; }
        }

        public bool VisibleWatchRef
        {
            get { return (bool)GetValue(VisibleWatchRefProperty); }
            set { SetValue(VisibleWatchRefProperty, value); }
        }

        public bool Visible
        {
            get
            {
                // The getter reads the real Visibility rather than VisibleProperty, so Hidden also
                // reports false.
                if (Visibility == Visibility.Visible)
                    return true;
                else
                    return false;
            }
            set
            {
                // OnVisibleChanged runs only when the stored value actually differs. Its own
                // write-back of the same value does not re-enter it, but it does raise
                // PropertyChanged again.
                SetValue(VisibleProperty, value);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Visible"));
                }
            }
        }

        public ContentControl Control
        {
            get
            {
                if (_useScrollViewer)
                {
                    // The scroll viewer is created once, and at that point it replaces whatever
                    // Content the pane already held.
                    if (_scroll == null)
                    {
                        _scroll = new Syrevex.CustomGuiService.DragDropScrollViewer();
                        _scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                        Content = _scroll;
                    }

                    return _scroll;
                }

                // With the scroll viewer turned off, callers get the pane itself and set its
                // Content directly.
                return this;
            }
        }

        /// <summary>
        /// Hiding the base member keeps IsPinned off the class's public surface; the explicit
        /// interface property at the end of the class still gives access to it.
        /// </summary>
        private new bool IsPinned
        {
            get { return base.IsPinned; }
            set { base.IsPinned = value; }
        }

        public bool ShowHideMenuItem
        {
            get { return _ShowHideMenuItem; }
            set { _ShowHideMenuItem = value; }
        }

        public bool Closable
        {
            get { return base.AllowClose; }
            set { base.AllowClose = value; }
        }

        void Infra.IDockedTile.AddCustomCommand(ICommand command, object content)
        {
            // If the dock manager service resolves to null, the call does nothing at all.
            Infra.IDockManager dm = Syrevex.Shared.Core.ComponentServices.Svc<Infra.IDockManager>.Value;

            if (dm != null)
            {
                // Use the header template that shows a custom command button
                System.Windows.DataTemplate customCommandTemplate = 
                    (System.Windows.DataTemplate)((dm as Syrevex.Shared.UI.WPF.IFGuiService.DockManager).XamDockManagerInst.Resources["CustomCommandTemplate"]);

                // The cast above expects the concrete DockManager type; otherwise the member
                // access on the null result throws.
                HeaderTemplate = customCommandTemplate;
                TabHeaderTemplate = customCommandTemplate;

                // The new template is applied right away, before the header values are filled in.
                ApplyTemplate();

                // Check the header
                DockedTileHeader tileHeader = (DockedTileHeader)Header;
                // A null Header (HeaderName never set) means the command and content are silently
                // dropped.
                if (tileHeader != null)
                {
                    tileHeader.CommandButtonCommand = command;
                    tileHeader.CommandButtonContent = content;
                }
            }
        }

        bool Infra.IDockedTile.IsPinned
        {
            get { return base.IsPinned; }
            set { base.IsPinned = value; }
        }
    }
}
