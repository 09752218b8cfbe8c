/*
 * Shows the session code and the agent-installer address in two read-only boxes, with a three-item
 * platform list and three underlined, hand-cursor labels styled as links. Choosing a platform
 * copies that item's Tag into the address box. The labels get no Click handler here, so whoever
 * holds the control reaches them through the public properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Console.Controls
{
    /// <summary>
    /// Página principal: el código de la sesión, la dirección del instalador del agente para la
    /// plataforma elegida y los accesos a buscar agente, buscar especialista y enviar el código
    /// </summary>
    public class PreviewControl : UserControl
    {
        private RadLabel lblSessionId;
        private RadTextBox txtSessionId;
        private RadLabel lblAgentInstaller;
        private RadListBox cbxAgentInstaller;
        private RadListBoxItem rlbiWindows;
        private RadListBoxItem rlbiLinux;
        private RadListBoxItem rlbiMac;
        private RadLabel lblAgentUrl;
        private RadTextBox txtAgentUrl;
        private RadLabel lblFindAgent;
        private RadLabel lblFindSpecialist;
        private RadLabel lblSendSessionId;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewControl));
            lblSessionId = new RadLabel();
            txtSessionId = new RadTextBox();
            lblAgentInstaller = new RadLabel();
            cbxAgentInstaller = new RadListBox();
            rlbiWindows = new RadListBoxItem();
            rlbiLinux = new RadListBoxItem();
            rlbiMac = new RadListBoxItem();
            lblAgentUrl = new RadLabel();
            txtAgentUrl = new RadTextBox();
            lblFindAgent = new RadLabel();
            lblFindSpecialist = new RadLabel();
            lblSendSessionId = new RadLabel();
            SuspendLayout();
            // 
            // lblSessionId
            // 
            resources.ApplyResources(lblSessionId, "lblSessionId");
            lblSessionId.Name = "lblSessionId";
            // 
            // txtSessionId
            // 
            resources.ApplyResources(txtSessionId, "txtSessionId");
            txtSessionId.Name = "txtSessionId";
            txtSessionId.ReadOnly = true;
            // 
            // lblAgentInstaller
            // 
            resources.ApplyResources(lblAgentInstaller, "lblAgentInstaller");
            lblAgentInstaller.Name = "lblAgentInstaller";
            // 
            // cbxAgentInstaller
            // 
            resources.ApplyResources(cbxAgentInstaller, "cbxAgentInstaller");
            cbxAgentInstaller.BackColor = System.Drawing.Color.WhiteSmoke;
            cbxAgentInstaller.Items.AddRange(new Telerik.WinControls.RadItem[] { rlbiWindows, rlbiLinux, rlbiMac });
            cbxAgentInstaller.Name = "cbxAgentInstaller";
            cbxAgentInstaller.ThemeName = "Office2007Silver";
            cbxAgentInstaller.SelectedIndexChanged += new EventHandler(cbxAgentInstaller_SelectedIndexChanged);
            // 
            // rlbiWindows, rlbiLinux, rlbiMac
            // 
            rlbiWindows.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.agenteavs_win;
            resources.ApplyResources(rlbiWindows, "rlbiWindows");
            rlbiLinux.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.agenteavs_linux;
            resources.ApplyResources(rlbiLinux, "rlbiLinux");
            rlbiMac.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.agenteavs_mac;
            resources.ApplyResources(rlbiMac, "rlbiMac");
            // 
            // lblAgentUrl
            // 
            resources.ApplyResources(lblAgentUrl, "lblAgentUrl");
            lblAgentUrl.Name = "lblAgentUrl";
            // 
            // txtAgentUrl
            // 
            resources.ApplyResources(txtAgentUrl, "txtAgentUrl");
            txtAgentUrl.Name = "txtAgentUrl";
            txtAgentUrl.ReadOnly = true;
            // 
            // lblFindAgent, lblFindSpecialist, lblSendSessionId: etiquetas que se pulsan
            // 
            foreach (RadLabel link in new[] { lblFindAgent, lblFindSpecialist, lblSendSessionId })
            {
                link.Cursor = Cursors.Hand;
                link.ForeColor = Color.Navy;
                link.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline);
            }
            resources.ApplyResources(lblFindAgent, "lblFindAgent");
            lblFindAgent.Name = "lblFindAgent";
            resources.ApplyResources(lblFindSpecialist, "lblFindSpecialist");
            lblFindSpecialist.Name = "lblFindSpecialist";
            resources.ApplyResources(lblSendSessionId, "lblSendSessionId");
            lblSendSessionId.Name = "lblSendSessionId";
            // 
            // PreviewControl
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(lblSessionId);
            Controls.Add(txtSessionId);
            Controls.Add(lblAgentInstaller);
            Controls.Add(cbxAgentInstaller);
            Controls.Add(lblAgentUrl);
            Controls.Add(txtAgentUrl);
            Controls.Add(lblFindAgent);
            Controls.Add(lblFindSpecialist);
            Controls.Add(lblSendSessionId);
            Name = "PreviewControl";
            ResumeLayout(false);
            PerformLayout();
        }

        public PreviewControl()
        {
            InitializeComponent();
            BackColor = StyleTemplate.BackColor;
            // These texts are set after InitializeComponent, so they replace whatever the
            // resources gave; lblSendSessionId is not set here and keeps its resource text.
            lblSessionId.Text = GetMessage("SessionId");
            lblFindAgent.Text = GetMessage("rmiFindAgent");
            lblFindSpecialist.Text = GetMessage("rmiFindSpecialist");
        }

        /// <summary>
        /// The properties hand out the inner controls themselves, which lets the holder fill in the
        /// session code and attach handlers to the link labels.
        /// </summary>
        public RadTextBox TxtSessionId
        {
            get { return txtSessionId; }
        }

        public RadTextBox TxtAgentUrl
        {
            get { return txtAgentUrl; }
        }

        /// <summary>
        /// Plataformas del instalador del agente: Windows, Linux y Mac, en ese orden; el Tag de
        /// cada una guarda la dirección de su instalador
        /// </summary>
        public RadListBox CbxAgentInstaller
        {
            get { return cbxAgentInstaller; }
        }

        public RadLabel LblFindAgent
        {
            get { return lblFindAgent; }
        }

        public RadLabel LblFindSpecialist
        {
            get { return lblFindSpecialist; }
        }

        public RadLabel LblSendSessionId
        {
            get { return lblSendSessionId; }
        }

        /// <summary>
        /// Muestra la dirección del instalador de la plataforma elegida
        /// </summary>
        private void cbxAgentInstaller_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection leaves the previous address in the box; a Tag that is not a
            // string throws InvalidCastException.
            if (cbxAgentInstaller.SelectedItem != null)
                txtAgentUrl.Text = (string)cbxAgentInstaller.SelectedItem.Tag;
        }

        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(PreviewControl).Assembly, msgCode);
        }
    }
}
