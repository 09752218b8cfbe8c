// Stand-in for Telerik WinControls built on Windows Forms: docking made of tab controls. The
// document area is a TabControl in the DocumentContainer; each side (Left, Top, Right, Bottom)
// is a panel with a TabControl and a Splitter. Every DockWindow is a TabPage. There is no
// floating and no sliding auto-hide: an auto-hidden window stays docked and visible.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Docking
{
    public enum DockPosition { Left, Top, Right, Bottom, Fill }
    public enum DockWindowCloseAction { Close, CloseAndDispose, Hide }
    public enum DockWindowInsertOrder { Default, ToBack, InFront }
    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }

    public class SplitPanelSizeInfo
    {
        public SplitPanelSizeMode SizeMode { get; set; }
    }

    /// <summary>The tab of a DockWindow; its tooltip shows when the mouse rests on the tab.</summary>
    public class TabStripItem
    {
        private readonly DockWindow window;
        internal TabStripItem(DockWindow window) { this.window = window; }

        public string ToolTipText
        {
            get { return window.ToolTipText; }
            set
            {
                window.ToolTipText = value;
                TabControl tabs = window.Parent as TabControl;
                if (tabs != null) tabs.ShowToolTips = true;
            }
        }
    }

    public class DockWindowCancelEventArgs : CancelEventArgs
    {
        public DockWindowCancelEventArgs(DockWindow window) { DockWindow = window; }
        public DockWindow DockWindow { get; private set; }
    }

    public delegate void DockWindowCancelEventHandler(object sender, DockWindowCancelEventArgs e);

    /// <summary>A page of a dock tab group. Add content to Controls.</summary>
    public class DockWindow : TabPage
    {
        private Image image;
        private int width;
        private readonly TabStripItem tabStripItem;
        internal TabControl Home; // the tab group the window belongs to, also while hidden

        public DockWindow()
        {
            tabStripItem = new TabStripItem(this);
            UseVisualStyleBackColor = true;
        }

        public RadDock DockManager { get; internal set; }
        public DockWindowCloseAction CloseAction { get; set; }
        public TabStripItem TabStripItem { get { return tabStripItem; } }
        public new bool AutoSize { get; set; }

        public Image Image
        {
            get { return image; }
            set { image = value; RadDock.ShowImage(this); }
        }

        /// <summary>Width asked for the window; for a Left or Right window it sizes its side.</summary>
        public new int Width
        {
            get { return width > 0 ? width : base.Width; }
            set { width = value; RadDock.SizeSide(Home, value); }
        }

        public new void Show()
        {
            if (DockManager != null) DockManager.ActivateWindow(this);
            else base.Show();
        }

        /// <summary>
        /// Leaves its tab group first, so that the group's selection stays valid, and takes its tool
        /// strips out of keyboard mode (a menu closed with Escape): Mono keeps such a strip as the
        /// keyboard capture once it is disposed, and the next click then fails on it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            TabControl tabs = Parent as TabControl;
            if (disposing && tabs != null) RadDock.RemovePage(tabs, this);
            if (disposing) EndKeyboardMode(Controls);
            base.Dispose(disposing);
        }

        private static void EndKeyboardMode(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is ToolStrip && control.IsHandleCreated)
                {
                    Message escape = Message.Create(control.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
                    control.PreProcessMessage(ref escape);
                }
                EndKeyboardMode(control.Controls);
            }
        }
    }

    public class DocumentWindow : DockWindow
    {
        public DocumentWindow() { CloseAction = DockWindowCloseAction.CloseAndDispose; }
        public DocumentWindow(string text) : this() { Text = text; }
    }

    public class ToolWindow : DockWindow
    {
        public ToolWindow() { CloseAction = DockWindowCloseAction.Hide; }

        /// <summary>Keeps the window docked and visible (there is no sliding auto-hide here).</summary>
        public void AutoHide()
        {
            if (DockManager != null && Home != null && Parent == null) DockManager.Place(this, Home, false);
        }
    }

    /// <summary>The document area: a panel holding the document tab group.</summary>
    public class DocumentContainer : Panel, ISupportInitialize
    {
        private readonly SplitPanelSizeInfo sizeInfo = new SplitPanelSizeInfo();
        internal readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };

        public DocumentContainer()
        {
            Dock = DockStyle.Fill;
            Controls.Add(Tabs);
        }

        public RadDock DockManager { get { return Parent as RadDock; } }
        public SplitPanelSizeInfo SizeInfo { get { return sizeInfo; } }
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { Dock = DockStyle.Fill; }
    }

    public class DocumentManager
    {
        private readonly RadDock dock;
        internal DocumentManager(RadDock dock) { this.dock = dock; }

        public DockWindowInsertOrder DocumentInsertOrder { get; set; }

        /// <summary>The documents now shown in the document area, in tab order (a copy).</summary>
        public DockWindow[] DocumentArray
        {
            get
            {
                List<DockWindow> list = new List<DockWindow>();
                foreach (TabPage page in dock.MainTabs.TabPages)
                    if (page is DockWindow) list.Add((DockWindow)page);
                return list.ToArray();
            }
        }
    }

    /// <summary>The docking host. Its windows are TabPages in the document area or in a side group.</summary>
    public class RadDock : Control, ISupportInitialize
    {
        private readonly List<DockWindow> windows = new List<DockWindow>();
        private readonly Dictionary<DockPosition, Panel> sides = new Dictionary<DockPosition, Panel>();
        private readonly DocumentManager documentManager;
        private readonly ContextMenuStrip tabMenu = new ContextMenuStrip();
        private DocumentContainer mainContainer;
        private DockWindow menuWindow;

        public RadDock()
        {
            documentManager = new DocumentManager(this);
            Dock = DockStyle.Fill;
            tabMenu.Items.Add("Close", null, (s, e) => { if (menuWindow != null) CloseWindow(menuWindow); });
        }

        public event DockWindowCancelEventHandler DockWindowClosing;

        public string ThemeName { get; set; }
        public DocumentManager DocumentManager { get { return documentManager; } }
        public void BeginInit() { }
        public void EndInit() { if (mainContainer != null) MainDocumentContainer = mainContainer; }

        public DocumentContainer MainDocumentContainer
        {
            get { return mainContainer; }
            set
            {
                mainContainer = value;
                if (value == null) return;
                if (value.Parent != this) Controls.Add(value);
                value.Dock = DockStyle.Fill;
                value.BringToFront();
                HookTabs(value.Tabs);
            }
        }

        internal TabControl MainTabs
        {
            get
            {
                if (mainContainer == null) MainDocumentContainer = new DocumentContainer();
                return mainContainer.Tabs;
            }
        }

        /// <summary>All windows docked here, shown or hidden (a copy).</summary>
        public ReadOnlyCollection<DockWindow> DockWindows
        {
            get { return new List<DockWindow>(windows).AsReadOnly(); }
        }

        /// <summary>Fill puts the window in the document area; other positions in that side's group.</summary>
        public void DockWindow(DockWindow window, DockPosition position)
        {
            Register(window);
            Place(window, position == DockPosition.Fill ? MainTabs : SideTabs(position), true);
        }

        /// <summary>Fill puts the window in the target's tab group; other positions as above.</summary>
        public void DockWindow(DockWindow window, DockWindow target, DockPosition position)
        {
            if (position != DockPosition.Fill || target == null || target.Home == null)
            {
                DockWindow(window, position);
                return;
            }
            Register(window);
            Place(window, target.Home, false);
        }

        /// <summary>Shows the window (docking it again if it was hidden) and selects its tab.</summary>
        public void ActivateWindow(DockWindow window)
        {
            if (window == null || window.IsDisposed) return;
            if (window.Home == null) DockWindow(window, window is ToolWindow ? DockPosition.Left : DockPosition.Fill);
            else Place(window, window.Home, false);
            window.Home.SelectedTab = window;
        }

        /// <summary>
        /// Raises DockWindowClosing; unless cancelled, hides the window (CloseAction Hide) or removes
        /// it, disposing it for CloseAndDispose.
        /// </summary>
        public void CloseWindow(DockWindow window)
        {
            if (window == null) return;
            if (window.IsDisposed) { windows.Remove(window); return; }
            DockWindowCancelEventArgs args = new DockWindowCancelEventArgs(window);
            if (DockWindowClosing != null) DockWindowClosing(this, args);
            if (args.Cancel) return;
            TabControl tabs = window.Parent as TabControl;
            if (tabs != null) RemovePage(tabs, window);
            if (window.CloseAction != DockWindowCloseAction.Hide)
            {
                windows.Remove(window);
                window.Home = null;
                window.DockManager = null;
                if (window.CloseAction == DockWindowCloseAction.CloseAndDispose) window.Dispose();
            }
        }

        private void Register(DockWindow window)
        {
            if (windows.Contains(window)) return;
            windows.Add(window);
            window.DockManager = this;
            window.Disposed += (s, e) => { windows.Remove(window); TabControl t = window.Home; window.Home = null; UpdateSide(t); };
        }

        internal void Place(DockWindow window, TabControl tabs, bool isNew)
        {
            TabControl old = window.Parent as TabControl;
            if (old != null && old != tabs) RemovePage(old, window);
            window.Home = tabs;
            if (window.Parent != tabs)
            {
                TabPage shown = tabs.SelectedTab;
                bool front = isNew && tabs == MainTabs && documentManager.DocumentInsertOrder == DockWindowInsertOrder.InFront;
                if (front) tabs.TabPages.Insert(0, window);
                else tabs.TabPages.Add(window);
                // Mono keeps the selected index on an insert before it: it would name the new page
                // while the old one stays shown. Selecting the old page again puts them in step.
                if (shown != null) tabs.SelectedTab = shown;
                if (isNew && tabs == MainTabs) tabs.SelectedTab = window;
            }
            if (!string.IsNullOrEmpty(window.ToolTipText)) tabs.ShowToolTips = true;
            ShowImage(window);
            UpdateSide(tabs);
        }

        /// <summary>
        /// Takes a page out of its tab group. Mono's TabControl keeps its selected index when the
        /// selected page goes, or while a page before it goes, so the index could name a hidden page
        /// (a blank area) or none (painting then throws): the selection is cleared first and set
        /// again after, to the page that was shown or else to the page that took the closed one's place.
        /// </summary>
        internal static void RemovePage(TabControl tabs, TabPage page)
        {
            int index = tabs.TabPages.IndexOf(page);
            TabPage shown = tabs.SelectedTab == page ? null : tabs.SelectedTab;
            tabs.SelectedIndex = -1;
            tabs.TabPages.Remove(page);
            if (shown != null) tabs.SelectedTab = shown;
            else if (tabs.TabCount > 0) tabs.SelectedIndex = Math.Min(index, tabs.TabCount - 1);
            UpdateSide(tabs);
        }

        private TabControl SideTabs(DockPosition position)
        {
            Panel side;
            if (!sides.TryGetValue(position, out side))
            {
                DockStyle style = position == DockPosition.Left ? DockStyle.Left : position == DockPosition.Right ? DockStyle.Right
                                : position == DockPosition.Top ? DockStyle.Top : DockStyle.Bottom;
                bool across = style == DockStyle.Left || style == DockStyle.Right;
                side = new Panel { Dock = style, Visible = false };
                if (across) side.Width = 250; else side.Height = 160;
                TabControl tabs = new TabControl { Dock = DockStyle.Fill };
                side.Controls.Add(tabs);
                Splitter splitter = new Splitter { Dock = style, Visible = false, MinExtra = 100, MinSize = 60 };
                side.Tag = splitter;
                // The splitter is added first so that, docking from the back, the panel takes the edge.
                Controls.Add(splitter);
                Controls.Add(side);
                MainTabs.Parent.BringToFront();
                HookTabs(tabs);
                sides[position] = side;
            }
            return (TabControl)side.Controls[0];
        }

        private static void UpdateSide(TabControl tabs)
        {
            Panel side = tabs == null ? null : tabs.Parent as Panel;
            if (side == null || side is DocumentContainer) return;
            bool show = tabs.TabPages.Count > 0;
            side.Visible = show;
            ((Splitter)side.Tag).Visible = show;
        }

        internal static void SizeSide(TabControl tabs, int width)
        {
            Panel side = tabs == null ? null : tabs.Parent as Panel;
            if (side != null && !(side is DocumentContainer) && (side.Dock == DockStyle.Left || side.Dock == DockStyle.Right))
                side.Width = width;
        }

        internal static void ShowImage(DockWindow window)
        {
            TabControl tabs = window.Parent as TabControl;
            if (tabs == null || window.Image == null) return;
            if (tabs.ImageList == null) tabs.ImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            tabs.ImageList.Images.Add(window.Image);
            window.ImageIndex = tabs.ImageList.Images.Count - 1;
        }

        /// <summary>Lets the user close a tab: middle-click, or right-click and Close.</summary>
        private void HookTabs(TabControl tabs)
        {
            if (tabs.Tag != null) return;
            tabs.Tag = this;
            tabs.MouseUp += (s, e) =>
            {
                for (int i = 0; i < tabs.TabCount; i++)
                {
                    if (!tabs.GetTabRect(i).Contains(e.Location)) continue;
                    DockWindow window = tabs.TabPages[i] as DockWindow;
                    if (window == null) return;
                    if (e.Button == MouseButtons.Middle) CloseWindow(window);
                    else if (e.Button == MouseButtons.Right)
                    {
                        menuWindow = window;
                        tabMenu.Show(tabs, e.Location);
                    }
                    return;
                }
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tabMenu.Dispose();
            base.Dispose(disposing);
        }
    }
}
