// Stand-in for Telerik WinControls built on Windows Forms: the menu bar is a MenuStrip, the
// status bar a StatusStrip, and each item wraps the matching ToolStripItem.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Keyboard;

namespace Telerik.WinControls.UI
{
    public enum RadStatusBarLayoutStyle { Overflow, Stack }

    public class RadMenuItem : RadItem
    {
        private readonly RadItemCollection items = new RadItemCollection();

        public RadMenuItem() { items.BindTo(MenuItem.DropDownItems); }

        internal override ToolStripItem CreateToolItem() { return new ToolStripMenuItem(); }
        internal ToolStripMenuItem MenuItem { get { return (ToolStripMenuItem)ToolItem; } }

        /// <summary>Sub-items shown in this item's drop-down.</summary>
        public RadItemCollection Items { get { return items; } }

        public bool IsChecked
        {
            get { return MenuItem.Checked; }
            set { MenuItem.Checked = value; }
        }

        public ToggleState ToggleState
        {
            get { return IsChecked ? ToggleState.On : ToggleState.Off; }
            set { IsChecked = value == ToggleState.On; }
        }
    }

    public class RadMenuSeparatorItem : RadItem
    {
        internal override ToolStripItem CreateToolItem() { return new ToolStripSeparator(); }
    }

    public class RadToolStripSeparatorItem : RadItem
    {
        internal override ToolStripItem CreateToolItem() { return new ToolStripSeparator(); }
    }

    public class RadLabelElement : RadItem
    {
        internal override ToolStripItem CreateToolItem() { return new ToolStripStatusLabel(); }
    }

    /// <summary>Menu bar. Key bindings whose context is one of its items work as shortcuts on a RadForm.</summary>
    public class RadMenu : MenuStrip, ISupportInitialize
    {
        private readonly RadItemCollection items = new RadItemCollection();
        private readonly List<InputBinding> commandBindings = new List<InputBinding>();
        private readonly RootRadElement root = new RootRadElement();
        private readonly Dictionary<Keys, RadMenuItem> shortcuts = new Dictionary<Keys, RadMenuItem>();

        public RadMenu() { items.BindTo(base.Items); }

        public new RadItemCollection Items { get { return items; } }
        public List<InputBinding> CommandBindings { get { return commandBindings; } }
        public RootRadElement RootElement { get { return root; } }
        public string ThemeName { get; set; }

        /// <summary>Designers set Transparent here; such colours are ignored.</summary>
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { if (value.A == 255 || value.IsEmpty) base.BackColor = value; }
        }

        public void BeginInit() { }

        /// <summary>Reads the key bindings whose context is a RadMenuItem; RadForm passes keys to ProcessShortcut.</summary>
        public void EndInit()
        {
            shortcuts.Clear();
            foreach (InputBinding binding in commandBindings)
            {
                RadMenuItem item = binding.CommandContext as RadMenuItem;
                if (item == null || binding.Chord == null) continue;
                Keys keys = binding.Chord.ToKeys();
                if (keys == Keys.None) continue;
                shortcuts[keys] = item;
                item.MenuItem.ShortcutKeyDisplayString = binding.Chord.Keys;
            }
        }

        /// <summary>Clicks the enabled item bound to these keys; true when there is one.</summary>
        internal bool ProcessShortcut(Keys keys)
        {
            RadMenuItem item;
            if (!shortcuts.TryGetValue(keys, out item) || !item.Enabled || !Enabled) return false;
            item.PerformClick();
            return true;
        }
    }

    public class RadStatusStrip : StatusStrip, ISupportInitialize
    {
        private readonly RadItemCollection items = new RadItemCollection();

        public RadStatusStrip() { items.BindTo(base.Items); }

        public new RadItemCollection Items { get { return items; } }
        public new RadStatusBarLayoutStyle LayoutStyle { get; set; }
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>A springing label takes the free width of the strip.</summary>
        public void SetSpring(RadItem item, bool spring)
        {
            ToolStripStatusLabel label = item == null ? null : item.ToolItem as ToolStripStatusLabel;
            if (label != null) label.Spring = spring;
        }
    }
}
