// Stand-in for the maker's UI framework (Talretec.Controls.Views): a frame window, with its panels, state and
// events. It keeps what its callers set; its WPF window (FrameWindowImpl) is made only when it is shown.
// Events of WPF delegate types keep their handlers as plain delegates, so the class loads without WPF; the
// WPF window raises them once it is made.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Talretec.Controls.Native;
using Talretec.Controls.Widgets;

namespace Talretec.Controls.Views
{
    public delegate void FrameEventHandler(FrameWindow frame);

    public class FrameWindow
    {
        private object impl;
        private const int WM_CLOSE = 0x0010;
        private static int lastId;
        private readonly Dictionary<string, Delegate> wpfHandlers = new Dictionary<string, Delegate>();
        private readonly MenuBar menuBar = new MenuBar();
        private StatusBarPanel statusBarPanel;
        private readonly ToolBarPanel toolBarPanel = new ToolBarPanel();
        private readonly ToolBoxPanel toolBoxPanel = new ToolBoxPanel();
        private readonly Launcher launcher = new Launcher();
        private readonly string id = "Frame" + ++lastId;
        private WorkspaceManager workspaceManager;
        private object view;
        private object oleInPlaceElement;
        private object dispatcher;
        private int windowState;
        private bool visible;

        public FrameWindow(Engine engine)
        {
            Engine = engine;
        }

        public Engine Engine { get; private set; }

        /// <summary>The native window that owns this one.</summary>
        public IntPtr Owner { get; set; }

        public event FrameEventHandler Closed;

        public System.Windows.UIElement Impl
        {
            get
            {
                if (impl == null)
                {
                    FrameWindowImpl window = new FrameWindowImpl();
                    window.Closed += (sender, e) => OnClosed();
                    impl = window;
                    AttachImpl(window);
                }
                return (System.Windows.UIElement)impl;
            }
        }

        /// <summary>Shows the window modal to its owner and returns when it closes.</summary>
        public bool? ShowDialog()
        {
            FrameWindowImpl window = (FrameWindowImpl)Impl;
            new WindowInteropHelper(window).Owner = Owner;
            return window.ShowDialog();
        }

        public void Close()
        {
            if (impl != null)
            {
                OnImpl(() => ((FrameWindowImpl)impl).Close());
            }
            else if (RaiseClosing())
            {
                OnClosed();
            }
        }

        private void OnClosed()
        {
            impl = null;
            if (Closed != null)
            {
                Closed(this);
            }
        }

        public event FrameEventHandler Activated;

        public event FrameEventHandler Deactivated;

        public event FrameEventHandler Loaded;

        public event CancelEventHandler Closing;

        public event EventHandler LocationChanged;

        public event EventHandler MenuTabChanged;

        public event EventHandler UpdateMenuTabRequested;

        public event EventHandler WindowMessageClose;

        public event StringEventHandler SearchTextChanged;

        public event WindowMessageProcHandler WindowMessageProc;

        public event EventHandler<MenuTabClosingEventArgs> MenuTabClosed;

        public event ActiveOleInPlaceEventHandler ActiveOleInPlaceChanged;

        public event System.Windows.Input.KeyEventHandler KeyDown
        {
            add { AddWpfHandler("KeyDown", value); }
            remove { RemoveWpfHandler("KeyDown", value); }
        }

        public event SizeChangedEventHandler SizeChanged
        {
            add { AddWpfHandler("SizeChanged", value); }
            remove { RemoveWpfHandler("SizeChanged", value); }
        }

        public event DragEventHandler Drop
        {
            add { AddWpfHandler("Drop", value); }
            remove { RemoveWpfHandler("Drop", value); }
        }

        public event RoutedEventHandler FocusedOnEditingView
        {
            add { AddWpfHandler("FocusedOnEditingView", value); }
            remove { RemoveWpfHandler("FocusedOnEditingView", value); }
        }

        public event RoutedEventHandler DocumentClosing
        {
            add { AddWpfHandler("DocumentClosing", value); }
            remove { RemoveWpfHandler("DocumentClosing", value); }
        }

        public string Id
        {
            get { return id; }
        }

        private string title;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                OnImpl(() => ((FrameWindowImpl)impl).Title = value);
            }
        }

        public string AppTitle { get; set; }

        public string OleClientAppIconPath { get; set; }

        public bool IsActive { get; private set; }

        public bool IsAutomated { get; set; }

        public bool IsFullScreen { get; set; }

        public bool IsOleClient { get; set; }

        public bool IsUpdateLock { get; set; }

        public bool ToolAreaExpanded { get; set; } = true;

        public bool ToolBarPanelVisible { get; private set; } = true;

        public string SelectedMenuTabId { get; private set; }

        public string LastMenuTabId { get; set; }

        public MenuBar MenuBar
        {
            get { return menuBar; }
        }

        public StatusBarPanel StatusBarPanel
        {
            get
            {
                if (statusBarPanel == null)
                {
                    statusBarPanel = new StatusBarPanel(Engine);
                }
                return statusBarPanel;
            }
        }

        public ToolBarPanel ToolBarPanel
        {
            get { return toolBarPanel; }
        }

        public ToolBoxPanel ToolBoxPanel
        {
            get { return toolBoxPanel; }
        }

        public Launcher Launcher
        {
            get { return launcher; }
        }

        public WorkspaceManager WorkspaceManager
        {
            get
            {
                if (workspaceManager == null)
                {
                    workspaceManager = new WorkspaceManager(Engine.UxXmlLoader);
                }
                return workspaceManager;
            }
        }

        /// <summary>The content of the frame: the app's current layout.</summary>
        public FrameworkElement View
        {
            get { return (FrameworkElement)view; }
            set
            {
                view = value;
                OnImpl(() => ((FrameWindowImpl)impl).Content = value);
            }
        }

        public System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                if (dispatcher == null)
                {
                    dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
                }
                return (System.Windows.Threading.Dispatcher)dispatcher;
            }
        }

        public WindowState WindowState
        {
            get { return (WindowState)windowState; }
            set
            {
                windowState = (int)value;
                OnImpl(() => ((FrameWindowImpl)impl).WindowState = value);
            }
        }

        public WindowState GetWindowState()
        {
            return WindowState;
        }

        public System.Windows.UIElement GetNativeImpl()
        {
            return Impl;
        }

        public IntPtr GetWindowHandle(bool ensure = true)
        {
            if (impl == null)
            {
                return IntPtr.Zero;
            }
            IntPtr handle = IntPtr.Zero;
            OnImpl(() =>
            {
                WindowInteropHelper helper = new WindowInteropHelper((FrameWindowImpl)impl);
                handle = ensure ? helper.EnsureHandle() : helper.Handle;
            });
            return handle;
        }

        public bool IsVisible()
        {
            return visible;
        }

        public void Show()
        {
            visible = true;
            ((FrameWindowImpl)Impl).Show();
        }

        public void Hide()
        {
            visible = false;
            OnImpl(() => ((FrameWindowImpl)impl).Hide());
        }

        public void Activate()
        {
            if (impl != null)
            {
                OnImpl(() => ((FrameWindowImpl)impl).Activate());
            }
            else
            {
                OnActivated(true);
            }
        }

        public void Focus()
        {
            OnImpl(() => ((FrameWindowImpl)impl).Focus());
        }

        public void Minimize()
        {
            WindowState = WindowState.Minimized;
        }

        public void Maximize()
        {
            WindowState = WindowState.Maximized;
        }

        public void Normalize()
        {
            WindowState = WindowState.Normal;
        }

        public void RestoreState()
        {
            if (WindowState == WindowState.Minimized)
            {
                Normalize();
            }
        }

        public void UpdateLayout()
        {
            OnImpl(() => ((FrameWindowImpl)impl).UpdateLayout());
        }

        public void ToggleToolArea()
        {
            ToolAreaExpanded = !ToolAreaExpanded;
        }

        public void ShowToolBarPanel(bool show)
        {
            ToolBarPanelVisible = show;
        }

        public void ShowStatusBar(bool show)
        {
            StatusBarPanel.Visibility = show ? AttrType.Visibility.Visible : AttrType.Visibility.Collapsed;
        }

        /// <summary>Shows these menu tabs; with exclusive, only these.</summary>
        public void ShowMenuTabs(string[] ids, bool exclusive)
        {
            if (exclusive)
            {
                menuBar.VisibleTabs.Clear();
            }
            foreach (string tab in ids)
            {
                if (!menuBar.VisibleTabs.Contains(tab))
                {
                    menuBar.VisibleTabs.Add(tab);
                }
            }
        }

        public void SelectMenuTab(string id, bool activate, bool rememberLast)
        {
            if (id == null || id == SelectedMenuTabId)
            {
                return;
            }
            if (SelectedMenuTabId != null && menuBar.VisibleTabs.Contains(SelectedMenuTabId))
            {
                LastMenuTabId = SelectedMenuTabId;
            }
            SelectedMenuTabId = id;
            if (MenuTabChanged != null)
            {
                MenuTabChanged(this, EventArgs.Empty);
            }
        }

        public void SelectMenuTab(MainMenuItemStyle style, bool activate)
        {
            MainMenuItem item = menuBar.Children.OfType<MainMenuItem>().FirstOrDefault(i => i.ItemStyle == style);
            if (item != null)
            {
                SelectMenuTab(item.Id, activate, false);
            }
        }

        public void SelectFirstToolBoxTab()
        {
            if (menuBar.VisibleTabs.Count > 0)
            {
                SelectMenuTab(menuBar.VisibleTabs[0], true, false);
            }
        }

        public MainMenuItem FindMenuItem(string id)
        {
            return menuBar.Children.OfType<MainMenuItem>().FirstOrDefault(i => i.Id == id);
        }

        public bool ContainsObjectMainMenuItem(List<string> ids)
        {
            return ids.Any(i => FindMenuItem(i) != null);
        }

        /// <summary>Runs the command bound to this key in the given shortcut tables; the stand-in has none.</summary>
        public bool ProcessShortCut(System.Windows.Input.KeyEventArgs e, ShortCutMode mode, bool includeGlobal = false)
        {
            return false;
        }

        public void FocusEditingView()
        {
            RaiseWpf("FocusedOnEditingView", new RoutedEventArgs());
        }

        public void MoveFocusQuickSearchEdit()
        {
            Focus();
        }

        public FrameworkElement GetOleInPlaceUIElement()
        {
            return (FrameworkElement)oleInPlaceElement;
        }

        public void SetOleInPlaceUIElement(bool active, FrameworkElement element)
        {
            oleInPlaceElement = element;
        }

        /// <summary>Runs a call on the WPF window when it is made; the call's code is compiled only then.</summary>
        private void OnImpl(Action action)
        {
            if (impl != null)
            {
                action();
            }
        }

        private void OnActivated(bool active)
        {
            IsActive = active;
            FrameEventHandler handler = active ? Activated : Deactivated;
            if (handler != null)
            {
                handler(this);
            }
        }

        /// <summary>Hooks the WPF window's events to this frame's; called when the window is made.</summary>
        private void AttachImpl(FrameWindowImpl window)
        {
            window.Content = view;
            window.Title = title;
            window.WindowState = (WindowState)windowState;
            window.Loaded += (s, e) =>
            {
                if (Loaded != null)
                {
                    Loaded(this);
                }
            };
            window.Activated += (s, e) => OnActivated(true);
            window.Deactivated += (s, e) => OnActivated(false);
            window.Closing += (s, e) =>
            {
                if (Closing != null)
                {
                    Closing(this, e);
                }
            };
            window.StateChanged += (s, e) => windowState = (int)window.WindowState;
            window.LocationChanged += (s, e) =>
            {
                if (LocationChanged != null)
                {
                    LocationChanged(this, e);
                }
            };
            window.KeyDown += (s, e) => RaiseWpf("KeyDown", e);
            window.SizeChanged += (s, e) => RaiseWpf("SizeChanged", e);
            window.AllowDrop = true;
            window.Drop += (s, e) => RaiseWpf("Drop", e);
            window.WindowMessageProc += (IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) =>
            {
                if (msg == WM_CLOSE && WindowMessageClose != null)
                {
                    WindowMessageClose(this, EventArgs.Empty);
                }
                return WindowMessageProc == null ? IntPtr.Zero : WindowMessageProc(hwnd, msg, wParam, lParam, ref handled);
            };
        }

        private void AddWpfHandler(string name, Delegate handler)
        {
            Delegate old;
            wpfHandlers.TryGetValue(name, out old);
            wpfHandlers[name] = Delegate.Combine(old, handler);
        }

        private void RemoveWpfHandler(string name, Delegate handler)
        {
            Delegate old;
            if (wpfHandlers.TryGetValue(name, out old))
            {
                wpfHandlers[name] = Delegate.Remove(old, handler);
            }
        }

        private void RaiseWpf(string name, EventArgs e)
        {
            Delegate handler;
            if (wpfHandlers.TryGetValue(name, out handler) && handler != null)
            {
                handler.DynamicInvoke(this, e);
            }
        }

        private bool RaiseClosing()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (Closing != null)
            {
                Closing(this, e);
            }
            return !e.Cancel;
        }

        /// <summary>How often the frame's widgets were asked to refresh, and the kind asked last.</summary>
        public int WidgetUpdateCount { get; private set; }

        public int LastUpdateType { get; private set; }

        /// <summary>Brings the frame to the front and makes it the app's current frame.</summary>
        public void ActivateFrame()
        {
            Normalize();
            Activate();
        }

        /// <summary>Refreshes the frame's widgets of this kind (a HwpUiState mask).</summary>
        public void Update(int updateType)
        {
            WidgetUpdateCount++;
            LastUpdateType = updateType;
        }
    }
}
