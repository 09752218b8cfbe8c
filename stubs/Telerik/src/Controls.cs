// Stand-in for Telerik WinControls built on Windows Forms: form, button, label, text boxes,
// check box and drop-down button, each a thin subclass of the matching Windows Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadForm : Form, ISupportInitialize
    {
        private readonly RootRadElement root = new RootRadElement();
        public RootRadElement RootElement { get { return root; } }
        /// <summary>
        /// ThemeName is only stored here and in every other control of this file, so setting it
        /// changes nothing on screen, whereas Telerik controls apply the theme of that name.
        /// </summary>
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Gives the key bindings of the form's menu bars their turn.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            foreach (Control control in Controls)
            {
                RadMenu menu = control as RadMenu;
                if (menu != null && menu.ProcessShortcut(keyData)) return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public class RadButton : Button, ISupportInitialize
    {
        private readonly RootRadElement root = new RootRadElement();
        public RootRadElement RootElement { get { return root; } }
        public string ThemeName { get; set; }
        public bool AllowShowFocusCues { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadLabel : Label, ISupportInitialize
    {
        private readonly RootRadElement root = new RootRadElement();
        public RadLabel() { AutoSize = true; }
        public RootRadElement RootElement { get { return root; } }
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        private readonly RootRadElement root = new RootRadElement();
        public RootRadElement RootElement { get { return root; } }
        public string ThemeName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Designers set Transparent, which a text box cannot show; such colours are ignored.</summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { if (value.A == 255 || value.IsEmpty) base.BackColor = value; }
        }
    }

    /// <summary>A text box whose Value is its text; no mask is applied.</summary>
    public class RadMaskedEditBox : RadTextBox
    {
        /// <summary>
        /// Culture is only stored in this stub, and Value is always written with the invariant
        /// culture, whereas Telerik's masked edit box formats and parses its value by its Culture.
        /// </summary>
        public CultureInfo Culture { get; set; }

        public object Value
        {
            get { return Text; }
            set { Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture); }
        }
    }

    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        private readonly RootRadElement root = new RootRadElement();
        public RadCheckBox() { AutoSize = true; }
        public RootRadElement RootElement { get { return root; } }
        public string ThemeName { get; set; }
        public bool AllowShowFocusCues { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public bool IsChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }
    }

    /// <summary>A button that opens a menu of its Items (RadMenuItem, RadMenuSeparatorItem) when clicked.</summary>
    public class RadDropDownButton : RadButton
    {
        private readonly RadItemCollection items = new RadItemCollection();
        private readonly ContextMenuStrip dropDown = new ContextMenuStrip();

        public RadDropDownButton()
        {
            items.BindTo(dropDown.Items);
            Padding = new Padding(0, 0, 12, 0);
        }

        public RadItemCollection Items { get { return items; } }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (items.Count > 0) dropDown.Show(this, new Point(0, Height));
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            int x = Width - 12, y = Height / 2 - 1;
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                pe.Graphics.FillPolygon(brush, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) dropDown.Dispose();
            base.Dispose(disposing);
        }
    }
}
