/*
 * Shows a reconnection prompt that works against the main window through IMain and a sender
 * business controller. Accept restarts the connection, waits briefly, and if the link is up, signs
 * in again with the main window's user name and encrypted password. Cancel clears the main
 * window's UserClose flag, closes the dialog and then closes the connection.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Interfaces.UI.Console;
using Renlaza.DRAMEVAN.Common.Util;

namespace Renlaza.DRAMEVAN.Console
{
    /// <summary>
    /// Define el tipo FrmReconnecting
    /// </summary>
    public class FrmReconnecting : Telerik.WinControls.UI.RadForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadButton btnAccept;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private ISenderBusinessController senderBusinessController;
        private IMain ctrMain;
        private bool retried;

        /// <summary>
        /// Clean a resources
        /// </summary>
        /// <param name="disposing">Flag to clean</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReconnecting));
            btnAccept = new Telerik.WinControls.UI.RadButton();
            btnCancel = new Telerik.WinControls.UI.RadButton();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)(btnAccept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // btnAccept
            // 
            btnAccept.AllowShowFocusCues = true;
            resources.ApplyResources(btnAccept, "btnAccept");
            btnAccept.Name = "btnAccept";
            btnAccept.ThemeName = "Office2007Silver";
            btnAccept.Click += new EventHandler(btnAccept_Click);
            // 
            // btnCancel
            // 
            btnCancel.AllowShowFocusCues = true;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.ThemeName = "Office2007Silver";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // FrmReconnecting
            //   
            resources.ApplyResources(this, "$this");
            Controls.Add(label1);
            Controls.Add(btnCancel);
            Controls.Add(btnAccept);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmReconnecting";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            ShowInTaskbar = false;
            ThemeName = "Office2007Silver";
            ((System.ComponentModel.ISupportInitialize)(btnAccept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="businessController">Controlador de negocio</param>
        /// <param name="frmMain">Formulario Principal</param>
        public FrmReconnecting(ISenderBusinessController businessController, IMain frmMain)
        {
            // Controls and their click handlers must exist before the form is shown, so this runs
            // before the collaborators are stored.
            this.InitializeComponent();
            this.senderBusinessController = businessController;
            this.ctrMain = frmMain;
        }

        /// <summary>
        /// Acción de botón aceptar
        /// </summary>
        /// <param name="sender">Clase llamadora</param>
        /// <param name="e">Argumentos</param>
        private void btnAccept_Click(object sender, EventArgs e)
        {            
            this.retried = true;
            this.senderBusinessController.StartConnection();
            // Blocks the UI thread for 500 ms so the connection has time to come up before
            // Connected() is checked. If it is still down, no sign-in is sent and the dialog stays
            // open, so the user can press Accept again.
            Thread.Sleep(500);
            if (this.senderBusinessController.Connected())
            {
                // The sign-in request gets the encrypted form of the main window's stored
                // password, not the plain text.
                var authPassword = DRAMEVANPassword.EncryptedPassword(this.ctrMain.UserPassword);
                this.senderBusinessController.RequestSpecialistSignIn(this.ctrMain.UserName, authPassword);
            }
        }

        /// <summary>
        /// Acción de botón cancelar
        /// </summary>
        /// <param name="sender">Clase llamadora</param>
        /// <param name="e">Argumentos</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Any exception from closing is swallowed, so Cancel never throws out of the click
            // handler.
            try
            {
                this.ctrMain.UserClose = false;
                this.Close();
                this.ctrMain.CloseConnection();
            }
            catch
            {
            }
        }

      
    }
}
