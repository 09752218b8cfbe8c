/*
 * Presents a fixed-size dialog for editing an IConfiguration's gateway host and port, SSL switch
 * and proxy settings. The constructor builds the controls and then assigns Configuration, which
 * copies the current values into them through LoadData. Saving checks the hosts, parses the ports,
 * writes the values back into the same object, calls SaveConfiguration and closes with OK. A
 * FormatException instead goes through the exception policy and may show a warning. Checking
 * Manual enables the proxy group, and unchecking it disables the group.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Telerik.WinControls.UI;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace Renlaza.DRAMEVAN.Console.UI
{
    public class FrmConfig : RadForm
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private GroupBox gbConnection;
        private Panel panelActions;
        private RadButton btnCancel;
        private RadButton btnSave;
        private RadCheckBox chbEnableSSL;
        private GroupBox gbProxy;
        private RadioButton rbManual;
        private RadioButton rbNotProxy;
        private RadLabel lblPort;
        private RadLabel lblProxyHost;
        private RadLabel lblUsername;
        private RadTextBox txtUsername;
        private RadLabel lblPassword;
        private RadTextBox txtPassword;
        private GroupBox gbGateway;
        private RadLabel lblGatewayPort;
        private RadLabel lblGatewayHost;
        private RadLabel lblNote;
        /// <summary>
        /// Both port boxes start at "0". Their Text is read with Int32.Parse on save, so text that
        /// is not a whole number ends as a FormatException.
        /// </summary>
        private RadMaskedEditBox txtGatewayPort;
        private RadMaskedEditBox txtPort;
        private RadTextBox txtProxyHost;
        private RadTextBox txtGatewayHost;
        /// <summary>
        /// Shared with the caller: btnSave_Click edits this object in place, so the caller's
        /// reference sees the saved values.
        /// </summary>
        private IConfiguration configuration;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter presses btnSave and Esc presses btnCancel through AcceptButton and CancelButton.
        /// rbNotProxy starts checked, so the dialog opens in AutoConfig mode until LoadData sets
        /// otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfig));
            lblPassword = new RadLabel();
            lblUsername = new RadLabel();
            txtPassword = new RadTextBox();
            lblPort = new RadLabel();
            txtUsername = new RadTextBox();
            lblProxyHost = new RadLabel();
            chbEnableSSL = new RadCheckBox();
            btnCancel = new RadButton();
            btnSave = new RadButton();
            lblGatewayPort = new RadLabel();
            lblGatewayHost = new RadLabel();
            lblNote = new RadLabel();
            tableLayoutPanel = new TableLayoutPanel();
            panelActions = new Panel();
            gbConnection = new GroupBox();
            gbProxy = new GroupBox();
            txtProxyHost = new RadTextBox();
            txtPort = new RadMaskedEditBox();
            rbManual = new RadioButton();
            rbNotProxy = new RadioButton();
            gbGateway = new GroupBox();
            txtGatewayHost = new RadTextBox();
            txtGatewayPort = new RadMaskedEditBox();
            ((System.ComponentModel.ISupportInitialize)(lblPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblProxyHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chbEnableSSL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblGatewayPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblGatewayHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblNote)).BeginInit();
            tableLayoutPanel.SuspendLayout();
            panelActions.SuspendLayout();
            gbConnection.SuspendLayout();
            gbProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtProxyHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPort)).BeginInit();
            gbGateway.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtGatewayHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtGatewayPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // lblPassword
            // 
            lblPassword.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblPassword, "lblPassword");
            lblPassword.ForeColor = System.Drawing.Color.Black;
            lblPassword.Name = "lblPassword";
            lblPassword.RootElement.ForeColor = System.Drawing.Color.Black;
            lblPassword.RootElement.ToolTipText = null;
            // 
            // lblUsername
            // 
            lblUsername.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblUsername, "lblUsername");
            lblUsername.ForeColor = System.Drawing.Color.Black;
            lblUsername.Name = "lblUsername";
            lblUsername.RootElement.ForeColor = System.Drawing.Color.Black;
            lblUsername.RootElement.ToolTipText = null;
            // 
            // txtPassword
            // 
            txtPassword.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            txtPassword.RootElement.ToolTipText = null;
            // 
            // lblPort
            // 
            lblPort.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblPort, "lblPort");
            lblPort.ForeColor = System.Drawing.Color.Black;
            lblPort.Name = "lblPort";
            lblPort.RootElement.ForeColor = System.Drawing.Color.Black;
            lblPort.RootElement.ToolTipText = null;
            // 
            // txtUsername
            // 
            txtUsername.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(txtUsername, "txtUsername");
            txtUsername.Name = "txtUsername";
            txtUsername.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            txtUsername.RootElement.ToolTipText = null;
            // 
            // lblProxyHost
            // 
            lblProxyHost.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblProxyHost, "lblProxyHost");
            lblProxyHost.ForeColor = System.Drawing.Color.Black;
            lblProxyHost.Name = "lblProxyHost";
            lblProxyHost.RootElement.ForeColor = System.Drawing.Color.Black;
            lblProxyHost.RootElement.ToolTipText = null;
            // 
            // chbEnableSSL
            // 
            chbEnableSSL.AllowShowFocusCues = true;
            chbEnableSSL.BackColor = System.Drawing.Color.Transparent;
            chbEnableSSL.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
            resources.ApplyResources(chbEnableSSL, "chbEnableSSL");
            chbEnableSSL.Name = "chbEnableSSL";
            chbEnableSSL.RootElement.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
            chbEnableSSL.RootElement.ToolTipText = null;
            // 
            // btnCancel
            // 
            btnCancel.AllowShowFocusCues = true;
            btnCancel.BackColor = System.Drawing.Color.Transparent;
            btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.RootElement.ToolTipText = null;
            btnCancel.ThemeName = "Office2007Silver";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnSave
            // 
            btnSave.AllowShowFocusCues = true;
            btnSave.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.RootElement.ToolTipText = null;
            btnSave.ThemeName = "Office2007Silver";
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // lblGatewayPort
            // 
            lblGatewayPort.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblGatewayPort, "lblGatewayPort");
            lblGatewayPort.ForeColor = System.Drawing.Color.Black;
            lblGatewayPort.Name = "lblGatewayPort";
            lblGatewayPort.RootElement.ForeColor = System.Drawing.Color.Black;
            lblGatewayPort.RootElement.ToolTipText = null;
            // 
            // lblGatewayHost
            // 
            lblGatewayHost.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblGatewayHost, "lblGatewayHost");
            lblGatewayHost.ForeColor = System.Drawing.Color.Black;
            lblGatewayHost.Name = "lblGatewayHost";
            lblGatewayHost.RootElement.ForeColor = System.Drawing.Color.Black;
            lblGatewayHost.RootElement.ToolTipText = null;
            // 
            // lblNote
            // 
            lblNote.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(lblNote, "lblNote");
            lblNote.ForeColor = System.Drawing.Color.Black;
            lblNote.Name = "lblNote";
            lblNote.RootElement.ForeColor = System.Drawing.Color.Black;
            lblNote.RootElement.ToolTipText = null;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(panelActions, 0, 2);
            tableLayoutPanel.Controls.Add(gbConnection, 0, 1);
            tableLayoutPanel.Controls.Add(gbGateway, 0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // panelActions
            // 
            panelActions.BackColor = System.Drawing.Color.Transparent;
            panelActions.Controls.Add(lblNote);
            panelActions.Controls.Add(btnCancel);
            panelActions.Controls.Add(btnSave);
            resources.ApplyResources(panelActions, "panelActions");
            panelActions.Name = "panelActions";
            // 
            // gbConnection
            // 
            gbConnection.Controls.Add(gbProxy);
            gbConnection.Controls.Add(rbManual);
            gbConnection.Controls.Add(rbNotProxy);
            gbConnection.Controls.Add(chbEnableSSL);
            resources.ApplyResources(gbConnection, "gbConnection");
            gbConnection.Name = "gbConnection";
            gbConnection.TabStop = false;
            // 
            // gbProxy
            // 
            gbProxy.Controls.Add(txtProxyHost);
            gbProxy.Controls.Add(txtPort);
            gbProxy.Controls.Add(lblPassword);
            gbProxy.Controls.Add(lblUsername);
            gbProxy.Controls.Add(txtPassword);
            gbProxy.Controls.Add(lblPort);
            gbProxy.Controls.Add(txtUsername);
            gbProxy.Controls.Add(lblProxyHost);
            resources.ApplyResources(gbProxy, "gbProxy");
            gbProxy.Name = "gbProxy";
            gbProxy.TabStop = false;
            // 
            // txtProxyHost
            // 
            txtProxyHost.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(txtProxyHost, "txtProxyHost");
            txtProxyHost.Name = "txtProxyHost";
            txtProxyHost.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            txtProxyHost.RootElement.ToolTipText = null;
            // 
            // txtPort
            // 
            txtPort.Culture = null;
            resources.ApplyResources(txtPort, "txtPort");
            txtPort.Name = "txtPort";
            txtPort.Value = "0";
            // 
            // rbManual
            // 
            resources.ApplyResources(rbManual, "rbManual");
            rbManual.Name = "rbManual";
            rbManual.TabStop = true;
            rbManual.UseVisualStyleBackColor = true;
            rbManual.CheckedChanged += new EventHandler(rbManual_CheckedChanged);
            // 
            // rbNotProxy
            // 
            resources.ApplyResources(rbNotProxy, "rbNotProxy");
            rbNotProxy.Checked = true;
            rbNotProxy.Name = "rbNotProxy";
            rbNotProxy.TabStop = true;
            rbNotProxy.UseVisualStyleBackColor = true;
            // 
            // gbGateway
            // 
            gbGateway.Controls.Add(txtGatewayHost);
            gbGateway.Controls.Add(txtGatewayPort);
            gbGateway.Controls.Add(lblGatewayPort);
            gbGateway.Controls.Add(lblGatewayHost);
            resources.ApplyResources(gbGateway, "gbGateway");
            gbGateway.Name = "gbGateway";
            gbGateway.TabStop = false;
            // 
            // txtGatewayHost
            // 
            txtGatewayHost.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(txtGatewayHost, "txtGatewayHost");
            txtGatewayHost.Name = "txtGatewayHost";
            txtGatewayHost.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            txtGatewayHost.RootElement.ToolTipText = null;
            // 
            // txtGatewayPort
            // 
            txtGatewayPort.Culture = null;
            resources.ApplyResources(txtGatewayPort, "txtGatewayPort");
            txtGatewayPort.Name = "txtGatewayPort";
            txtGatewayPort.Value = "0";
            // 
            // FrmConfig
            // 
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            CancelButton = btnCancel;
            Controls.Add(tableLayoutPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "FrmConfig";
            RootElement.ApplyShapeToControl = true;
            RootElement.MaxSize = new System.Drawing.Size(275, 413);
            RootElement.MinSize = new System.Drawing.Size(275, 413);
            ShowIcon = false;
            ShowInTaskbar = false;
            ThemeName = "Office2007Silver";
            ((System.ComponentModel.ISupportInitialize)(lblPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblProxyHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chbEnableSSL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblGatewayPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblGatewayHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lblNote)).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            panelActions.ResumeLayout(false);
            panelActions.PerformLayout();
            gbConnection.ResumeLayout(false);
            gbConnection.PerformLayout();
            gbProxy.ResumeLayout(false);
            gbProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtProxyHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPort)).EndInit();
            gbGateway.ResumeLayout(false);
            gbGateway.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtGatewayHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtGatewayPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// Propiedad que permite establecer y obtener la configuracion de la aplicacion
        /// </summary>
        /// <value>Propiedad pasada como parametro al constructor de la clase.</value>
        /// <returns>La configuracion de la aplicacion.</returns>
        public IConfiguration Configuration
        {
            get { return configuration; }
            set
            {
                configuration = value;
                // Every assignment refreshes the controls. A null value throws here because
                // LoadData reads its members.
                LoadData();
            }
        }

        /// <summary>
        /// Constructor donde se pasa a la clase la configuracion de la aplicacion
        /// </summary>
        /// <param name="config">Configuracion de la aplicacion</param>
        public FrmConfig(IConfiguration config)
        {
            // Must come first, since setting Configuration writes into the controls created here.
            InitializeComponent();
            Configuration = config;
            // Set after InitializeComponent so it replaces the background color the designer code
            // assigns.
            BackColor = StyleTemplate.BackColor;
        }

        /// <summary>
        /// Carga la informacion de la configuracion de la aplicacion
        /// </summary>
        private void LoadData()
        {
            txtGatewayHost.Text = Configuration.GatewayConfig.Host;
            txtGatewayPort.Text = Configuration.GatewayConfig.Port.ToString();
            chbEnableSSL.IsChecked = Configuration.SSLConfig.Enable;
            rbNotProxy.Checked = Configuration.ProxyConfig.ProxyMode == ProxyMode.AutoConfig;
            // Changing rbManual here raises rbManual_CheckedChanged, which toggles the proxy group
            // to match the loaded mode.
            rbManual.Checked = Configuration.ProxyConfig.ProxyMode == ProxyMode.Manual;
            txtProxyHost.Text = Configuration.ProxyConfig.Host;
            txtPort.Text = Configuration.ProxyConfig.Port.ToString();
            txtUsername.Text = Configuration.ProxyConfig.User;
            txtPassword.Text = Configuration.ProxyConfig.Password;
        }

        /// <summary>
        /// Metodo que ejecuta el evento click del boton guardar, permite guardar la configuracion de la aplicacion
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Arguments</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Both hosts are checked and both ports read before anything is assigned, so a save
                // that fails leaves the caller's configuration as it was. The proxy host and port
                // count only in Manual mode.
                if(!IsValidHost(txtGatewayHost.Text) || (!rbNotProxy.Checked && !IsValidHost(txtProxyHost.Text)))
                    throw new FormatException("YouMustConfig");
                int gatewayPort = Int32.Parse(txtGatewayPort.Text);
                // In AutoConfig the stored port is kept and txtPort is never parsed, so text such
                // as "abc" there does not block a save without a proxy.
                int proxyPort = rbNotProxy.Checked ? Configuration.ProxyConfig.Port : Int32.Parse(txtPort.Text);

                Configuration.GatewayConfig.Host = txtGatewayHost.Text;
                Configuration.GatewayConfig.Port = gatewayPort;
                Configuration.SSLConfig.Enable = chbEnableSSL.IsChecked;
                // In AutoConfig the previous proxy host, port, user and password stay in the
                // object, so LoadData shows them again later.
                Configuration.ProxyConfig.ProxyMode = rbNotProxy.Checked ? ProxyMode.AutoConfig : ProxyMode.Manual;
                if (Configuration.ProxyConfig.ProxyMode == ProxyMode.Manual)
                {
                    Configuration.ProxyConfig.Host = txtProxyHost.Text;
                    Configuration.ProxyConfig.Port = proxyPort;
                    Configuration.ProxyConfig.User = txtUsername.Text;
                    Configuration.ProxyConfig.Password = txtPassword.Text;
                }
                Configuration.SaveConfiguration();
                // OK tells a ShowDialog caller that the save went through; btnCancel_Click sets
                // Cancel instead.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch(FormatException ex)
            {
                // An empty gateway host and a port text like "12a" both land here as
                // FormatException, and the policy's return value decides whether the warning is
                // shown. Other exception types are not caught by this handler.
                bool rethrow = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                if (rethrow)
                {
                    NotificationMessage("YouMustConfig", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Metodo que ejecuta el evento click del boton cancelar, cierra el formulario
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Arguments</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Metodo que ejecuta el evento checked del check manual, habilita o deshabilita la informacion de proxy dependiendo del estado
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Arguments</param>
        private void rbManual_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change of rbManual, whether from the user or from LoadData. It enables
            // the proxy group when Manual becomes checked and disables it when Manual becomes
            // unchecked.
            gbProxy.Enabled = ((RadioButton) sender).Checked;
        }

        /// <summary>
        /// Permite mostrar los mensajes de notificacion
        /// </summary>
        /// <param name="msgCode">Codigo del mensaje</param>
        /// <param name="messageBoxButtons">Enumerador de el tipo del boton MessageBoxButtons</param>
        /// <param name="messageBoxIcon">Enumerador de el tipo de icono MessageBoxIcon</param>
        /// <returns>Resultado asi: un valor de System.Windows.Forms.DialogResult.</returns>
        private DialogResult NotificationMessage(string msgCode, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            // The form is passed as owner so the box stays in front of it, and the caption is the
            // application's product name.
            return MessageBox.Show(this, MessageLoader.ShowMessages(typeof(FrmConfig).Assembly, msgCode), Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Valida que un host tenga informacion
        /// </summary>
        /// <param name="addr">Direccion para validar</param>
        /// <returns>Si la direccion tiene longitud mayor a 0 retorna true de lo contrario false</returns>
        private bool IsValidHost(string addr)
        {
            // Only emptiness is checked: "   " counts as a host because its length is 3.
            return addr.Length > 0;
        }

        /// <summary>
        /// Valida que un host sea un IP
        /// </summary>
        /// <param name="addr">Direccion para validar</param>
        /// <returns>Si la direccion corresponde un IP valido retorna true de lo contrario false</returns>
        private bool IsValidIP(string addr)
        {
            string pattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
            Regex reg = new Regex(pattern);

            bool ret = false;
            // Empty input returns false without running the regex.
            if (addr == "")
                ret=false;
            else
                ret = reg.IsMatch(addr);
            return ret;
        }
    }
}
