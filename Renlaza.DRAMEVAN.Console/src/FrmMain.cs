/*
 * Main console window. It builds a docked layout with a welcome document, the agent and specialist
 * lists, an inventory panel and an output log. It fills the status bar from the session
 * configuration and turns user actions into requests on the sender controller taken from the Unity
 * container. The receiver controller gets this form as its CtrMain, and most public IMain methods
 * first re-enter themselves on the UI thread through Invoke before they touch controls. Remote
 * control and file transfer sessions open as document tabs tagged with a SessionInfo. When one
 * drops, CloseDocument either queues it on ReconnectWindows, where timerServiceReconnection
 * retries it, or moves it to DocumentWindows, which timerDocuments then closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Common.Util.Gateway;
using Renlaza.DRAMEVAN.Common.Util.Serialization;
using Renlaza.DRAMEVAN.Console.Controls;
using Renlaza.DRAMEVAN.Console.UI;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Renlaza.DRAMEVAN.Console.Util;
using Renlaza.DRAMEVAN.Service.FileTransfer;
using Renlaza.DRAMEVAN.Service.RemoteControl;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.Unity;
using Telerik.WinControls;
using Telerik.WinControls.Elements;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Application = System.Windows.Forms.Application;
using Renlaza.DRAMEVAN.Console.UI.Controls;
using Renlaza.DRAMEVAN.Console.Properties;
using Renlaza.DRAMEVAN.Common.Interfaces.UI.Console;
using Timer=System.Windows.Forms.Timer;
namespace Renlaza.DRAMEVAN.Console
{
    public partial class FrmMain : RadForm, IMain, IControlContainer
    {
        #region Atributos

        /// <summary>
        /// Welcome control shown in the "Principal" document. Its three link labels call FindAgent,
        /// FindSpecialist and SendSessionId.
        /// </summary>
        private PreviewControl preview;
        /// <summary>
        /// Inventory panel. Every item in its BtnAction list shares BtnAction_Click, which chooses
        /// an action by the item's position.
        /// </summary>
        private CtrInventory ctrInventory;
        /// <summary>
        /// Online agent list. Its AgentSessionId is the current selection, and the agent handlers
        /// check it for null before they act.
        /// </summary>
        private CtrAgentList ctrAgentList;
        /// <summary>
        /// Online specialist list. Its SpecialistSessionId is the selection used by the chat
        /// handlers.
        /// </summary>
        private CtrConsoleList ctrConsoleList;
        /// <summary>
        /// Output log that AddLog appends to. It is null until InitializeOutput runs inside
        /// BuildLayout.
        /// </summary>
        private TextBox logTextBox;
        /// <summary>
        /// Last notifications form. The FormNotify getter replaces it with a new instance on every
        /// access.
        /// </summary>
        private FrmNotify frmNotify;
        /// <summary>
        /// Agent search dialog from the most recent FindAgent call. It is disposed as soon as the
        /// dialog closes.
        /// </summary>
        private FrmWho frmWho;
        /// <summary>
        /// Last About form. The FormAbout getter replaces it on every access.
        /// </summary>
        private FrmAbout frmAbout;
        /// <summary>
        /// Unity container from the constructor. It is passed to every FrmChat and, by reference,
        /// to each CtrRemoteControl through assignController.
        /// </summary>
        private IUnityContainer container;
        /// <summary>
        /// Shared configuration resolved under the name "Configuration". Besides settings, it holds
        /// the live AgentList and ConsoleList and the CommonData dictionary, which the FrmWho
        /// dialogs use to hand values back to this form.
        /// </summary>
        private IConfiguration configuration;
        /// <summary>
        /// Outgoing request controller. It stays null if the constructor returns early because
        /// there is no session id.
        /// </summary>
        private ISenderBusinessController senderBusinessController;
        /// <summary>
        /// Open chat forms keyed by the peer's session code. The values are FrmChat instances
        /// stored as object and cast back in LoadChat.
        /// </summary>
        private SortedList<string, object> chatsForms;
        /// <summary>
        /// Becomes true once the form starts closing or an error has been reported through
        /// ShowError or ShowUserError. CloseConnection closes the window only while this is still
        /// false.
        /// </summary>
        private bool userClose;
        /// <summary>
        /// Last window state that was not minimized, recorded by FrmMain_Resize and reapplied by
        /// RestoreWindow. It starts as Maximized, so the first RestoreWindow call from
        /// FrmMain_Shown maximizes the form.
        /// </summary>
        private FormWindowState actualState = FormWindowState.Maximized;
        private ToolWindow dockAgentList, dockConsoleList, dockInventory;
        private DocumentWindow dockPrincipal;
        private ToolWindow dockOutput;
        /// <summary>
        /// Documents waiting to be closed by timerDocuments_Tick. They arrive from CloseDocument
        /// and ShowResponseStartService.
        /// </summary>
        private List<DocumentWindow> dockWindows; // Sesiones de soporte
        /// <summary>
        /// Remote control documents whose session dropped and that are waiting for
        /// timerServiceReconnection to send another start request.
        /// </summary>
        private List<DocumentWindow> reconnectWindows; // Sesiones de soporte por reconexión
        /// <summary>
        /// Counter incremented for each agent search. Its value is sent as a string with the search
        /// request and exposed through SearchId().
        /// </summary>
        private int searchId;
        /// <summary>
        /// Reconnecting dialog. It is non-null only from ShowReconnecting until HideReconnecting,
        /// and ShowReconnecting uses it to avoid opening a second dialog.
        /// </summary>
        private Form frmReconnecting;
        private SortedList<string, AgentSession> agentListFiltered;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the designer controls. Configuration, controllers, layout and timers stay
        /// unset, so every runtime path that uses them needs the other constructor.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor. It wires the form to the Unity container, builds the docked layout,
        /// localizes the menus, fills the status bar and starts the keep-alive timer. Any exception
        /// is passed to the "InterfaseExceptionPolicy" policy and is not rethrown.
        /// </summary>
        public FrmMain(IUnityContainer myContainer, string userName, string userPassword)
        {
            try
            {
                // Must run first, because every later step sets properties on controls created by
                // the designer.
                InitializeComponent();
                // Stays disabled until an agent list or agent state change leaves
                // Configuration.AgentList non-empty. LoadAgentList and ShowAgentState reset it
                // each time.
                rmiViewInventories.Enabled = false;
                UserName = userName;
                UserPassword = userPassword;
                container = myContainer;
                Configuration = myContainer.Resolve<IConfiguration>("Configuration");
                // MAX_RETRY_COUNT is static, so this overwrites the default of 10 for every
                // SessionInfo in the process, not just this form's.
                MAX_RETRY_COUNT = configuration.ServiceConfig.RetryCounter; 
                // Without a session id, the form closes and returns before any controller is
                // resolved, the layout is built or the timers are enabled.
                if (string.IsNullOrEmpty(Configuration.SessionConfig.SessionId)) { Close(); return; }
                SenderBusinessController = myContainer.Resolve<ISenderBusinessController>("SenderBusinessController");
                IReceiverBusinessController receiverBusinessController = myContainer.Resolve<IReceiverBusinessController>("ReceiverBusinessController");
                // From here on the receiver calls the IMain methods of this form from its own
                // threads. Those methods marshal themselves with Invoke.
                receiverBusinessController.CtrMain = this;
                
                // Must run before LoadRadMenu, which writes texts into ctrInventory.BtnAction
                // items that exist only after InitializeInventoryControl has run.
                BuildLayout();
                LoadRadMenu();
                // Runs after InitializeComponent has set the form's Text, because it prefixes that
                // text with the user name.
                LoadSessionInfo();
                ThemeResolutionService.ApplicationThemeName = "Office2007Silver";
                this.BackColor = StyleTemplate.BackColor;
                notifyIcon.ContextMenuStrip.BackColor = this.BackColor;
                // The keep-alive interval comes from the session configuration. Setting Enabled
                // starts timer_Tick at once.
                timer.Interval = Configuration.SessionConfig.KeekAlive;
                timer.Enabled = true;
                // Only the interval is set here. The timer is started later by CloseDocument or
                // ShowResponseStartService once a remote session needs a retry.
                timerServiceReconnection.Interval = Configuration.ServiceConfig.RetryTimer;
                
            }
            catch (Exception ex)
            {
                // HandleException returns whether the policy asks for a rethrow. Here, as in most
                // handlers in this form, a true result only shows a generic warning box and writes
                // the message to the output log.
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        #endregion

        #region /// Events radMenu

        /// <summary>
        /// The FormNotify getter builds a new owned FrmNotify on each access, so every click opens
        /// a fresh form instead of reusing the last one.
        /// </summary>
        private void rmiNotifications_Click(object sender, EventArgs e)
        {
            FormNotify.Show(this);
        }

        /// <summary>
        /// Close raises FrmMain_FormClosing, which disposes the documents, stops the keep-alive
        /// timer and tells the server the console is leaving.
        /// </summary>
        private void rmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Exposes the flag that stops CloseConnection from closing the window again after an
        /// explicit close or a reported error.
        /// </summary>
        public bool UserClose
        {
            get { return userClose; }
            set { userClose = value; }
        }

        /// <summary>
        /// The designer collapses this item, so the handler runs only if its visibility is changed.
        /// The local help path is appended directly to StartupPath with no separator added, so the
        /// configured value has to begin with one.
        /// </summary>
        private void rmiHelper_Click(object sender, EventArgs e)
        {
            // Only Win32Exception is caught here, for example when the file is missing or has no
            // associated program. Any other exception leaves the handler.
            try
            {
                Process.Start(Application.StartupPath + Configuration.HelpConfig.LocalPath);
            }
            catch (Win32Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private void rmiOnlineHelper_Click(object sender, EventArgs e)
        {
           try
           {
               // The configured help URL is handed to the shell, which opens it in the default
               // browser.
               Process.Start(Configuration.HelpConfig.Url);
           }
           catch (Win32Exception ex)
           {
               if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
               {
                   NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                   AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
               }
           }
        }

        private void rmiFeedback_Click(object sender, EventArgs e)
        {
           try
           {
               // Whatever the mail setting names is started through the shell, for example a
               // mailto: link that opens the default mail program. Disposing the Process object
               // only releases its handle.
               using (Process process = new Process())
               {
                   process.StartInfo.FileName = Configuration.HelpConfig.Mail;
                   process.Start();
               }
           }
           catch (Win32Exception ex)
           {
               if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
               {
                   NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                   AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
               }
           }
        }

        private void rmiSendSessionId_Click(object sender, EventArgs e)
        {
            // Shares the mail-link logic with the welcome page's send link.
            SendSessionId();
        }

        private void rmiLogFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the log folder under the program directory with the same path
                // concatenation as the local help item.
                Process.Start(Application.StartupPath + Configuration.HelpConfig.LogsPath);
            }
            catch (Win32Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        private void rmiAbout_Click(object sender, EventArgs e)
        {
            FormAbout.Show(this);
        }

        private void rmiStatusBar_Click(object sender, EventArgs e)
        {
            // Flips the status bar's visibility and copies the result to the menu check mark. The
            // designer starts both in the on state.
            radStatusStrip.Visible = !radStatusStrip.Visible;
            rmiStatusBar.IsChecked = radStatusStrip.Visible;
        }

        private void rmiOutput_Click(object sender, EventArgs e)
        {
            // Tool windows are created with CloseAction Hide, so a closed panel is only hidden and
            // Show brings back the same instance. ActivateWindow then moves focus to it.
            dockOutput.Show();
            radDock.ActivateWindow(dockOutput);
        }

        private void rmiInventory_Click(object sender, EventArgs e)
        {
            // Same pattern for the inventory panel, which is auto-hidden after creation.
            dockInventory.Show();
            radDock.ActivateWindow(dockInventory);
        }

        private void rmiOnlineAgents_Click(object sender, EventArgs e)
        {
            // Same pattern for the agent list, which is auto-hidden after creation and shares a
            // tab strip with the specialist list.
            dockAgentList.Show();
            radDock.ActivateWindow(dockAgentList);
        }

        private void rmiOnlineSpecialist_Click(object sender, EventArgs e)
        {
            // Same pattern for the specialist list panel.
            dockConsoleList.Show();
            radDock.ActivateWindow(dockConsoleList);
        }

        private void rmiFindAgent_Click(object sender, EventArgs e)
        {
            FindAgent();
        }

        private void rmiFindSpecialist_Click(object sender, EventArgs e)
        {
            FindSpecialist();
        }

        private void rmiViewInventories_Click(object sender, EventArgs e)
        {
            // The inventory form gets the live Configuration.AgentList. This item is enabled only
            // while that list has entries.
            FrmInventory frmInventory = new FrmInventory(Configuration.AgentList);
            frmInventory.Show(this);
        }
        #endregion

        #region /// Events ctrInventory

        /// <summary>
        /// Dispatches by the item's position in BtnAction: 0 opens the agent search, 1 a chat, 3
        /// remote control and 4 file transfer. Any other position does nothing. Every action uses
        /// the agent selected in the agent list.
        /// </summary>
        private void BtnAction_Click(object sender, EventArgs e)
        {
            try
            {
                RadItem boton = (RadItem)sender;
                // IndexOf gives the item's position, the same order LoadRadMenu uses when it
                // labels items 0, 1, 3 and 4.
                int index = ctrInventory.BtnAction.Items.IndexOf(boton);
                switch (index)
                {
                    case 0: FindAgent(); break;
                    case 1: LoadChat(WhoDataType.Agent, ctrAgentList.AgentSessionId, null); break;
                    case 3: LoadRemoteControl(ctrAgentList.AgentSessionId); break;
                    case 4: LoadFileTransfer(ctrAgentList.AgentSessionId); break;
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        #endregion

        #region /// Events preview

        /// <summary>
        /// Welcome page link that opens a new chat window. It behaves the same as the menu's find
        /// specialist item.
        /// </summary>
        private void LblFindSpecialist_Click(object sender, EventArgs e)
        {
            FindSpecialist();
        }

        /// <summary>
        /// Welcome page link that opens the agent search dialog.
        /// </summary>
        private void LblFindAgent_Click(object sender, EventArgs e)
        {
            FindAgent();
        }

        /// <summary>
        /// Welcome page link that sends the session id by mail.
        /// </summary>
        private void LblSendSessionId_Click(object sender, EventArgs e)
        {
            SendSessionId();
        }

        #endregion

        #region /// Events ctrAgentList

        /// <summary>
        /// Agent list menu item 0. It refuses to act with a warning box when no agent is selected.
        /// </summary>
        private void ctrAgentListInventory_Click(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only sends the inventory request. Nothing on screen changes here.
            SenderBusinessController.RequestAgentInventory(ctrAgentList.AgentSessionId);
        }

        /// <summary>
        /// Opens or reuses the chat window keyed by the selected agent's session code, with no
        /// initial message.
        /// </summary>
        private void ctrAgentListChat_Click(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LoadChat(WhoDataType.Agent, ctrAgentList.AgentSessionId, null);
        }

        /// <summary>
        /// Starts remote control for the selected agent, or focuses its tab if one is already open.
        /// </summary>
        private void ctrAgentListRemoteControl_Click(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                NotificationMessage("YouMustSelectAgent",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            LoadRemoteControl(ctrAgentList.AgentSessionId);
        }

        /// <summary>
        /// Starts file transfer for the selected agent, or focuses its tab if one is already open.
        /// </summary>
        private void ctrAgentListFileTransfer_Click(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LoadFileTransfer(ctrAgentList.AgentSessionId);
        }

        private void ctrAgentListFindAgent_Click(object sender, EventArgs e)
        {
            FindAgent();
        }

        /// <summary>
        /// Clears the list, the search box and the searching flag before requesting the full online
        /// list, so no search result is left mixed in. The status bar time records when the request
        /// was sent, not when the reply arrived.
        /// </summary>
        private void ctrAgentListRefresh_Click(object sender, EventArgs e)
        {
            ctrAgentList.AgentListBox.Items.Clear();
            ctrAgentList.SearchTextBox.Text = string.Empty;
            ctrAgentList.IsSearching = false;
            SenderBusinessController.RequestOnlineAgentsList();
            tsslLastAgentUpdate.Text = string.Format(GetMessage("LastAgentListUpdate"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
        }

        /// <summary>
        /// Double-clicking an agent does the same as the inventory menu item.
        /// </summary>
        private void ctrAgentListBox_DoubleClick(object sender, EventArgs e)
        {
            if (ctrAgentList.AgentSessionId == null)
            {
                NotificationMessage("YouMustSelectAgent", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SenderBusinessController.RequestAgentInventory(ctrAgentList.AgentSessionId);
        }

        /// <summary>
        /// Non-empty text clears the list, increments searchId and sends the text together with the
        /// new id. Empty text skips the server and reloads the list from the locally held
        /// Configuration.AgentList.
        /// </summary>
        private void ctrAgentList_SearchButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ctrAgentList.SearchTextBox.Text))
            {
                ctrAgentList.AgentListBox.Items.Clear();
                searchId++;
                senderBusinessController.RequestSearchAgent(ctrAgentList.SearchTextBox.Text, searchId.ToString());
                ctrAgentList.IsSearching = true;
            }
            else
            {
                ctrAgentList.IsSearching = false;
                ctrAgentList.AgentListBox.Items.Clear();
                ctrAgentList.LoadList(Configuration.AgentList);
            }
        }

        #endregion

        #region /// Events ctrConsoleList

        /// <summary>
        /// Specialist list menu item 0. It warns instead of opening a chat when no specialist is
        /// selected.
        /// </summary>
        private void ctrConsoleListChat_Click(object sender, EventArgs e)
        {
            if(ctrConsoleList.SpecialistSessionId==null)
            {
                NotificationMessage("YouMustSelectSpecialist", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LoadChat(WhoDataType.Specialist, ctrConsoleList.SpecialistSessionId, null);
        }

        private void ctrConsoleListFind_Click(object sender, EventArgs e)
        {
            FindSpecialist();
        }

        /// <summary>
        /// Asks the server for the online specialist list again. Nothing is cleared locally first.
        /// </summary>
        private void ctrConsoleListRefresh_Click(object sender, EventArgs e)
        {
            SenderBusinessController.RequestOnlineSpecialistList();
        }

        /// <summary>
        /// Double-clicking a specialist opens or reuses the chat keyed by that specialist's session
        /// code.
        /// </summary>
        private void ctrConsoleListBox_DoubleClick(object sender, EventArgs e)
        {
            if (ctrConsoleList.SpecialistSessionId == null)
            {
                NotificationMessage("YouMustSelectSpecialist", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LoadChat(WhoDataType.Specialist, ctrConsoleList.SpecialistSessionId, null);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the id of the most recent agent search. It is 0 until the first search is sent.
        /// </summary>
        public int SearchId()
        {
            return searchId;
        }

        /// <summary>
        /// Runs on the worker thread started by FrmMain_Shown, so both requests go out off the UI
        /// thread. It touches no controls.
        /// </summary>
        private void RequestGetLists()
        {
            SenderBusinessController.RequestOnlineAgentsList();
            SenderBusinessController.RequestOnlineSpecialistList();
        }

        /// <summary>
        /// Builds a tab caption. For example, if serviceCode equals the remote control code and
        /// name is "A1", the result is the localized "RemoteControl" text plus " - A1". For any
        /// other code, including the empty one used for the welcome tab, no separator is added
        /// before name.
        /// </summary>
        private string GetServiceName(string serviceCode, string name)
        {
            string serviceName = string.Empty;
            if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode)) serviceName = "RemoteControl";
            else if (serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode)) serviceName = "FileTransfer";
            return GetMessage(serviceName) + (!string.IsNullOrEmpty(serviceName) ? " - " : string.Empty) + name;
        }

        /// <summary>
        /// Finds an open dock window by what it hosts. Tagged windows match on service code and
        /// agent session id. Untagged windows match only when serviceCode is empty and their
        /// caption equals name, which is how the welcome tab is found.
        /// </summary>
        private DocumentWindow FindServiceDoc(string serviceCode, string name)
        {
            try
            {
                foreach (DockWindow window in radDock.DockWindows)
                {
                    SessionInfo dockInfo = (SessionInfo)window.Tag;
                    if (dockInfo != null && dockInfo.ServiceCode == serviceCode && dockInfo.AgentSessionId == name) return (DocumentWindow)window;
                    if (dockInfo == null && serviceCode == string.Empty && window.Text == name) return (DocumentWindow)window;
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
            // Null when nothing matches or when the search throws. Callers then create a new
            // document or send a new start request.
            return null;
        }

        /// <summary>
        /// Rebuilds the transfer submenu of every open remote control tab. Tabs are recognized by
        /// their caption starting with the localized "RemoteControl" text, and the control is
        /// looked up under the key "ctrRemoteControl".
        /// </summary>
        private void UpdateConsoleList()
        {
            try
            {
                foreach (DockWindow window in radDock.DockWindows)
                {
                    if (window.Text.StartsWith(GetMessage("RemoteControl")))
                    {
                        CtrRemoteControl ctrRemoteControl = (CtrRemoteControl)window.Controls["ctrRemoteControl"];
                        LoadTransferList(ctrRemoteControl);
                    }
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Fills the title, tray text and status bar labels from the session and gateway
        /// configuration. Any exception stops the remaining labels from being set.
        /// </summary>
        private void LoadSessionInfo()
        {
            try
            {
                if (Configuration.NotifyConfig.EnableSound) SoundAlarm.Play();
                Text = Configuration.SessionConfig.UserName + " - " + Text;
                // NotifyIcon rejects text of 64 characters or more with an exception, so a long
                // user name plus title would stop here and leave the status labels unset.
                notifyIcon.Text = Text;
                tsslGateway.Text = string.Format(GetMessage("Gateway"), Configuration.GatewayConfig.Host + ":" + Configuration.GatewayConfig.Port);
                tsslSessionId.Text = string.Format(GetMessage("SessionId"), Configuration.SessionConfig.SessionId);
                // In a custom date format the "/" is replaced by the current culture's date
                // separator, so the shown text can differ from dd/MM/yyyy on some systems.
                tsslStartAt.Text = string.Format(GetMessage("StartAt"), Configuration.SessionConfig.StartAt.ToString("dd/MM/yyyy HH:mm:ss"));
                tsslUsername.Text = string.Format(GetMessage("Username"), Configuration.SessionConfig.UserName);
                tsslSessionState.Text = string.Format(GetMessage("SessionState"), Configuration.SessionConfig.SessionState);
                tsslLastAgentUpdate.Text = string.Format(GetMessage("LastAgentListUpdate"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                // Only the Unavaliable state shows the inactive icon. Every other state shows the
                // active one.
                if (Configuration.SessionConfig.SessionState == ServiceState.Unavaliable) tsslSessionState.Image = Resources.estado_inactivo;
                else tsslSessionState.Image = Resources.estado_activo;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Opens the modal agent search. On OK the dialog is expected to have left the chosen agent
        /// code in CommonData under the enum name "Agent". That value is used for an inventory
        /// request and then removed, so a later search cannot reuse it.
        /// </summary>
        private void FindAgent()
        {
            try
            {
                frmWho = new FrmWho(WhoDataType.Agent, Configuration) { ShowInTaskbar = false };
                DialogResult dialog = frmWho.ShowDialog(this);
                if (dialog == DialogResult.OK)
                {
                    SenderBusinessController.RequestAgentInventory(Configuration.CommonData[WhoDataType.Agent.ToString()]);
                    Configuration.CommonData.Remove(WhoDataType.Agent.ToString());
                }
                // Forms shown with ShowDialog are not disposed when they close, so this releases
                // the dialog explicitly.
                frmWho.Dispose();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Opens a new chat window that is not registered in ChatsForms. A later message from the
        /// same specialist therefore goes to a separate window created by LoadChat.
        /// </summary>
        private void FindSpecialist()
        {
            try
            {
                FrmChat frmChat = new FrmChat(container);
                frmChat.Show(this);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Routes a chat message to the window for userSender. An existing form that is not
        /// disposed gets the message and is brought forward. A missing or disposed entry is
        /// replaced by a new FrmChat. message is null when the user opens the chat.
        /// </summary>
        private void LoadChat(WhoDataType userType, string userSender, string message)
        {
            try
            {
                FrmChat frmChat;
                // IsDisposed covers chat windows the user has closed since they were stored,
                // because their entries stay in ChatsForms.
                if (ChatsForms.ContainsKey(userSender) && !((FrmChat) ChatsForms[userSender]).IsDisposed)
                {
                    frmChat = (FrmChat)ChatsForms[userSender];
                    frmChat.LoadReply(userType, userSender, message);
                    frmChat.BringToFront();
                }
                else
                {
                    // The chained assignment stores the new form under the sender key and keeps it
                    // in frmChat for the calls below.
                    ChatsForms[userSender] = frmChat = new FrmChat(container);
                    frmChat.LoadReply(userType, userSender, message);
                    frmChat.Show(this);
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// An open tab for this agent is just activated. Otherwise a password is obtained,
        /// prompting if needed, and a start request is sent with the stored password. The tab
        /// itself is built later by StartRemoteControl when ShowProblemStartService reports
        /// success.
        /// </summary>
        private void LoadRemoteControl(string agentSessionCode)
        {
            try
            {
                DocumentWindow window = FindServiceDoc(Configuration.ServiceConfig.RemoteControlCode, agentSessionCode);
                if (window == null)
                {
                    GetSessionPassword(agentSessionCode);
                    // If the user cancelled the password prompt, the stored password is still
                    // empty and is sent as such.
                    SenderBusinessController.RequestStartService(agentSessionCode, Configuration.ServiceConfig.RemoteControlCode, Configuration.AgentList[agentSessionCode].SessionPassword);
                }
                else
                {
                    radDock.ActivateWindow(window);
                }
            }
            catch (Exception ex)
            {
               // Unlike most handlers in this form, the warning and log entry appear whatever the
               // policy returns. A true result also drops the server connection.
               bool isLethal= ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
               NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
               if (isLethal)
               {
                   SenderBusinessController.CloseConnection();    
               }
            }
        }

        /// <summary>
        /// Same flow as LoadRemoteControl, using the file transfer service code.
        /// </summary>
        private void LoadFileTransfer(string agentSessionCode)
        {
            try
            {
                DocumentWindow window = FindServiceDoc(Configuration.ServiceConfig.FileTransferCode, agentSessionCode);
                if (window == null)
                {
                    GetSessionPassword(agentSessionCode);
                    SenderBusinessController.RequestStartService(agentSessionCode, Configuration.ServiceConfig.FileTransferCode, Configuration.AgentList[agentSessionCode].SessionPassword);
                }
                else
                {
                    radDock.ActivateWindow(window);
                }
            }
            catch (Exception ex)
            {
                bool isLethal= ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (isLethal)
                {
                    SenderBusinessController.CloseConnection();    
                }
            }
        }

        /// <summary>
        /// Makes sure the agent has an entry in Configuration.AgentList and a password. An unknown
        /// agent gets a placeholder entry with an empty password and triggers an inventory request.
        /// Any empty password then opens the modal FrmWho prompt in AgentToColect mode.
        /// </summary>
        private void GetSessionPassword(string agentSessionCode)
        {
            try
            {
                if (!Configuration.AgentList.ContainsKey(agentSessionCode))
                {
                    AgentSession agentSession = new AgentSession { SessionCode = agentSessionCode, SessionPassword = string.Empty };
                    Configuration.AgentList.Add(agentSessionCode, agentSession);
                    GetInventory(agentSessionCode);
                }

                // ShowProblemStartService clears this password after a failed start, and
                // timerDocuments_Tick removes the whole entry, so both cases lead back to this
                // prompt.
                if (string.IsNullOrEmpty(Configuration.AgentList[agentSessionCode].SessionPassword))
                {
                    FrmWho frmWhoPassword = new FrmWho(WhoDataType.AgentToColect, Configuration) { ShowInTaskbar = false };
                    DialogResult dialog = frmWhoPassword.ShowDialog(this);
                    if (dialog == DialogResult.OK)
                    {
                        string decryptData = Configuration.CommonData[WhoDataType.AgentToColect.ToString()];
                        Configuration.CommonData.Remove(WhoDataType.AgentToColect.ToString());
                        // The dialog's value is stored only after passing through
                        // DRAMEVANPassword.EncryptedPassword. It is read and removed from CommonData so
                        // a later prompt cannot pick it up again.
                        Configuration.AgentList[agentSessionCode].SessionPassword = DRAMEVANPassword.EncryptedPassword(decryptData);
                    }
                    // Disposed whether the user confirmed or cancelled.
                    frmWhoPassword.Dispose();
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Builds a mail link from the SessionIdMail template. The localized "SendSessionId" text
        /// is formatted with the session id first and placed into the template's {0}. For example,
        /// if that text were "Id: {0}" and the id were 123, {0} in the template would receive "Id:
        /// 123".
        /// </summary>
        private void SendSessionId()
        {
            try
            {
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = string.Format(Configuration.HelpConfig.SessionIdMail, string.Format(GetMessage("SendSessionId"), Configuration.SessionConfig.SessionId));
                    process.Start();
                }
            }
            catch (Win32Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Builds all panels in a fixed order. InitializeConsoleList must follow
        /// InitializeAgentList because it docks the two lists together, and InitializeOutput runs
        /// early so later steps can log. The closing handler is attached last, so only tabs that
        /// exist or are created after this point trigger it.
        /// </summary>
        private void BuildLayout()
        {
            try
            {
                InitializePreviewControl();
                InitializeOutput();
                InitializeAgentList();
                InitializeConsoleList();
                InitializeInventoryControl();
                radDock.ActivateWindow(dockAgentList);
                radDock.DockWindowClosing += radDock_DockWindowClosing;
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Before a service tab closes, this shuts down the session control it hosts. Tabs are
        /// recognized by the localized caption prefix plus the control key. The close is never
        /// cancelled, and the welcome tab and tool windows match neither branch.
        /// </summary>
        void radDock_DockWindowClosing(object sender, DockWindowCancelEventArgs e)
        {
            try
            {
                if (e.DockWindow.Text.StartsWith(GetMessage("FileTransfer")) && e.DockWindow.Controls.ContainsKey("ctrFileTransfer"))
                {
                    CtrFileTransfer ctrFileTransfer = (CtrFileTransfer)e.DockWindow.Controls["ctrFileTransfer"];
                    ctrFileTransfer.CloseControl();
                }
                else if (e.DockWindow.Text.StartsWith(GetMessage("RemoteControl")) && e.DockWindow.Controls.ContainsKey("ctrRemoteControl"))
                {
                    CtrRemoteControl ctrRemoteControl = (CtrRemoteControl) e.DockWindow.Controls["ctrRemoteControl"];
                    ctrRemoteControl.CloseControl();
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Creates a tool window that hides instead of closing, so the View menu can show it again,
        /// and docks it at once at the given position.
        /// </summary>
        private ToolWindow CreatePanel(string caption, DockPosition dockPosition)
        {
            ToolWindow tool = new ToolWindow
            {
                CloseAction = DockWindowCloseAction.Hide,
                Text = caption,
            };
            radDock.DockWindow(tool, dockPosition);
            return tool;
        }

        /// <summary>
        /// Reuses the open tab for this service and agent, removing its controls so the caller can
        /// add a new session control. Otherwise it creates a fill-docked tab captioned by
        /// GetServiceName.
        /// </summary>
        private DocumentWindow CreateDocument(string serviceCode, string name)
        {
            DocumentWindow window = FindServiceDoc(serviceCode, name);
            DocumentWindow tab = null;
            if (window == null)
            {
                tab = new DocumentWindow { Text = GetServiceName(serviceCode, name) };
                radDock.DockWindow(tab, DockPosition.Fill);
            }
            else
            {
                window.Controls.Clear();
                tab = window;
            }
            return tab;
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Sets up the welcome page. It shows the session id, formats the installer URL template
        /// with 0, 2 and 3 for the three installer choices, and selects the first one so its URL is
        /// shown. The page goes into a document created with an empty service code.
        /// </summary>
        private void InitializePreviewControl()
        {
            try
            {
                preview = new PreviewControl { Dock = DockStyle.Fill };
                preview.TxtSessionId.Text = Configuration.SessionConfig.SessionId;
                preview.TxtAgentUrl.Text = string.Format(Configuration.GatewayConfig.UrlAgentInstaller, 0);
                preview.CbxAgentInstaller.Items[0].Tag=string.Format(Configuration.GatewayConfig.UrlAgentInstaller, 0);
                preview.CbxAgentInstaller.Items[1].Tag = string.Format(Configuration.GatewayConfig.UrlAgentInstaller, 2);
                preview.CbxAgentInstaller.Items[2].Tag = string.Format(Configuration.GatewayConfig.UrlAgentInstaller, 3);
                preview.CbxAgentInstaller.SelectedIndex = 0;
                preview.LblFindAgent.Click += LblFindAgent_Click;
                preview.LblFindSpecialist.Click += LblFindSpecialist_Click;
                preview.LblSendSessionId.Click += LblSendSessionId_Click;
                // The empty service code leaves the tab untagged, so FindServiceDoc can find it
                // only by caption and the closing handler ignores it.
                dockPrincipal = CreateDocument(string.Empty, GetMessage("Principal"));
                dockPrincipal.Image = Resources.inicio;
                dockPrincipal.Controls.Add(preview);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Creates the agent list, wires menu items 0, 1, 3, 4, 6 and 8 to inventory, chat, remote
        /// control, file transfer, search and refresh, and auto-hides the panel at the left edge.
        /// These positions have to match CtrAgentList's menu order.
        /// </summary>
        private void InitializeAgentList()
        {
            try
            {
                ctrAgentList = new CtrAgentList { Dock = DockStyle.Fill };
                ctrAgentList.Menu.Items[0].Click += ctrAgentListInventory_Click;
                ctrAgentList.Menu.Items[1].Click += ctrAgentListChat_Click;
                ctrAgentList.Menu.Items[3].Click += ctrAgentListRemoteControl_Click;
                ctrAgentList.Menu.Items[4].Click += ctrAgentListFileTransfer_Click;
                ctrAgentList.Menu.Items[6].Click += ctrAgentListFindAgent_Click;
                ctrAgentList.Menu.Items[8].Click += ctrAgentListRefresh_Click;
                ctrAgentList.AgentListBox.DoubleClick += ctrAgentListBox_DoubleClick;
                ctrAgentList.SearchButton.Click += ctrAgentList_SearchButton_Click;
                ctrAgentList.UpdateAgentsButton.Click += CtrAgentList_UpdateAgentsButton_Click;
                dockAgentList = CreatePanel(GetMessage("AgentList"), DockPosition.Left);
                dockAgentList.Controls.Add(ctrAgentList);
                dockAgentList.Image = Resources.agente_on;
                dockAgentList.AutoSize = true;
                // Fixed width the panel has when it slides out from auto-hide.
                dockAgentList.Width = 250;
                dockAgentList.AutoHide();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Same reset and request as the list menu's refresh item. The wait cursor is shown only
        /// while this handler runs.
        /// </summary>
        private void CtrAgentList_UpdateAgentsButton_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            ctrAgentList.AgentListBox.Items.Clear();
            ctrAgentList.SearchTextBox.Text = string.Empty;
            ctrAgentList.IsSearching = false;
            SenderBusinessController.RequestOnlineAgentsList();
            tsslLastAgentUpdate.Text = string.Format(GetMessage("LastAgentListUpdate"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
            UseWaitCursor = false;
        }

        /// <summary>
        /// Creates the specialist list, wires menu items 0, 2 and 4 to chat, search and refresh,
        /// and docks it with the agent list.
        /// </summary>
        private void InitializeConsoleList()
        {
            try
            {
                ctrConsoleList = new CtrConsoleList { Dock = DockStyle.Fill };
                ctrConsoleList.Menu.Items[0].Click += ctrConsoleListChat_Click;
                ctrConsoleList.Menu.Items[2].Click += ctrConsoleListFind_Click;
                ctrConsoleList.Menu.Items[4].Click += ctrConsoleListRefresh_Click;
                ctrConsoleList.ConsoleListBox.DoubleClick += ctrConsoleListBox_DoubleClick;
                dockConsoleList = CreatePanel(GetMessage("SpecialistList"), DockPosition.Left);
                dockConsoleList.Controls.Add(ctrConsoleList);
                dockConsoleList.Image = Resources.especialista_on;
                dockConsoleList.AutoSize = true;
                dockConsoleList.Width = 250;
                // Fill docking places the agent list and the specialist list in one tabbed group
                // at the left.
                radDock.DockWindow(dockAgentList, dockConsoleList, DockPosition.Fill);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Every BtnAction item is wired to the same handler, which works out the action from the
        /// item's index.
        /// </summary>
        private void InitializeInventoryControl()
        {
            try
            {
                ctrInventory = new CtrInventory { Dock = DockStyle.Fill };
                foreach (RadItem item in ctrInventory.BtnAction.Items)
                {
                    // Items added to BtnAction later would not be wired here.
                    item.Click += BtnAction_Click;
                }
                dockInventory = CreatePanel(GetMessage("Inventory"), DockPosition.Right);
                dockInventory.Controls.Add(ctrInventory);
                dockInventory.Image = Resources.inventario_agente;
                dockInventory.AutoSize = true;
                dockInventory.AutoHide();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// The log box is read-only with a vertical scroll bar. AddLog keeps the caret at the end.
        /// The panel starts auto-hidden at the bottom.
        /// </summary>
        private void InitializeOutput()
        {
            try
            {
                logTextBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, ReadOnly = true, BackColor = SystemColors.Window, Dock = DockStyle.Fill };
                dockOutput = CreatePanel(GetMessage("Output"), DockPosition.Bottom);
                dockOutput.Controls.Add(logTextBox);
                dockOutput.Image = Resources.information;
                dockOutput.AutoHide();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        #endregion

        #region Properties

        public IConfiguration Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }

        public ISenderBusinessController SenderBusinessController
        {
            get { return senderBusinessController; }
            set { senderBusinessController = value; }
        }

        /// <summary>
        /// Every get creates a new FrmNotify owned by this form and kept out of the taskbar, so a
        /// value set through the setter is replaced on the next read.
        /// </summary>
        public FrmNotify FormNotify
        {
            get
            {
                frmNotify = new FrmNotify(Configuration)
                                {
                                    Owner = this,
                                    ShowInTaskbar = false
                                };
                return frmNotify;
            }
            set { frmNotify = value; }
        }

        /// <summary>
        /// Every get creates a new owned FrmAbout, so a value set through the setter is replaced on
        /// the next read.
        /// </summary>
        public FrmAbout FormAbout
        {
            get
            {
                frmAbout = new FrmAbout { Owner = this };
                return frmAbout;
            }
            set
            {
                frmAbout = value;
            }
        }

        /// <summary>
        /// Created on first use. Entries are never removed in this form, and LoadChat replaces them
        /// when the stored form has been disposed.
        /// </summary>
        public SortedList<string, object> ChatsForms
        {
            get
            {
                if (chatsForms == null) chatsForms = new SortedList<string, object>();
                return chatsForms;
            }
        }

        /// <summary>
        /// Created on first use. Filled by CloseDocument and ShowResponseStartService, and emptied
        /// by timerDocuments_Tick after it closes every window in it.
        /// </summary>
        public List<DocumentWindow> DocumentWindows
        {
            get
            {
                if (dockWindows == null) dockWindows = new List<DocumentWindow>();
                return dockWindows;
            }
        }

        /// <summary>
        /// Created on first use. Holds remote control tabs being retried. Entries are removed on a
        /// successful start or once retries run out.
        /// </summary>
        private List<DocumentWindow> ReconnectWindows
        {
            get
            {
                if (reconnectWindows == null) reconnectWindows = new List<DocumentWindow>();
                return reconnectWindows;
            }
        }

        /// <summary>
        /// Set from the credentials passed to the runtime constructor.
        /// </summary>
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        #endregion

        #region Delegates

        /// <summary>
        /// Shows an agent's inventory in the inventory panel, refreshes that agent in the list,
        /// brings the panel forward and logs the agent code.
        /// </summary>
        public void LoadInventory(AgentSession agentSession)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the calling thread waits until the UI thread has run
                // this call.
                Invoke(new LoadInventoryDelegate(LoadInventory), agentSession);
                return;
            }
            try
            {
                // Only Avaliable shows the active icon here. LoadSessionInfo works the other way
                // round and shows the inactive icon only for Unavaliable.
                Bitmap stateImage = agentSession.State == ServiceState.Avaliable ? Resources.estado_activo : Resources.estado_inactivo;
                ctrInventory.LoadInventory(agentSession, stateImage);
                ctrAgentList.UpdateUser(agentSession);
                radDock.ActivateWindow(dockInventory);
                AddLog(string.Format(GetMessage("Notification") + GetMessage("LoadInventory"), agentSession.SessionCode), true);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Requests an agent's inventory. Unlike the callbacks around it, it does not marshal to
        /// the UI thread. GetSessionPassword calls it for agents not yet known.
        /// </summary>
        public void GetInventory(string agentSessionCode)
        {
            try
            {
                SenderBusinessController.RequestAgentInventory(agentSessionCode);
            }
            catch (Exception ex)
            {
                
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Loads one received package of the agent list into the list control. totalpackages and
        /// numpackages are used only in the log line. For example, 20 agents in package 2 of 5 are
        /// logged with 20, 2 and 5.
        /// </summary>
        public void LoadAgentList(int totalpackages, int numpackages, SortedList<string, AgentSession> agentsList)
        {
            // The list control was created on the UI thread like the form, so checking it has the
            // same effect as checking the form.
            if (ctrAgentList.InvokeRequired)
            {

                Invoke(new LoadAgentListDelegate(LoadAgentList), totalpackages, numpackages, agentsList);

                return;
            }
            try
            {
                ctrAgentList.LoadList(agentsList);
                // Enablement follows the stored Configuration.AgentList, not the package just
                // received.
                rmiViewInventories.Enabled = Configuration.AgentList.Count > 0;
                AddLog(GetMessage("Notification") + string.Format(GetMessage("LoadAgentList"), agentsList.Count, numpackages, totalpackages), true);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Reports a general error. The text is looked up by the enum name and falls back to
        /// "UnknownError" when the lookup is empty. It is logged as code and text; for example, a
        /// value of 7 with text M appears as "7: M". The same text appears in a popup and in the
        /// Warnings log category.
        /// </summary>
        public void ShowError(ErrorsCode errorCode)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowErrorDelegate(ShowError), errorCode);
                return;
            }
            string messageError = GetMessage(errorCode.ToString()) != string.Empty ? GetMessage(errorCode.ToString()) : GetMessage("UnknownError");
            AddLog(string.Format(GetMessage("ShowError"),(int)errorCode+": "+messageError), true);
            ShowNotification(messageError);
            Logger.Write(((int)errorCode+": "+messageError), "Warnings", 4, 101, TraceEventType.Information, "ShowError");
            // After an error has been shown, CloseConnection no longer closes the window when the
            // server drops.
            userClose = true;
        }

        /// <summary>
        /// Same as ShowError, but sessionId is passed as an extra argument to the "ShowError"
        /// template. string.Format ignores it unless that template has a {1} placeholder.
        /// </summary>
        public void ShowUserError(ErrorsCode errorCode, string sessionId)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowUserErrorDelegate(ShowUserError), errorCode, sessionId);
                return;
            }
            string messageError = GetMessage(errorCode.ToString()) != string.Empty ? GetMessage(errorCode.ToString()) : GetMessage("UnknownError");
            AddLog(string.Format(GetMessage("ShowError"), (int)errorCode + ": " + messageError, sessionId), true);
            ShowNotification(messageError);
            Logger.Write(((int)errorCode + ": " + messageError), "Warnings", 4, 101, TraceEventType.Information, "ShowUserError");
            userClose = true;
        }

        /// <summary>
        /// Handles the server's answer to a start request. For a remote control tab queued for
        /// reconnection, a failure with retries left increments RetryCount, clears InProgress and
        /// restarts the retry timer. Success removes the tab from the queue. Failure with no
        /// retries left removes it and hands it to timerDocuments for closing.
        /// </summary>
        public void ShowResponseStartService(string agentSessionCode, string sessionId, string serviceCode, ErrorsCode errorCode)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowStartServiceErrorDelegate(ShowResponseStartService), agentSessionCode, sessionId, serviceCode, errorCode);
                return;
            }

            // Matches queued tabs by agent session code only, whatever service the answer is for.
            DocumentWindow window = ReconnectWindows.Find(r => r.Tag != null && ((SessionInfo) r.Tag).AgentSessionId == agentSessionCode);
            if (window != null)
            {
                var data = (SessionInfo) window.Tag;
                // Example with MAX_RETRY_COUNT 10: failures at RetryCount 0 to 9 lead to another
                // try, and the failure after RetryCount reaches 10 ends retrying.
                if (errorCode != ErrorsCode.NoError && data.CanRetry)
                {
                    data.RetryCount++;
                    data.InProgress = false;
                    timerServiceReconnection.Start();
                }
                else if (errorCode == ErrorsCode.NoError || !data.CanRetry)
                {
                    ReconnectWindows.Remove(window);
                    if (!data.CanRetry)
                    {
                        DocumentWindows.Add(window);
                        timerDocuments.Start();
                    }
                    // Clearing window lets the error report below run for a final failure, while a
                    // success with NoError still skips it.
                    window = null;
                }
            }

            // Any failure that did not end in a retry is reported. Any code other than remote
            // control is named as file transfer.
            if (window == null && errorCode != ErrorsCode.NoError)
            {
                string messageError = GetMessage(errorCode.ToString()) != string.Empty ? GetMessage(errorCode.ToString()) : GetMessage("UnknownError");
                AddLog(string.Format(GetMessage("ShowResponseStartService"),
                                     serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ? GetMessage("RemoteControl") : GetMessage("FileTransfer"),
                                     sessionId, agentSessionCode, (int) errorCode + ": " + messageError), true);
                ShowNotification(messageError);
                Logger.Write(((int)errorCode + ": " + messageError), "Warnings", 4, 101, TraceEventType.Information, "ShowResponseStartService");
            }
        }

        /// <summary>
        /// Applies an agent's availability change. The inventory panel's state is updated without
        /// any agent code being passed. An unavailable agent is removed from the list, and an
        /// available one is added or refreshed from a new AgentSession built from the arguments.
        /// </summary>
        public void ShowAgentState(ServiceState serviceState, string agentSessionCode, string userName,AgentSession.OsCodes oscode)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowAgentStateDelegate(ShowAgentState), serviceState, agentSessionCode, userName,oscode);
                return;
            }
            try
            {
                Bitmap stateImage = serviceState == ServiceState.Avaliable ? Resources.estado_activo : Resources.estado_inactivo;
                ctrInventory.UpdateState(serviceState, stateImage);
                if (serviceState == ServiceState.Unavaliable) ctrAgentList.RemoveUser(agentSessionCode);
                else
                {
                    AgentSession agentSession = new AgentSession { SessionCode = agentSessionCode, UserName = userName, State = ServiceState.Avaliable, OSCode = oscode };
                    ctrAgentList.UpdateUser(agentSession);
                }
                rmiViewInventories.Enabled = Configuration.AgentList.Count > 0;
                AddLog(string.Format(GetMessage("Notification") + GetMessage("ShowAgentState"), agentSessionCode, serviceState), true);
                // The popup depends on the NewAgent setting. The log entry is written either way.
                if (Configuration.NotifyConfig.NewAgent) ShowNotification(string.Format(GetMessage("ShowAgentState"), 
                    agentSessionCode,serviceState));

            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Applies a specialist's availability change. Removal uses the user name, while an
        /// addition builds a ConsoleSession keyed by the session id. Open remote control tabs then
        /// get their transfer menus rebuilt.
        /// </summary>
        public void ShowSpecialistState(ServiceState serviceState, string specialistUserName, string sessionId)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowSpecialistStateDelegate(ShowSpecialistState), serviceState, specialistUserName, sessionId);
                return;
            }
            try
            {
                if (serviceState == ServiceState.Unavaliable) ctrConsoleList.RemoveUser(specialistUserName);
                else
                {
                    ConsoleSession consoleSession = new ConsoleSession { SessionCode = sessionId, UserName = specialistUserName};
                    ctrConsoleList.UpdateUser(consoleSession);
                }
                UpdateConsoleList();
                AddLog(string.Format(GetMessage("Notification")+GetMessage("ShowSpecialistState"), specialistUserName, sessionId, serviceState), true);
                // The popup depends on the NewSpecialist setting. The log entry is written either
                // way.
                if (Configuration.NotifyConfig.NewSpecialist) ShowNotification(string.Format(GetMessage("ShowSpecialistState"),
                    specialistUserName, sessionId, serviceState));
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Logs and shows the "ShowDoubleSpecialistSession" message. No notification setting gates
        /// this popup apart from the sound and visual switches checked inside ShowNotification.
        /// </summary>
        public void ShowDoubleSpecialistSession()
        {
            if (InvokeRequired)
            {
                Invoke(new ShowDoubleSpecialistSessionDelegate(ShowDoubleSpecialistSession));
                return;
            }
            AddLog(GetMessage("Notification") + GetMessage("ShowDoubleSpecialistSession"),true);
            ShowNotification(GetMessage("ShowDoubleSpecialistSession"));
        }

        /// <summary>
        /// Sends another remote control start request for the agent, but only while its remote
        /// control tab is still open. It uses the stored password and returns true in every path,
        /// including after marshaling through Invoke.
        /// </summary>
        public bool RetryConnection(string agentSessionCode)
        {
            if (InvokeRequired)
            {
                Invoke(new RetryConnectionDelegate(RetryConnection), agentSessionCode);
                return true;
            }
            DocumentWindow window = FindServiceDoc(Configuration.ServiceConfig.RemoteControlCode, agentSessionCode);
            if (window != null)
                senderBusinessController.RequestStartService(agentSessionCode, Configuration.ServiceConfig.RemoteControlCode, Configuration.AgentList[agentSessionCode].SessionPassword);
            return true;
        }

        /// <summary>
        /// Handles an agent's request to start remote control or file transfer. Other service codes
        /// are ignored. The log entry and optional popup come first, then a modal OK/Cancel box. OK
        /// starts the service as if the user had chosen it, and Cancel tells the server through
        /// NotifyAgentRequestToStartService.
        /// </summary>
        public void ShowAgentRequestToStartService(string agentSessionCode, string serviceCode)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowAgentRequestToStartServiceDelegate(ShowAgentRequestToStartService), agentSessionCode, serviceCode);
                return;
            }
            try
            {
                if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) || serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode))
                {
                    string serviceName = serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ? GetMessage("RemoteControl") : GetMessage("FileTransfer");
                    string messageError = string.Format(GetMessage("ShowAgentRequestToStartService"), agentSessionCode, serviceName);
                    AddLog(GetMessage("Notification") + messageError, true);
                    if (Configuration.NotifyConfig.RequestService) ShowNotification(messageError);
                    // The modal box holds this UI-thread call, and therefore the Invoke caller,
                    // until the user answers.
                    DialogResult dialogResult = Notification(messageError, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.OK)
                    {
                        if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode)) LoadRemoteControl(agentSessionCode);
                        else if (serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode)) LoadFileTransfer(agentSessionCode);
                    }
                    else SenderBusinessController.NotifyAgentRequestToStartService(agentSessionCode, serviceCode);
                    
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Handles the outcome of a start request. On success it builds the remote control or file
        /// transfer tab for the returned service session. On failure it clears the agent's stored
        /// password, so the next attempt prompts again, then logs and notifies.
        /// </summary>
        public void ShowProblemStartService(string agentSessionCode, string serviceSessionCode, string serviceCode, ErrorsCode errorCode)
        {

            if (InvokeRequired)
            {
                Invoke(new ShowProblemStartServiceDelegate(ShowProblemStartService), agentSessionCode, serviceSessionCode, serviceCode, errorCode);
                return;
            }
            try
            {
                if (errorCode == ErrorsCode.NoError)
                {
                    if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode)) StartRemoteControl(agentSessionCode, serviceSessionCode);
                    else if (serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode)) StartFileTransfer(agentSessionCode, serviceSessionCode);
                }
                else
                {
                    // Throws if the agent has no entry in AgentList. The catch below then reports
                    // it and nothing else in this branch runs.
                    Configuration.AgentList[agentSessionCode].SessionPassword = string.Empty;
                    string serviceName = serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ? GetMessage("RemoteControl") : GetMessage("FileTransfer");
                    string messageError = GetMessage(errorCode.ToString()) != string.Empty ? GetMessage(errorCode.ToString()) : GetMessage("UnknownError");
                    string logMessage = string.Format(GetMessage("ShowProblemStartService"), serviceName, agentSessionCode, (int)errorCode + ": " + messageError);
                    AddLog(GetMessage("Notification") + logMessage, true);
                    if (Configuration.NotifyConfig.RequestService) ShowNotification(logMessage);
                    Logger.Write(((int)errorCode + ": " + messageError), "Warnings", 4, 101, TraceEventType.Information, "ShowProblemStartService");
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Handles a specialist's request for this console to start a service for an agent. The
        /// service code is not checked: any code other than remote control is named file transfer,
        /// and OK with an unknown code starts nothing. Cancel replies through
        /// NotifySendStartService.
        /// </summary>
        public void ShowSendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowSendStartServiceDelegate(ShowSendStartService), specialistSessionCode, agentSessionCode, serviceCode);
                return;
            }
            try
            {
                string serviceName = serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ? GetMessage("RemoteControl") : GetMessage("FileTransfer");
                string logMessage = string.Format(GetMessage("ShowSendStartService"), specialistSessionCode, serviceName, agentSessionCode);
                AddLog(GetMessage("Notification") + logMessage, true);   
                if (Configuration.NotifyConfig.RequestService) ShowNotification(logMessage);
                
                // Modal, so the Invoke caller waits until the user answers.
                DialogResult dialogResult = Notification(logMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.OK)
                {
                    if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode)) LoadRemoteControl(agentSessionCode);
                    else if (serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode)) LoadFileTransfer(agentSessionCode);
                }
                else SenderBusinessController.NotifySendStartService(specialistSessionCode,agentSessionCode, serviceCode);
                
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Reports that a specialist's service start for an agent did not happen. Only the two
        /// known service codes are logged and notified. Others are ignored.
        /// </summary>
        public void ShowNotStartService(string specialistSessionCode, string agentSessionCode, string serviceCode, ErrorsCode errorCode)
        {
            if (InvokeRequired)
            {
                Invoke(new ShowNotStartServiceDelegate(ShowNotStartService), specialistSessionCode, agentSessionCode, serviceCode, errorCode);
                return;
            }
            try
            {
                if (serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) || serviceCode.Equals(Configuration.ServiceConfig.FileTransferCode))
                {
                    string serviceName = serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ? GetMessage("RemoteControl") : GetMessage("FileTransfer");
                    string messageError = GetMessage(errorCode.ToString()) != string.Empty ? GetMessage(errorCode.ToString()) : GetMessage("UnknownError");
                    string logMessage = string.Format(GetMessage("ShowNotStartService"), specialistSessionCode, serviceName, agentSessionCode, (int)errorCode + ": " + messageError);
                    AddLog(GetMessage("Notification") + logMessage, true);
                    if (Configuration.NotifyConfig.RequestService) ShowNotification(logMessage);
                    Logger.Write(((int)errorCode + ": " + messageError), "Warnings", 4, 101, TraceEventType.Information, "ShowNotStartService");
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }


        /// <summary>
        /// Reports a failed specialist service sign-in. Success is silent. The log line reuses the
        /// "ShowResponseStartService" template and Logger title, so these entries look like start
        /// service responses.
        /// </summary>
        public void ShowResponseSpecialistServiceSignIn(string sessionId,string serviceCode,string serviceSessionId, ErrorsCode errorCode)
        {

            if (InvokeRequired)
            {
                Invoke(new ShowResponseSpecialistServiceSignInDelegate(ShowResponseSpecialistServiceSignIn), sessionId, serviceCode, serviceSessionId, errorCode);
                return;
            }
            try
            {
                if (errorCode != ErrorsCode.NoError)
                {
                    string messageError = GetMessage(errorCode.ToString()) != string.Empty ? GetMessage(errorCode.ToString()) : GetMessage("UnknownError");

                    AddLog(string.Format(GetMessage("ShowResponseStartService"),
                        serviceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) ? GetMessage("RemoteControl") : GetMessage("FileTransfer"),
                        sessionId, serviceSessionId, (int)errorCode + ": " + messageError), true);

                    ShowNotification(messageError);
                    Logger.Write(((int)errorCode + ": " + messageError), "Warnings", 4, 101, TraceEventType.Information, "ShowResponseStartService");
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Reloads the specialist list from Configuration.ConsoleList rather than from the
        /// arguments, which only feed the log line. It then rebuilds the transfer menus of open
        /// remote control tabs.
        /// </summary>
        public void LoadConsoleList(int totalpackages, int numpackages,int consoleCount)
        {
            if (InvokeRequired)
            {
                Invoke(new LoadConsoleListDelegate(LoadConsoleList), totalpackages, numpackages, consoleCount);
                return;
            }
            try
            {
                ctrConsoleList.LoadList(Configuration.ConsoleList);
                UpdateConsoleList();
                string logMessage = string.Format(GetMessage("LoadConsoleList"), consoleCount ,numpackages, totalpackages);
                AddLog(GetMessage("Notification") + logMessage, true);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Logs an incoming specialist chat, shows a popup when ChatSpecialist is on and routes the
        /// text to the chat window for that sender.
        /// </summary>
        public void LoadSpecialistReply(string specialistSender, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new LoadSpecialistReplyDelegate(LoadSpecialistReply), specialistSender, message);
                return;
            }
            try
            {
                string logMessage = string.Format(GetMessage("LoadChat"),GetMessage(WhoDataType.Specialist.ToString()), specialistSender);
                AddLog(GetMessage("Notification") + logMessage, true);
                if (Configuration.NotifyConfig.ChatSpecialist)ShowNotification(logMessage);
                LoadChat(WhoDataType.Specialist, specialistSender, message);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Logs an incoming agent chat, shows a popup when ChatAgent is on and routes the text to
        /// the chat window for that sender.
        /// </summary>
        public void LoadAgentReply(string agentSender, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new LoadAgentReplyDelegate(LoadAgentReply), agentSender, message);
                return;
            }
            try
            {
                string logMessage = string.Format(GetMessage("LoadChat"), GetMessage(WhoDataType.Agent.ToString()), agentSender);
                AddLog(GetMessage("Notification") + logMessage, true);
                if (Configuration.NotifyConfig.ChatAgent)ShowNotification(logMessage);
                LoadChat(WhoDataType.Agent, agentSender, message);
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// Closes the window when the server connection ends, unless userClose is already set by a
        /// user close, FormClosing or an earlier reported error.
        /// </summary>
        public void CloseConnection()
        {
            if (InvokeRequired)
            {
                Invoke(new CloseConnectionDelegate(CloseConnection));
                return;
            }
            try
            {
                if (!userClose)
                {
                    AddLog(GetMessage("Notification") + GetMessage("CloseConnection"), true);
                    Close();
                }
            }
            catch (ObjectDisposedException ex)
            {
                // A form that is already disposed is only passed to the exception policy. Nothing
                // is shown.
                ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
            }
        }

        #endregion

        /// <summary>
        /// Builds or reuses the remote control tab for the agent. Steps in order: tag the tab with
        /// a new SessionInfo, set the tooltip to the agent's user name, create the control for the
        /// service session, give it the container, add it to the tab, set BaseForm, start the
        /// session, then fill its transfer menu.
        /// </summary>
        private void StartRemoteControl(string agentSessionCode, string sessionId)
        {
            try
            {
                DocumentWindow tab = CreateDocument(Configuration.ServiceConfig.RemoteControlCode, agentSessionCode);
                SessionInfo info = new SessionInfo { AgentSessionId = agentSessionCode, ServiceCode = Configuration.ServiceConfig.RemoteControlCode };
                // A reused tab gets a fresh SessionInfo, so its RetryCount and InProgress start
                // over at 0 and false.
                tab.Tag = info;
                // Requires the agent to be in Configuration.AgentList. A missing entry throws and
                // is reported by the catch below.
                tab.TabStripItem.ToolTipText = Configuration.AgentList[agentSessionCode].UserName;
                CtrRemoteControl ctrRemoteControl = new CtrRemoteControl(Configuration, sessionId, this);
                ctrRemoteControl.assignController(ref container);
                ctrRemoteControl.AgentSessionId = agentSessionCode;
                ctrRemoteControl.Dock = DockStyle.Fill;
                tab.Controls.Add(ctrRemoteControl);
                ctrRemoteControl.BaseForm = tab;
                ctrRemoteControl.StartSession();
                LoadTransferList(ctrRemoteControl);
            }
            catch (Exception ex)
            {
                bool isLethal = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (isLethal)
                {
                    SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Rebuilds the transfer submenu from Configuration.ConsoleList and disables it when the
        /// list is empty. Each item is captioned with the session code and user name, for example
        /// "S1 - user1". It is named after the specialist's session code and tagged with the tab's
        /// agent session id.
        /// </summary>
        private void LoadTransferList(CtrRemoteControl ctrRemoteControl)
        {
            try
            {
                ctrRemoteControl.MenuTransfer.DropDownItems.Clear();
                ctrRemoteControl.MenuTransfer.Enabled = Configuration.ConsoleList.Count > 0;
                foreach (ConsoleSession s in Configuration.ConsoleList.Values)
                {
                    
                    System.Windows.Forms.ToolStripMenuItem menuItem = new System.Windows.Forms.ToolStripMenuItem(s.SessionCode+" - "+ s.UserName);
                    menuItem.Name = s.SessionCode;
                    menuItem.Tag = ctrRemoteControl.AgentSessionId;
                    ctrRemoteControl.MenuTransfer.DropDownItems.Add(menuItem);  
                    // The item is looked up again by its name to attach the handler. With
                    // duplicate session codes the lookup returns the first item that has that
                    // name.
                    ctrRemoteControl.MenuTransfer.DropDownItems[s.SessionCode].Click += ctrRemoteControl_Click;
                }
            }
            catch (Exception ex)
            {
                bool isLethal = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (isLethal)
                {
                    SenderBusinessController.CloseConnection();
                }
            }
        }
        /// <summary>
        /// Asks the server to hand this agent's remote control to the chosen specialist. The agent
        /// id comes from the item's Tag and the specialist's session code from its Name.
        /// </summary>
        private void ctrRemoteControl_Click(object sender, EventArgs e)
        {
            if (sender is System.Windows.Forms.ToolStripMenuItem)
            {
                string  agentSessionCode = (string)((System.Windows.Forms.ToolStripMenuItem)sender).Tag;    
                SenderBusinessController.RequestSendStartService(agentSessionCode,((System.Windows.Forms.ToolStripMenuItem)sender).Name, Configuration.ServiceConfig.RemoteControlCode);    
            }
        }

        /// <summary>
        /// Same steps as StartRemoteControl for file transfer, except that the control is created
        /// before the tab and there is no tooltip or transfer menu.
        /// </summary>
        private void StartFileTransfer(string agentSessionCode,string serviceSessionCode)
        {
            try
            {
                CtrFileTransfer ctrFileTransfer = new CtrFileTransfer(Configuration, serviceSessionCode, this);
                DocumentWindow tab = CreateDocument(Configuration.ServiceConfig.FileTransferCode, agentSessionCode);
                SessionInfo info = new SessionInfo { AgentSessionId = agentSessionCode, ServiceCode = Configuration.ServiceConfig.FileTransferCode };
                tab.Tag = info;
                ctrFileTransfer.Dock = DockStyle.Fill;
                tab.Controls.Add(ctrFileTransfer);
                ctrFileTransfer.BaseForm = tab;
                ctrFileTransfer.StartSession();
            }
            catch (Exception ex)
            {
                bool isLethal = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (isLethal)
                {
                    SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// Looks up msgCode in FrmLogin's assembly, not this one, and shows it in a modal box
        /// captioned with the product name.
        /// </summary>
        private DialogResult NotificationMessage(string msgCode, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            string message = MessageLoader.ShowMessages(typeof(FrmLogin).Assembly, msgCode);
            return MessageBox.Show(this, message, Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Shows already-built text in a modal box captioned with the product name.
        /// </summary>
        private DialogResult Notification(string message, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            return MessageBox.Show(this, message, Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        /// <summary>
        /// Looks up localized text in this form's assembly. Callers treat an empty result as "no
        /// such message" and fall back to "UnknownError".
        /// </summary>
        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmMain).Assembly, msgCode);
        }

        /// <summary>
        /// Appends a timestamped line, then moves the caret to the end and scrolls so the newest
        /// entry stays visible. For example, text "Hi" at 14:03:22 with newLine true appends
        /// "[14:03:22]:Hi " followed by CRLF. The whole Text is rebuilt on each call.
        /// </summary>
        private void AddLog(string text, bool newLine)
        {
            logTextBox.Text += string.Format("[{0}]:{1} {2}", DateTime.Now.ToString("HH:mm:ss"), text, (newLine ? "\r\n" : ""));
            logTextBox.Select(logTextBox.Text.Length, 0);
            logTextBox.ScrollToCaret();
        }

        /// <summary>
        /// Plays the alarm and shows a popup, each only when its setting is on. Clicking the popup
        /// or its label brings this window back.
        /// </summary>
        private void ShowNotification(string message)
        {
            try
            {
                if (Configuration.NotifyConfig.EnableSound) SoundAlarm.Play();
                if (Configuration.NotifyConfig.EnableVisual)
                {
                    Renlaza.DRAMEVAN.UI.Controls.PopupNotify popupNotify = new Renlaza.DRAMEVAN.UI.Controls.PopupNotify();
                    popupNotify.Click += popupNotify_Click;
                    popupNotify.NotifyMessageLabel.Click += popupNotify_Click;
                    popupNotify.Show(Application.ProductName, message, Resources.logo48, Resources.dramevan_bg, BackColor);
                }
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// A minimized window is hidden by FrmMain_Resize, so it has to be restored before it can
        /// be seen. Otherwise the form is only brought forward.
        /// </summary>
        private void popupNotify_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized) RestoreWindow();
            else BringToFront();
        }

        /// <summary>
        /// Applies localized captions to the menu items and to BtnAction items 0, 1, 3 and 4. It
        /// needs BuildLayout to have created ctrInventory first.
        /// </summary>
        private void LoadRadMenu()
        {
            try
            {
                rmiConection.Text = GetMessage("rmiConection");
                rmiHelp.Text = GetMessage("rmiHelp");
                rmiExit.Text = GetMessage("rmiExit");
                rmiHelper.Text = GetMessage("rmiHelper");
                rmiOnlineHelper.Text = GetMessage("rmiOnlineHelper");
                rmiFeedback.Text = GetMessage("rmiFeedback");
                rmiLogFiles.Text = GetMessage("rmiLogFiles");
                rmiAbout.Text = GetMessage("rmiAbout");
                rmiFindAgent.Text = GetMessage("rmiFindAgent");
                rmiFindSpecialist.Text = GetMessage("rmiFindSpecialist");
                rmiView.Text = GetMessage("rmiView");
                rmiStatusBar.Text = GetMessage("rmiStatusBar");
                rmiInventory.Text = GetMessage("rmiInventory");
                rmiViewInventories.Text = GetMessage("rmiViewInventories");
                rmiOutput.Text = GetMessage("rmiOutput");
                rmiNotifications.Text = GetMessage("rmiNotifications");
                ctrInventory.BtnAction.Items[0].Text = GetMessage("rmiFindAgent");
                ctrInventory.BtnAction.Items[1].Text = GetMessage("rmiChat");
                ctrInventory.BtnAction.Items[3].Text = GetMessage("rmiRemoteControl");
                ctrInventory.BtnAction.Items[4].Text = GetMessage("rmiFileTransfer");
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        #region Events

        /// <summary>
        /// Minimizing hides the form, leaving only the tray icon. Any other state is remembered so
        /// RestoreWindow can return to it.
        /// </summary>
        private void FrmMain_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == WindowState)
            {
                Hide();
                return;
            }
            actualState = WindowState;
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        private void tsmiRestore_Click(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        /// <summary>
        /// Shows the form, reapplies the remembered state and brings the open form named like this
        /// one to the front.
        /// </summary>
        private void RestoreWindow()
        {
            Show();
            WindowState = actualState;
            Application.OpenForms[Name].BringToFront();
        }

        private void tsmiClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsmiHide_Click(object sender, EventArgs e)
        {
            // Setting Minimized triggers FrmMain_Resize, which then hides the form.
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Disposes every document tab, stops the keep-alive timer, sets userClose so a
        /// CloseConnection callback caused by the disconnect does not call Close again, then tells
        /// the server. The close itself is never cancelled.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                foreach (DockWindow window in documentContainer1.DockManager.DocumentManager.DocumentArray)
                {
                    DocumentWindow tab = (DocumentWindow)window;
                    tab.Dispose();
                }
                timer.Enabled = false;
                userClose = true;
                SenderBusinessController.SendCloseConnection();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        /// <summary>
        /// The first RestoreWindow uses the initial Maximized state. The list requests go out on a
        /// separate thread so the window can paint while they are sent.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                RestoreWindow();
                Thread thread = new Thread(RequestGetLists);
                thread.Start();
            }
            catch (Exception ex)
            {
                if (ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy"))
                {
                    NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                }
            }
        }

        #endregion

        /// <summary>
        /// Retry limit read by every SessionInfo.CanRetry. The default of 10 is replaced by the
        /// configured RetryCounter in the runtime constructor.
        /// </summary>
        public static int MAX_RETRY_COUNT = 10;
        /// <summary>
        /// Called when a service tab's session ends. With retry set, a remote control tab not yet
        /// queued is added to ReconnectWindows, and an already queued one uses up one retry. Once
        /// retries run out, or when retry is false, the tab goes to DocumentWindows for
        /// timerDocuments to close.
        /// </summary>
        public void CloseDocument(DocumentWindow window, bool retry)
        {
            if (InvokeRequired)
            {
                Invoke(new CloseDocumentDelegate(CloseDocument), window, retry);
                return;
            }
            DocumentWindow reconnectWindow = null;
            var data = (SessionInfo)window.Tag;
            // Only remote control tabs are looked up in the queue. For any other service,
            // reconnectWindow stays null.
            if (data.ServiceCode.Equals(Configuration.ServiceConfig.RemoteControlCode))
                reconnectWindow = ReconnectWindows.Find(r => r.Tag != null && ((SessionInfo) r.Tag).AgentSessionId == data.AgentSessionId);
            if (retry)
            {
                if (reconnectWindow == null)
                {
                    ReconnectWindows.Add(window);
                }
                else if (data.CanRetry) data.RetryCount++;
                else
                {
                    ReconnectWindows.Remove(reconnectWindow);
                    retry = false;
                }
            }

            if (!retry)
            {
                DocumentWindows.Add(window);
                timerDocuments.Start();
            }
            else
            {
                // Starting an already running timer has no further effect, so repeated drops do
                // not stack timers.
                timerServiceReconnection.Start();
            }
        }

        /// <summary>
        /// Shows the modal reconnecting dialog once. While it is open, this call and the thread
        /// that invoked it wait until the dialog closes.
        /// </summary>
        public void ShowReconnecting()
        {
            if (InvokeRequired)
            {
                Invoke(new ShowConnectingDelegate(ShowReconnecting));
                return;   
            }

            // The null check stops a second dialog from opening while one is shown.
            if (frmReconnecting == null)
            {
                frmReconnecting = new FrmReconnecting(SenderBusinessController, this);
                frmReconnecting.ShowDialog(this);    
            }
        }

        /// <summary>
        /// Closes and disposes the reconnecting dialog and resets the field so ShowReconnecting can
        /// open a new one. It expects ShowReconnecting to have opened the dialog first.
        /// </summary>
        public void HideReconnecting()
        {
            if (InvokeRequired)
            {
                Invoke(new ShowConnectingDelegate(HideReconnecting));
                return;
            }
            frmReconnecting.Close();
            frmReconnecting.Dispose();
            frmReconnecting = null;                
        }

        /// <summary>
        /// Closes the window on the UI thread. It reuses ShowConnectingDelegate because that
        /// delegate has the same parameterless signature.
        /// </summary>
        public void CloseWindow()
        {
            if (InvokeRequired)
            {
                Invoke(new ShowConnectingDelegate(CloseWindow));
                return;
            }
            Close();
        }

        /// <summary>
        /// Sends a keep-alive only while the controller reports a connection. Otherwise the tick
        /// does nothing.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (senderBusinessController.Connected())
                {
                    SenderBusinessController.RequestKeepAlive();
                }
            }
            catch (Exception ex)
            {
                bool isLethal = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (isLethal)
                {
                    SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// The designer gives this timer a 1 ms interval, and stopping it first makes each Start
        /// produce a single pass. Each queued window has its agent removed from
        /// Configuration.AgentList and is closed through the dock, then the queue is emptied.
        /// </summary>
        private void timerDocuments_Tick(object sender, EventArgs e)
        {
            timerDocuments.Stop();
            try
            {
                string logMessage = string.Empty;
                foreach (DocumentWindow window in DocumentWindows)
                {
                    SessionInfo data = (SessionInfo)window.Tag;
                    logMessage = !string.IsNullOrEmpty(window.Tag.ToString()) ? string.Format(GetMessage("lblErrorConnection"), data.AgentSessionId) : string.Format(GetMessage("lblCloseConnection"), window.Text);
                    // Dropping the agent entry also drops its stored password, so the next session
                    // for that agent adds a placeholder and prompts again.
                    Configuration.AgentList.Remove(data.AgentSessionId);
                    radDock.CloseWindow(window);
                    logMessage = string.Empty;
                }
                DocumentWindows.Clear();
            }
            catch (Exception ex)
            {
                bool isLethal = ExceptionPolicy.HandleException(ex, "InterfaseExceptionPolicy");
                NotificationMessage("Win32Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                AddLog(string.Format(GetMessage("ShowError"), ex.Message), true);
                if (isLethal)
                {
                    SenderBusinessController.CloseConnection();
                }
            }
        }

        /// <summary>
        /// For each queued remote control tab not already waiting for an answer, it marks the tab
        /// as in progress and sends one new start request. ShowResponseStartService clears the mark
        /// after a failure so the next tick can try again.
        /// </summary>
        private void timerServiceReconnection_Tick(object sender, EventArgs e)
        {
            foreach (DocumentWindow window in ReconnectWindows)
            {
                var data = (SessionInfo)window.Tag;
                if (data.ServiceCode.Equals(Configuration.ServiceConfig.RemoteControlCode) && !data.InProgress)
                {
                    data.InProgress = true;
                    RetryConnection(data.AgentSessionId);
                }
            }
        }

        #region Delegates

        /// <summary>
        /// Signatures for marshaling the callbacks through Invoke. Each has to match the method
        /// passed to it.
        /// </summary>
        private delegate void LoadInventoryDelegate(AgentSession agentSession);
        private delegate void LoadAgentListDelegate(int totalpackages, int numpackages,SortedList<string, AgentSession> agentsList);
        private delegate void ShowErrorDelegate(ErrorsCode errorCode);
        private delegate void ShowUserErrorDelegate(ErrorsCode errorCode, string sessionId);
        private delegate void ShowStartServiceErrorDelegate(string agentSessionCode, string sessionId, string serviceCode, ErrorsCode errorCode);
        /// <summary>
        /// Shared by ShowReconnecting, HideReconnecting and CloseWindow, which all take no
        /// arguments.
        /// </summary>
        private delegate void ShowConnectingDelegate();
        private delegate void ShowAgentStateDelegate(ServiceState serviceState, string agentSessionCode, string userName,AgentSession.OsCodes oscode);
        private delegate void ShowSpecialistStateDelegate(ServiceState serviceState, string specialistUserName, string sessionId);
        private delegate void ShowDoubleSpecialistSessionDelegate();
        private delegate bool RetryConnectionDelegate(string agentSessionCode);
        private delegate void ShowAgentRequestToStartServiceDelegate(string agentSessionCode, string serviceCode);
        private delegate void ShowProblemStartServiceDelegate(string agentSessionCode, string serviceSessionCode, string serviceCode,ErrorsCode errorCode);
        private delegate void ShowSendStartServiceDelegate(string specialistSessionCode, string agentSessionCode, string serviceCode);
        private delegate void ShowNotStartServiceDelegate(string specialistSessionCode, string agentSessionCode, string serviceCode,ErrorsCode errorCode);
        private delegate void ShowResponseSpecialistServiceSignInDelegate(string sessionId,string serviceCode,string serviceSessionId, ErrorsCode errorCode);
        private delegate void LoadConsoleListDelegate(int totalpackages, int numpackages,int consoleCount);
        private delegate void LoadSpecialistReplyDelegate(string specialistSender, string message);
        private delegate void LoadAgentReplyDelegate(string agentSender, string message);
        private delegate void CloseConnectionDelegate();

        private delegate void CloseDocumentDelegate(DocumentWindow window, bool retry);
        #endregion

        #region Sesiones Remotas

        /// <summary>
        /// Tag stored on every service tab. AgentSessionId and ServiceCode let FindServiceDoc and
        /// the reconnection queue find the tab. RetryCount and InProgress track reconnection
        /// attempts.
        /// </summary>
        private class SessionInfo
        {
            public string AgentSessionId { get; set; }
            public string ServiceCode { get; set; }
            public int RetryCount { get; set; }
            public bool InProgress { get; set; }

            /// <summary>
            /// True while RetryCount is below the static limit. With the limit at 10, counts 0 to 9
            /// allow another try and 10 does not.
            /// </summary>
            public bool CanRetry
            {
                get { return RetryCount < MAX_RETRY_COUNT; }
            }
        }

        #endregion
    }
}
