// Stand-in for Telerik WinControls built on Windows Forms: items, item collections, enums,
// theme and keyboard data holders. Only the members the project calls exist.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum RadAutoSizeMode { Auto, FitToAvailableSize, WrapAroundChildren }
    public enum ElementVisibility { Visible, Hidden, Collapsed }
    public enum ClickMode { Release, Press, Hover }

    /// <summary>Appearance data of a control; kept but not drawn.</summary>
    public class VisualElement
    {
        public Color ForeColor { get; set; }
    }

    /// <summary>The RootElement of every Rad control; its settings have no visible effect.</summary>
    public class RootRadElement : VisualElement
    {
        public string ToolTipText { get; set; }
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public bool ApplyShapeToControl { get; set; }
        public Size MaxSize { get; set; }
        public Size MinSize { get; set; }
    }

    public static class ThemeResolutionService
    {
        public static string ApplicationThemeName { get; set; }
    }

    /// <summary>
    /// Base of menu, status and list items. Items shown in a tool strip own a ToolStripItem
    /// (created by the subclass) to which the properties are passed on.
    /// </summary>
    public class RadItem : Component
    {
        private string text = string.Empty;
        private Image image;
        private Font font;
        private bool enabled = true, visible = true;
        private string toolTipText;
        private TextImageRelation textImageRelation = TextImageRelation.ImageBeforeText;
        internal readonly ToolStripItem ToolItem;
        internal Control OwnerControl; // a list box to repaint when the item changes

        public RadItem()
        {
            ToolItem = CreateToolItem();
            if (ToolItem != null) ToolItem.Click += (s, e) => OnClick(e);
        }

        internal virtual ToolStripItem CreateToolItem() { return null; }

        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool AutoSize { get; set; }
        public Rectangle Bounds { get; set; }
        public string Class { get; set; }
        public SizeF PositionOffset { get; set; }
        public ClickMode ClickMode { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; if (ToolItem != null) ToolItem.Text = text; Changed(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; if (ToolItem != null) ToolItem.Image = value; Changed(); }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; if (ToolItem != null && value != null) ToolItem.Font = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; if (ToolItem != null) ToolItem.Enabled = value; Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (ToolItem != null) ToolItem.Visible = value; Changed(); }
        }

        public ElementVisibility Visibility
        {
            get { return visible ? ElementVisibility.Visible : ElementVisibility.Collapsed; }
            set { Visible = value == ElementVisibility.Visible; }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; if (ToolItem != null) ToolItem.ToolTipText = value; }
        }

        public TextImageRelation TextImageRelation
        {
            get { return textImageRelation; }
            set { textImageRelation = value; if (ToolItem != null) ToolItem.TextImageRelation = value; Changed(); }
        }

        public void PerformClick() { OnClick(EventArgs.Empty); }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        protected void Changed()
        {
            if (OwnerControl != null) OwnerControl.Invalidate();
        }

        public override string ToString() { return text; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ToolItem != null) ToolItem.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// An ordered list of items. The control that shows it listens to the internal events to
    /// stay in step; AddRange, Clear and Sort report one reset instead of single changes.
    /// </summary>
    public class RadItemCollection : Collection<RadItem>
    {
        private bool batch;
        internal event Action<int, RadItem> ItemInserted;
        internal event Action<int, RadItem> ItemRemoved;
        internal event Action ItemsReset;

        public RadItemCollection() { }

        /// <summary>Copies the items of another collection; the two stay independent.</summary>
        public RadItemCollection(RadItemCollection items) { AddRange(items); }

        public void AddRange(IEnumerable<RadItem> items)
        {
            if (items == null) return;
            List<RadItem> copy = new List<RadItem>(items);
            batch = true;
            try { foreach (RadItem item in copy) Add(item); }
            finally { batch = false; }
            Reset();
        }

        public void Sort(IComparer comparer)
        {
            ((List<RadItem>)Items).Sort((a, b) => comparer.Compare(a, b));
            Reset();
        }

        public RadItem[] ToArray()
        {
            RadItem[] array = new RadItem[Count];
            CopyTo(array, 0);
            return array;
        }

        private void Reset()
        {
            if (ItemsReset != null) ItemsReset();
        }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            if (!batch && ItemInserted != null) ItemInserted(index, item);
        }

        protected override void RemoveItem(int index)
        {
            RadItem item = this[index];
            base.RemoveItem(index);
            if (ItemRemoved != null) ItemRemoved(index, item);
        }

        protected override void SetItem(int index, RadItem item)
        {
            base.SetItem(index, item);
            Reset();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Reset();
        }

        /// <summary>Keeps a list control's own item list equal to this collection.</summary>
        internal void MirrorTo(IList target, Control owner, Action beginUpdate, Action endUpdate)
        {
            ItemInserted += (i, item) =>
            {
                item.OwnerControl = owner;
                if (i == target.Count) target.Add(item); else target.Insert(i, item);
            };
            ItemRemoved += (i, item) => { if (item.OwnerControl == owner) item.OwnerControl = null; target.RemoveAt(i); };
            ItemsReset += () =>
            {
                beginUpdate();
                target.Clear();
                foreach (RadItem item in this) { item.OwnerControl = owner; target.Add(item); }
                endUpdate();
            };
        }

        /// <summary>Keeps a tool strip item list equal to the tool strip items of this collection.</summary>
        internal void BindTo(ToolStripItemCollection target)
        {
            Action rebuild = () =>
            {
                target.Clear();
                foreach (RadItem item in this)
                    if (item.ToolItem != null) target.Add(item.ToolItem);
            };
            ItemInserted += (i, item) => rebuild();
            ItemRemoved += (i, item) => rebuild();
            ItemsReset += rebuild;
        }
    }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.Elements
{
    /// <summary>Command that raises the Click event of the RadItem given as context.</summary>
    public class ClickCommand
    {
        public Type ContextType { get; set; }
        public ImageList ImageList { get; set; }
        public string Name { get; set; }
        public Type OwnerType { get; set; }
        public string Text { get; set; }
        public string Type { get; set; }
    }
}

namespace Telerik.WinControls.Keyboard
{
    public class ChordModifier
    {
        public bool AltModifier { get; set; }
        public bool ControlModifier { get; set; }
        public bool ShiftModifier { get; set; }
    }

    public class Chord
    {
        public ChordModifier ChordModifier { get; set; }
        /// <summary>Text such as "Alt+C".</summary>
        public string Keys { get; set; }

        /// <summary>The key combination, or Keys.None when the text cannot be read.</summary>
        internal System.Windows.Forms.Keys ToKeys()
        {
            System.Windows.Forms.Keys result = System.Windows.Forms.Keys.None;
            if (string.IsNullOrEmpty(Keys)) return result;
            foreach (string raw in Keys.Split('+'))
            {
                string part = raw.Trim();
                if (part.Equals("Alt", StringComparison.OrdinalIgnoreCase)) result |= System.Windows.Forms.Keys.Alt;
                else if (part.Equals("Ctrl", StringComparison.OrdinalIgnoreCase) || part.Equals("Control", StringComparison.OrdinalIgnoreCase)) result |= System.Windows.Forms.Keys.Control;
                else if (part.Equals("Shift", StringComparison.OrdinalIgnoreCase)) result |= System.Windows.Forms.Keys.Shift;
                else
                {
                    try { result |= (System.Windows.Forms.Keys)Enum.Parse(typeof(System.Windows.Forms.Keys), part, true); }
                    catch (ArgumentException) { return System.Windows.Forms.Keys.None; }
                }
            }
            if (ChordModifier != null)
            {
                if (ChordModifier.AltModifier) result |= System.Windows.Forms.Keys.Alt;
                if (ChordModifier.ControlModifier) result |= System.Windows.Forms.Keys.Control;
                if (ChordModifier.ShiftModifier) result |= System.Windows.Forms.Keys.Shift;
            }
            return result;
        }
    }

    /// <summary>Binds a key chord to a command; RadMenu turns bindings to its items into shortcuts.</summary>
    public class InputBinding
    {
        public Chord Chord { get; set; }
        public object Command { get; set; }
        public object CommandContext { get; set; }
    }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>Theme component; the stand-in has a single look, so this does nothing.</summary>
    public class Office2007SilverTheme : Component
    {
    }
}

namespace Telerik.WinControls.Design
{
    /// <summary>A plain ToolStripMenuItem with the designer-only settings the callers assign.</summary>
    public class ToolStripAddNewMenuItem : ToolStripMenuItem
    {
        public bool CustomOnClickHandler { get; set; }
        public IList ItemsToAddTo { get; set; }
        public Type NewItemType { get; set; }
        public bool ShouldInsertAfterCurrent { get; set; }
    }
}
