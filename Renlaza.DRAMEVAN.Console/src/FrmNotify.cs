/*
 * Edits the seven notification switches of NotifyConfig. The constructor copies each flag into its
 * check box, and Save copies them back in the same pairs and calls SaveConfiguration. Cancel
 * closes without touching the configuration. The sound and visual switches sit directly on the
 * form, while the five event switches are grouped in gbNotify.
 */
using System;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Console
{
    /// <summary>
    /// Muestra los interruptores de las notificaciones (NotifyConfig); Guardar los escribe en el
    /// archivo de configuración
    /// </summary>
    public class FrmNotify : RadForm
    {
        private GroupBox gbNotify;
        private RadCheckBox chkEnableSound;
        private RadCheckBox chkEnableVisual;
        private RadCheckBox chkNewAgent;
        private RadCheckBox chkNewSpecialist;
        private RadCheckBox chkRequestService;
        private RadCheckBox chkChatAgent;
        private RadCheckBox chkChatSpecialist;
        private RadButton btnSave;
        private RadButton btnCancel;
        /// <summary>
        /// Held so that Save writes to the same configuration the form was built from.
        /// </summary>
        private readonly IConfiguration configuration;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNotify));
            gbNotify = new GroupBox();
            chkEnableSound = new RadCheckBox();
            chkEnableVisual = new RadCheckBox();
            chkNewAgent = new RadCheckBox();
            chkNewSpecialist = new RadCheckBox();
            chkRequestService = new RadCheckBox();
            chkChatAgent = new RadCheckBox();
            chkChatSpecialist = new RadCheckBox();
            btnSave = new RadButton();
            btnCancel = new RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            gbNotify.SuspendLayout();
            SuspendLayout();
            // 
            // gbNotify
            // 
            resources.ApplyResources(gbNotify, "gbNotify");
            gbNotify.Controls.AddRange(new Control[] { chkNewAgent, chkNewSpecialist, chkRequestService, chkChatAgent, chkChatSpecialist });
            gbNotify.Name = "gbNotify";
            gbNotify.TabStop = false;
            // 
            // check boxes
            // 
            resources.ApplyResources(chkEnableSound, "chkEnableSound");
            chkEnableSound.Name = "chkEnableSound";
            resources.ApplyResources(chkEnableVisual, "chkEnableVisual");
            chkEnableVisual.Name = "chkEnableVisual";
            resources.ApplyResources(chkNewAgent, "chkNewAgent");
            chkNewAgent.Name = "chkNewAgent";
            resources.ApplyResources(chkNewSpecialist, "chkNewSpecialist");
            chkNewSpecialist.Name = "chkNewSpecialist";
            resources.ApplyResources(chkRequestService, "chkRequestService");
            chkRequestService.Name = "chkRequestService";
            resources.ApplyResources(chkChatAgent, "chkChatAgent");
            chkChatAgent.Name = "chkChatAgent";
            resources.ApplyResources(chkChatSpecialist, "chkChatSpecialist");
            chkChatSpecialist.Name = "chkChatSpecialist";
            // 
            // btnSave
            // 
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.save;
            btnSave.Name = "btnSave";
            btnSave.ThemeName = "Office2007Silver";
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.ThemeName = "Office2007Silver";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // FrmNotify
            // 
            resources.ApplyResources(this, "$this");
            CancelButton = btnCancel;
            Controls.Add(chkEnableSound);
            Controls.Add(chkEnableVisual);
            Controls.Add(gbNotify);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmNotify";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            ThemeName = "Office2007Silver";
            gbNotify.ResumeLayout(false);
            gbNotify.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configuration">Configuración con los interruptores de notificación</param>
        public FrmNotify(IConfiguration configuration)
        {
            InitializeComponent();
            this.configuration = configuration;
            BackColor = StyleTemplate.BackColor;
            Text = GetMessage("rmiNotifications");
            NotifyConfig notify = configuration.NotifyConfig;
            chkEnableSound.Checked = notify.EnableSound;
            chkEnableVisual.Checked = notify.EnableVisual;
            chkNewAgent.Checked = notify.NewAgent;
            chkNewSpecialist.Checked = notify.NewSpecialist;
            chkRequestService.Checked = notify.RequestService;
            chkChatAgent.Checked = notify.ChatAgent;
            chkChatSpecialist.Checked = notify.ChatSpecialist;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Each check box maps to the flag of the same name; a new switch needs its box,
                // its line in the constructor and its line here.
                NotifyConfig notify = configuration.NotifyConfig;
                notify.EnableSound = chkEnableSound.Checked;
                notify.EnableVisual = chkEnableVisual.Checked;
                notify.NewAgent = chkNewAgent.Checked;
                notify.NewSpecialist = chkNewSpecialist.Checked;
                notify.RequestService = chkRequestService.Checked;
                notify.ChatAgent = chkChatAgent.Checked;
                notify.ChatSpecialist = chkChatSpecialist.Checked;
                // The result is set and the form closed only after saving returns. If saving
                // throws, the form stays open and the error goes to the policy, which decides
                // whether a warning is shown.
                configuration.SaveConfiguration();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    MessageBox.Show(this, string.Format(GetMessage("ShowError"), ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing with DialogResult.Cancel leaves NotifyConfig as it was, since only Save
            // copies the boxes back.
            Close();
        }

        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmNotify).Assembly, msgCode);
        }
    }
}
