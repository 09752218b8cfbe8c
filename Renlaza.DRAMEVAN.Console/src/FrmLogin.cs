/*
 * Signs a specialist in. It checks the user, password and gateway host, starts the connection,
 * sends the user with the encrypted password, and then calls the receiver controller's WaitSignIn
 * with SignInTimeout. On NoError it keeps the user name and the plain password in its properties
 * and returns DialogResult.OK. Any other outcome shows a message and leaves the form open for
 * another try.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Console.Business;
using Renlaza.DRAMEVAN.Console.UI;
using Renlaza.DRAMEVAN.Console.UI.Util;

namespace Renlaza.DRAMEVAN.Console
{
    /// <summary>
    /// Define el tipo FrmLogin: ingreso del especialista al gateway
    /// </summary>
    public class FrmLogin : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Milisegundos que se espera la respuesta de ingreso del gateway
        /// </summary>
        private const int SignInTimeout = 5000;

        private Telerik.WinControls.UI.RadLabel lblUser;
        private Telerik.WinControls.UI.RadLabel lblPassword;
        private Telerik.WinControls.UI.RadTextBox txtUser;
        private Telerik.WinControls.UI.RadTextBox txtPassword;
        private Telerik.WinControls.UI.RadButton btnSignIn;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnConfig;
        private IConfiguration configuration;
        private ISenderBusinessController senderBusinessController;
        private ReceiverBusinessController receiverBusinessController;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            lblUser = new Telerik.WinControls.UI.RadLabel();
            lblPassword = new Telerik.WinControls.UI.RadLabel();
            txtUser = new Telerik.WinControls.UI.RadTextBox();
            txtPassword = new Telerik.WinControls.UI.RadTextBox();
            btnSignIn = new Telerik.WinControls.UI.RadButton();
            btnCancel = new Telerik.WinControls.UI.RadButton();
            btnConfig = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // lblUser
            // 
            resources.ApplyResources(lblUser, "lblUser");
            lblUser.Name = "lblUser";
            lblUser.ThemeName = "Office2007Silver";
            // 
            // lblPassword
            // 
            resources.ApplyResources(lblPassword, "lblPassword");
            lblPassword.Name = "lblPassword";
            lblPassword.ThemeName = "Office2007Silver";
            // 
            // txtUser
            // 
            resources.ApplyResources(txtUser, "txtUser");
            txtUser.Name = "txtUser";
            txtUser.ThemeName = "Office2007Silver";
            // 
            // txtPassword
            // 
            resources.ApplyResources(txtPassword, "txtPassword");
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.ThemeName = "Office2007Silver";
            // 
            // btnSignIn
            // 
            btnSignIn.AllowShowFocusCues = true;
            resources.ApplyResources(btnSignIn, "btnSignIn");
            btnSignIn.Name = "btnSignIn";
            btnSignIn.ThemeName = "Office2007Silver";
            btnSignIn.Click += new EventHandler(btnSignIn_Click);
            // 
            // btnCancel
            // 
            btnCancel.AllowShowFocusCues = true;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.ThemeName = "Office2007Silver";
            // 
            // btnConfig
            // 
            btnConfig.AllowShowFocusCues = true;
            resources.ApplyResources(btnConfig, "btnConfig");
            btnConfig.Name = "btnConfig";
            btnConfig.ThemeName = "Office2007Silver";
            btnConfig.Click += new EventHandler(btnConfig_Click);
            // 
            // FrmLogin
            //   
            resources.ApplyResources(this, "$this");
            AcceptButton = btnSignIn;
            CancelButton = btnCancel;
            Controls.Add(lblUser);
            Controls.Add(txtUser);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(btnSignIn);
            Controls.Add(btnCancel);
            Controls.Add(btnConfig);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmLogin";
            RootElement.ApplyShapeToControl = true;
            ThemeName = "Office2007Silver";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">Contenedor con la configuración y los controladores de negocio</param>
        public FrmLogin(IUnityContainer container)
        {
            this.InitializeComponent();
            this.configuration = container.Resolve<IConfiguration>("Configuration");
            this.senderBusinessController = container.Resolve<ISenderBusinessController>("SenderBusinessController");
            // The cast to the concrete ReceiverBusinessController throws InvalidCastException if
            // the container holds another implementation under this name.
            this.receiverBusinessController = (ReceiverBusinessController)container.Resolve<IReceiverBusinessController>("ReceiverBusinessController");
        }

        /// <summary>
        /// Usuario que ingresó
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// Contraseña (sin cifrar) del usuario que ingresó; FrmReconnecting la usa al reingresar
        /// </summary>
        public string UserPassword { get; private set; }

        /// <summary>
        /// Acción de botón ingresar: conecta, envía el ingreso y espera la respuesta del gateway
        /// </summary>
        /// <param name="sender">Clase llamadora</param>
        /// <param name="e">Argumentos</param>
        private void btnSignIn_Click(object sender, EventArgs e)
        {
            // An empty user or password is rejected first, before any connection is attempted.
            if (string.IsNullOrEmpty(this.txtUser.Text) || string.IsNullOrEmpty(this.txtPassword.Text))
            {
                this.ShowMessage("YouMustLoginData", MessageBoxIcon.Warning);
                return;
            }
            // No gateway host is configured; btnConfig is where it is set, and the host is read
            // again on each attempt.
            if (string.IsNullOrEmpty(this.configuration.GatewayConfig.Host))
            {
                this.ShowMessage("YouMustConfig", MessageBoxIcon.Warning);
                return;
            }
            ErrorsCode? errorCode = null;
            // The wait cursor covers the blocking steps until the outcome is known.
            this.UseWaitCursor = true;
            this.senderBusinessController.StartConnection();
            // Sleeps half a second on the UI thread to give the connection time to open before
            // Connected is checked; the form does not repaint meanwhile.
            Thread.Sleep(500);
            if (this.senderBusinessController.Connected())
            {
                this.senderBusinessController.RequestSpecialistSignIn(this.txtUser.Text, DRAMEVANPassword.EncryptedPassword(this.txtPassword.Text));
                // Blocks the UI thread inside WaitSignIn; errorCode stays null when the connection
                // never opened, and a null returned by WaitSignIn is handled the same way.
                errorCode = this.receiverBusinessController.WaitSignIn(SignInTimeout);
            }
            this.UseWaitCursor = false;
            if (errorCode == null)
            {
                this.ShowMessage("ConsoleConnectedFail", MessageBoxIcon.Error);
            }
            else if (errorCode == ErrorsCode.NoError)
            {
                this.UserName = this.txtUser.Text;
                this.UserPassword = this.txtPassword.Text;
                // Setting DialogResult closes the form when it was shown with ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // The enum member's name is used as the message code; when the lookup for it gives
                // an empty string, UnknownError is shown instead.
                this.ShowMessage(MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, errorCode.ToString()) != string.Empty ? errorCode.ToString() : "UnknownError", MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acción de botón configuración
        /// </summary>
        /// <param name="sender">Clase llamadora</param>
        /// <param name="e">Argumentos</param>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Opens modally over this form, using the same configuration object.
            new FrmConfig(this.configuration).ShowDialog(this);
        }

        /// <summary>
        /// Muestra el texto de un mensaje de la consola
        /// </summary>
        private void ShowMessage(string msgCode, MessageBoxIcon icon)
        {
            MessageBox.Show(this, MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, msgCode), Application.ProductName, MessageBoxButtons.OK, icon);
        }
    }
}
