/*
 * Modal about box that takes the product name from Application.ProductName and puts this
 * assembly's version into the Version message as its {0}.
 */
using System;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Console
{
    /// <summary>
    /// Muestra el nombre y la versión del producto
    /// </summary>
    public class FrmAbout : RadForm
    {
        private PictureBox pbLogo;
        private RadLabel lblProduct;
        private RadLabel lblVersion;
        private RadButton btnAccept;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            pbLogo = new PictureBox();
            lblProduct = new RadLabel();
            lblVersion = new RadLabel();
            btnAccept = new RadButton();
            ((System.ComponentModel.ISupportInitialize)(pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // pbLogo
            // 
            resources.ApplyResources(pbLogo, "pbLogo");
            pbLogo.Image = Properties.Resources.logo48;
            pbLogo.Name = "pbLogo";
            pbLogo.TabStop = false;
            // 
            // lblProduct
            // 
            resources.ApplyResources(lblProduct, "lblProduct");
            lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            lblProduct.Name = "lblProduct";
            // 
            // lblVersion
            // 
            resources.ApplyResources(lblVersion, "lblVersion");
            lblVersion.Name = "lblVersion";
            // 
            // btnAccept
            // 
            resources.ApplyResources(btnAccept, "btnAccept");
            btnAccept.DialogResult = DialogResult.OK;
            btnAccept.Name = "btnAccept";
            btnAccept.ThemeName = "Office2007Silver";
            btnAccept.Click += new EventHandler(btnAccept_Click);
            // 
            // FrmAbout
            // 
            resources.ApplyResources(this, "$this");
            AcceptButton = btnAccept;
            CancelButton = btnAccept;
            Controls.Add(pbLogo);
            Controls.Add(lblProduct);
            Controls.Add(lblVersion);
            Controls.Add(btnAccept);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = Properties.Resources.logo;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmAbout";
            StartPosition = FormStartPosition.CenterParent;
            ThemeName = "Office2007Silver";
            ((System.ComponentModel.ISupportInitialize)(pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public FrmAbout()
        {
            InitializeComponent();
            BackColor = StyleTemplate.BackColor;
            Text = GetMessage("AboutAs");
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = string.Format(GetMessage("Version"), typeof(FrmAbout).Assembly.GetName().Version);
        }

        /// <summary>
        /// Enter and Esc both press this button, because it is both AcceptButton and CancelButton;
        /// its DialogResult of OK closes a modal form, and Close covers a modeless one.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmAbout).Assembly, msgCode);
        }
    }
}
