using System;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Console
{
    /// <summary>
    /// Pide un dato según su tipo: el código de un agente, la contraseña de la sesión de un agente
    /// o un especialista; al aceptar lo deja en Configuration.CommonData[tipo]
    /// </summary>
    public class FrmWho : RadForm
    {
        private RadLabel lblWho;
        private RadTextBox txtWho;
        private RadButton btnAccept;
        private RadButton btnCancel;
        private readonly WhoDataType type;
        private readonly IConfiguration configuration;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWho));
            lblWho = new RadLabel();
            txtWho = new RadTextBox();
            btnAccept = new RadButton();
            btnCancel = new RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // lblWho
            // 
            resources.ApplyResources(lblWho, "lblWho");
            lblWho.Name = "lblWho";
            // 
            // txtWho
            // 
            resources.ApplyResources(txtWho, "txtWho");
            txtWho.Name = "txtWho";
            txtWho.ThemeName = "Office2007Silver";
            // 
            // btnAccept
            // 
            resources.ApplyResources(btnAccept, "btnAccept");
            btnAccept.Name = "btnAccept";
            btnAccept.ThemeName = "Office2007Silver";
            btnAccept.Click += new EventHandler(btnAccept_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.ThemeName = "Office2007Silver";
            // 
            // FrmWho
            // 
            resources.ApplyResources(this, "$this");
            AcceptButton = btnAccept;
            CancelButton = btnCancel;
            Controls.Add(lblWho);
            Controls.Add(txtWho);
            Controls.Add(btnAccept);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmWho";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            ThemeName = "Office2007Silver";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Dato que se pide</param>
        /// <param name="configuration">Configuración donde se deja la respuesta</param>
        public FrmWho(WhoDataType type, IConfiguration configuration)
        {
            InitializeComponent();
            this.type = type;
            this.configuration = configuration;
            BackColor = StyleTemplate.BackColor;
            // La contraseña de la sesión del agente no se muestra al escribirla.
            txtWho.UseSystemPasswordChar = type == WhoDataType.AgentToColect;
            lblWho.Text = GetMessage(type == WhoDataType.AgentToColect ? "Password" : type.ToString());
            Text = GetMessage(type == WhoDataType.Agent ? "rmiFindAgent" : type == WhoDataType.Specialist ? "rmiFindSpecialist" : "Password");
        }

        /// <summary>
        /// Sin texto no hay respuesta y el diálogo sigue abierto; la contraseña va tal como se
        /// escribió
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            string answer = type == WhoDataType.AgentToColect ? txtWho.Text : txtWho.Text.Trim();
            if (answer.Length == 0) return;
            configuration.CommonData[type.ToString()] = answer;
            DialogResult = DialogResult.OK;
            Close();
        }

        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmWho).Assembly, msgCode);
        }
    }
}
