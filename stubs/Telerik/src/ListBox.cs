// Stand-in for Telerik WinControls built on Windows Forms: an owner-drawn ListBox whose rows
// show an item's image, its text in bold and its description below.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadListBoxItem : RadItem
    {
        private string descriptionText = string.Empty;
        private Font descriptionFont;

        public RadListBoxItem() { }
        public RadListBoxItem(string text) { Text = text; }

        public ElementVisibility TextSeparatorVisibility { get; set; }

        public string DescriptionText
        {
            get { return descriptionText; }
            set { descriptionText = value ?? string.Empty; Changed(); }
        }

        public Font DescriptionFont
        {
            get { return descriptionFont; }
            set { descriptionFont = value; Changed(); }
        }
    }

    /// <summary>
    /// The list's Items is a RadItemCollection; the ListBox's own item list mirrors it, so
    /// SelectedItem, SelectedIndex and the selection events work as in a ListBox.
    /// </summary>
    public class RadListBox : ListBox, ISupportInitialize
    {
        private readonly RadItemCollection items = new RadItemCollection();
        private readonly RootRadElement root = new RootRadElement();
        private Font boldFont;
        private bool updatePending;

        public RadListBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
            ItemHeight = Math.Max(36, 2 * Font.Height + 8);
            items.ItemInserted += (i, item) => DeferPaint();
            items.ItemRemoved += (i, item) => DeferPaint();
            items.MirrorTo(base.Items, this, BeginUpdate, EndUpdate);
        }

        /// <summary>
        /// Mono repaints the list on every single insert or removal; this holds painting until the
        /// message loop runs again, so adding many items one by one stays fast.
        /// </summary>
        private void DeferPaint()
        {
            if (updatePending || !IsHandleCreated) return;
            updatePending = true;
            BeginUpdate();
            BeginInvoke((MethodInvoker)(() => { updatePending = false; if (!IsDisposed) EndUpdate(); }));
        }

        public new RadItemCollection Items { get { return items; } }
        public RootRadElement RootElement { get { return root; } }
        /// <summary>
        /// ThemeName is only stored and never read in this stub, so the list always keeps one look;
        /// in Telerik the name selects the theme the control is drawn with.
        /// </summary>
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public new RadItem SelectedItem { get { return base.SelectedItem as RadItem; } }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            boldFont = null;
            ItemHeight = Math.Max(36, 2 * Font.Height + 8);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= items.Count) return;
            RadItem item = items[e.Index];
            RadListBoxItem listItem = item as RadListBoxItem;
            Rectangle r = e.Bounds;
            int x = r.X + 3;
            if (item.Image != null && item.Image.Height > 0)
            {
                int h = Math.Min(item.Image.Height, r.Height - 4);
                int w = item.Image.Width * h / item.Image.Height;
                e.Graphics.DrawImage(item.Image, x, r.Y + (r.Height - h) / 2, w, h);
                x += w + 4;
            }
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color fore = !Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : ForeColor;
            if (boldFont == null) boldFont = new Font(Font, FontStyle.Bold);
            Font textFont = item.Font ?? boldFont;
            TextFormatFlags flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
                                    | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            string description = listItem == null ? null : listItem.DescriptionText;
            Rectangle textArea = new Rectangle(x, r.Y, Math.Max(0, r.Right - x - 2), r.Height);
            if (string.IsNullOrEmpty(description))
            {
                TextRenderer.DrawText(e.Graphics, item.Text, textFont, textArea, fore, flags);
            }
            else
            {
                Rectangle top = new Rectangle(textArea.X, textArea.Y + 2, textArea.Width, textArea.Height / 2 - 2);
                Rectangle bottom = new Rectangle(textArea.X, top.Bottom, textArea.Width, textArea.Bottom - top.Bottom - 2);
                TextRenderer.DrawText(e.Graphics, item.Text, textFont, top, fore, flags);
                TextRenderer.DrawText(e.Graphics, description, listItem.DescriptionFont ?? Font, bottom, fore, flags);
            }
            e.DrawFocusRectangle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && boldFont != null) boldFont.Dispose();
            base.Dispose(disposing);
        }
    }
}
