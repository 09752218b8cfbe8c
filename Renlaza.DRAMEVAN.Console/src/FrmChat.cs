/*
 * Chat window that sends text through ISenderBusinessController and logs each sent or received
 * line with a time stamp. When built alone, it lists the connected consoles other than this one
 * and sends as a specialist to the one chosen. After LoadReply, the receiver and its type are
 * fixed to the caller's values and the list is hidden. A receiver set by LoadReply always takes
 * priority over the list.
 */
using System;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.Unity;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Console
{
    /// <summary>
    /// Conversación con un agente o un especialista. LoadReply fija con quién es y agrega lo
    /// recibido; abierta sin LoadReply deja elegir el especialista de la lista de conectados
    /// </summary>
    public class FrmChat : RadForm
    {
        private RadLabel lblReceiver;
        private ComboBox cbxReceiver;
        private TextBox txtChat;
        private Panel panelSend;
        private RadTextBox txtMessage;
        private RadButton btnSend;
        private readonly IConfiguration configuration;
        private readonly ISenderBusinessController senderBusinessController;
        /// <summary>
        /// This type is sent with every message; it stays Specialist unless LoadReply changes it.
        /// </summary>
        private WhoDataType userType = WhoDataType.Specialist;
        /// <summary>
        /// Session code fixed by LoadReply; while it is null, the choice in the list is used
        /// instead.
        /// </summary>
        private string receiver;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChat));
            lblReceiver = new RadLabel();
            cbxReceiver = new ComboBox();
            txtChat = new TextBox();
            panelSend = new Panel();
            txtMessage = new RadTextBox();
            btnSend = new RadButton();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            panelSend.SuspendLayout();
            SuspendLayout();
            // 
            // lblReceiver
            // 
            resources.ApplyResources(lblReceiver, "lblReceiver");
            lblReceiver.Name = "lblReceiver";
            // 
            // cbxReceiver
            // 
            resources.ApplyResources(cbxReceiver, "cbxReceiver");
            cbxReceiver.DisplayMember = "UserName";
            cbxReceiver.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxReceiver.Name = "cbxReceiver";
            // 
            // txtChat
            // 
            resources.ApplyResources(txtChat, "txtChat");
            txtChat.BackColor = System.Drawing.SystemColors.Window;
            txtChat.Multiline = true;
            txtChat.Name = "txtChat";
            txtChat.ReadOnly = true;
            txtChat.ScrollBars = ScrollBars.Vertical;
            // 
            // panelSend
            // 
            resources.ApplyResources(panelSend, "panelSend");
            panelSend.Controls.Add(txtMessage);
            panelSend.Controls.Add(btnSend);
            panelSend.Name = "panelSend";
            // 
            // txtMessage
            // 
            resources.ApplyResources(txtMessage, "txtMessage");
            txtMessage.Name = "txtMessage";
            txtMessage.ThemeName = "Office2007Silver";
            // 
            // btnSend
            // 
            resources.ApplyResources(btnSend, "btnSend");
            btnSend.Name = "btnSend";
            btnSend.ThemeName = "Office2007Silver";
            btnSend.Click += new EventHandler(btnSend_Click);
            // 
            // FrmChat
            // 
            resources.ApplyResources(this, "$this");
            AcceptButton = btnSend;
            Controls.Add(txtChat);
            Controls.Add(panelSend);
            Controls.Add(cbxReceiver);
            Controls.Add(lblReceiver);
            Name = "FrmChat";
            ShowIcon = false;
            ThemeName = "Office2007Silver";
            panelSend.ResumeLayout(false);
            panelSend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">Contenedor con "Configuration" y "SenderBusinessController"</param>
        public FrmChat(IUnityContainer container)
        {
            InitializeComponent();
            configuration = container.Resolve<IConfiguration>("Configuration");
            senderBusinessController = container.Resolve<ISenderBusinessController>("SenderBusinessController");
            BackColor = StyleTemplate.BackColor;
            Text = GetMessage("ChatHeader");
            lblReceiver.Text = GetMessage("Specialist");
            // Los especialistas conectados, salvo esta misma consola.
            foreach (ConsoleSession session in configuration.ConsoleList.Values)
            {
                // Comparing SessionCode with this console's SessionId keeps the user from chatting
                // with itself.
                if (session.SessionCode != configuration.SessionConfig.SessionId) cbxReceiver.Items.Add(session);
            }
            // With no other console connected the list is empty, and sending only warns until
            // LoadReply sets a receiver.
            if (cbxReceiver.Items.Count > 0) cbxReceiver.SelectedIndex = 0;
        }

        /// <summary>
        /// Fija con quién es la conversación y, si message no es null, agrega la línea recibida
        /// </summary>
        /// <param name="userType">Agente o especialista</param>
        /// <param name="userSender">Código de sesión del otro lado</param>
        /// <param name="message">Texto recibido, o null cuando la abre el especialista</param>
        public void LoadReply(WhoDataType userType, string userSender, string message)
        {
            this.userType = userType;
            receiver = userSender;
            // For a specialist with code S1, the title becomes the ChatHeader text, " - ", the
            // Specialist message text, a space and S1.
            Text = GetMessage("ChatHeader") + " - " + GetMessage(userType.ToString()) + " " + userSender;
            lblReceiver.Visible = false;
            cbxReceiver.Visible = false;
            if (message != null) AddLine(userSender, message);
        }

        /// <summary>
        /// Envía el texto al otro lado y lo agrega como línea propia; sin especialista elegido
        /// pide elegirlo
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Blank or whitespace-only text is ignored without any message.
                if (txtMessage.Text.Trim().Length == 0) return;
                ConsoleSession chosen = (ConsoleSession)cbxReceiver.SelectedItem;
                string userReceiver = receiver ?? (chosen == null ? null : chosen.SessionCode);
                if (userReceiver == null)
                {
                    MessageBox.Show(this, GetMessage("YouMustSelectSpecialist"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The line is added and the box cleared only after the send returns; if it throws,
                // the typed text stays in the box for a retry.
                senderBusinessController.SendChatMessage(userType, userReceiver, txtMessage.Text);
                AddLine(configuration.SessionConfig.UserName, txtMessage.Text);
                txtMessage.Text = string.Empty;
            }
            catch (Exception ex)
            {
                // A true result from the policy shows the error text in a warning; a false one
                // ends the handler without any message.
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    MessageBox.Show(this, string.Format(GetMessage("ShowError"), ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void AddLine(string who, string message)
        {
            // For example, a line sent at 14:05:09 by user reads "[14:05:09] user: hi"; the time
            // is the local clock in 24-hour form.
            txtChat.AppendText(string.Format("[{0}] {1}: {2}\r\n", DateTime.Now.ToString("HH:mm:ss"), who, message));
        }

        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmChat).Assembly, msgCode);
        }
    }
}
