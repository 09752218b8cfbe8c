/*
 * Hosts a remote-control viewer ActiveX control in a docked document window, with an options menu,
 * a view menu and a status strip that shows whether the session is connecting or connected. The
 * constructor builds the layout, shows the connecting state with the toolbar disabled, and passes
 * gateway, proxy, SSL and session settings to the viewer. StartSession then asks the viewer to
 * connect, and the viewer's start and terminate events switch the control to connected or close
 * the hosting document. Full screen moves this control into a new maximized form and the toolbar
 * into a separate owned tool form, and switching back returns both to the document window and the
 * table layout. When audit is on, a timer captures this control at the configured interval, and
 * most methods route exceptions through the Enterprise Library policy, showing a warning box when
 * the policy returns true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Console.UI;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Renlaza.DRAMEVAN.Service.RemoteControl.Properties;
using Renlaza.DRAMEVAN.Service.RemoteControl.Util;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.Unity;
using Telerik.WinControls.UI.Docking;

namespace Renlaza.DRAMEVAN.Service.RemoteControl
{
    /// <summary>
    /// Clase que controla el comportamiento de la vista principal(RemoteControl
    /// </summary>
    public class CtrRemoteControl : UserControl
    {
        /// <summary>
        /// Holds the audit timer, so disposing this container in Dispose also releases the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip;
        private ToolStripDropDownButton tsddOptions;
        private ToolStripMenuItem tsmiEnableVisualControl;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem tsmiSendCtrlAltDel;
        private ToolStripMenuItem tsmiSendCtrlEsc;
        private ToolStripDropDownButton tsddView;
        private ToolStripMenuItem tsmiRefresh;
        private ToolStripMenuItem tsmiFullScreen;
        private ToolStripSeparator toolStripSeparatorView;
        private Telerik.WinControls.Design.ToolStripAddNewMenuItem tsmiColorLevel;
        private ToolStripMenuItem tsmi8Colors;
        private ToolStripMenuItem tsmi64Colors;
        private ToolStripMenuItem tsmi256Colors;
        private ToolStripMenuItem tsmiFullColor;
        private TableLayoutPanel tableLayoutPanel;
        private ToolStripSeparator toolStripSeparatorConfig;
        private ToolStripMenuItem tsmiConfiguration;
        private ToolStripMenuItem tsmiTransfer;
        private ToolStripMenuItem tsmiClose;
        /// <summary>
        /// The designer gives it a 1000 ms interval, and the constructor replaces that interval
        /// only when audit is on. It is enabled only after the session starts.
        /// </summary>
        private Timer timer;
        private ToolStripSeparator toolStripSeparatorRefresh;
        private ToolStripMenuItem tsmiViewMode;
        private ToolStripMenuItem tsmiDisableInputOutput;
        private ToolStripMenuItem tsmiEnableInputOutput;
        /// <summary>
        /// Sits in row 1 of tableLayoutPanel. TerminateSession and CloseControl set this field to
        /// null, and after that any member that reads it throws.
        /// </summary>
        private AxTaldeBex.AxIRFBViewer actualViewer;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusConnected;
        private ToolStripStatusLabel statusConnecting;

        /// <summary>
        /// Copied into the viewer's gateway session during construction and passed to each audit
        /// capture.
        /// </summary>
        private String serviceSessionId = String.Empty;
        private String agentSessionId;
        /// <summary>
        /// Used by Maximize when full screen starts and by Restore when it ends, so both calls see
        /// the same instance.
        /// </summary>
        private FormState formState = new FormState();
        private bool isAudit;
        /// <summary>
        /// frmRemoteControl and frmTool exist only while full screen is on. FullScreen creates them
        /// on entry and closes them on exit, and DisposeResources closes any that are still open.
        /// </summary>
        private FrmRemoteControl frmRemoteControl;
        private FrmTool frmTool;
        /// <summary>
        /// Ventana Hija que contiene la vista remote control
        /// </summary>
        private DocumentWindow baseForm;
        /// <summary>
        /// Receives the CloseDocument calls made when the session ends or the user closes, each
        /// time with baseForm as the document.
        /// </summary>
        private IControlContainer container;
        private IUnityContainer unityContainer;
        /// <summary>
        /// Set through assignController. The input enable and disable menu items call it without a
        /// null check, so assignController must run before either item is clicked.
        /// </summary>
        private ISenderBusinessController senderBusinessController;
        
        #region Delegados

        /// <summary>
        /// These delegates wrap the matching methods for Control.Invoke, which reruns them on the
        /// UI thread when a call arrives from another thread.
        /// </summary>
        private delegate void CloseFormDelegate();

        private delegate void OnStartSessionDelegate();

        private delegate void OnTerminateSessionDelegate();

        private delegate void OnUpdateStatusDelegate(SessionState sessionStatus);

        #endregion Delegados

        /// <summary>
        /// Constructor Parametrizado
        /// </summary>
        /// <param name="container">Contenedor de vistas(Documentos)</param>
        public CtrRemoteControl(IConfiguration configuration, string serviceSessionId, IControlContainer container)
        {
            try
            {
                // Must run first, because the toolbar, timer, status labels and viewer are all
                // created here and every later line uses them.
                InitializeComponent();

                UseWaitCursor = true;
                this.toolStrip.Enabled = false;

                // Shows only the connecting label and keeps the toolbar disabled until the viewer
                // raises its start event.
                OnUpdateState(SessionState.Connecting);
                // Starts with the disable-input item visible and the enable-input item hidden.
                DisableInputButton(true);

                this.container = container;
                this.serviceSessionId = serviceSessionId;
                isAudit = configuration.SessionConfig.IsAudit;
                // Writes to the application-wide settings object, so when several of these
                // controls exist, the last one constructed decides the stored value.
                Settings.Default.WebReferenceCapture = configuration.GatewayConfig.UrlWebService;

                // Without audit, the timer keeps the designer's 1000 ms interval but is never
                // enabled, because OnStartSession sets Enabled to isAudit.
                if (isAudit)
                {
                    timer.Interval = configuration.SessionConfig.AuditEvery;
                }

                BackColor = StyleTemplate.BackColor;

                // Runs after serviceSessionId is stored, because the viewer's gateway ServiceID is
                // read from that field.
                InitializeRemoteControl(configuration);
            }
            catch (Exception exception)
            {
                // Any failure above, including one inside InitializeComponent, ends up here, and
                // the caller still receives the control in whatever partial state it reached.
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// The components container holds only the timer. Child controls, including the viewer, are
        /// disposed through the base UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places toolStrip in row 0, the viewer in row 1 and the status strip in row 2 of
        /// tableLayoutPanel. FullScreen depends on row 0 holding the toolbar. The 256-color item
        /// starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrRemoteControl));
            toolStrip = new ToolStrip();
            tsddOptions = new ToolStripDropDownButton();
            tsmiEnableVisualControl = new ToolStripMenuItem();
            tsmiTransfer = new ToolStripMenuItem();
            toolStripSeparator = new ToolStripSeparator();
            tsmiSendCtrlAltDel = new ToolStripMenuItem();
            tsmiSendCtrlEsc = new ToolStripMenuItem();
            tsmiDisableInputOutput = new ToolStripMenuItem();
            tsmiEnableInputOutput = new ToolStripMenuItem();
            toolStripSeparatorConfig = new ToolStripSeparator();
            tsmiConfiguration = new ToolStripMenuItem();
            tsmiClose = new ToolStripMenuItem();
            tsddView = new ToolStripDropDownButton();
            tsmiRefresh = new ToolStripMenuItem();
            toolStripSeparatorRefresh = new ToolStripSeparator();
            tsmiFullScreen = new ToolStripMenuItem();
            tsmiViewMode = new ToolStripMenuItem();
            toolStripSeparatorView = new ToolStripSeparator();
            tsmiColorLevel = new Telerik.WinControls.Design.ToolStripAddNewMenuItem();
            tsmi8Colors = new ToolStripMenuItem();
            tsmi64Colors = new ToolStripMenuItem();
            tsmi256Colors = new ToolStripMenuItem();
            tsmiFullColor = new ToolStripMenuItem();
            tableLayoutPanel = new TableLayoutPanel();
            actualViewer = new AxTaldeBex.AxIRFBViewer();
            statusStrip1 = new StatusStrip();
            statusConnecting = new ToolStripStatusLabel();
            statusConnected = new ToolStripStatusLabel();
            timer = new Timer(components);
            toolStrip.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)actualViewer).BeginInit();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip
            // 
            toolStrip.BackColor = Color.WhiteSmoke;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] {
                tsddOptions,
                tsddView});
            toolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(toolStrip, "toolStrip");
            toolStrip.Name = "toolStrip";
            // 
            // tsddOptions
            // 
            tsddOptions.DropDownItems.AddRange(new ToolStripItem[] {
                tsmiEnableVisualControl,
                tsmiTransfer,
                toolStripSeparator,
                tsmiSendCtrlAltDel,
                tsmiSendCtrlEsc,
                tsmiDisableInputOutput,
                tsmiEnableInputOutput,
                toolStripSeparatorConfig,
                tsmiConfiguration,
                tsmiClose});
            tsddOptions.Image = Resources.configuration;
            resources.ApplyResources(tsddOptions, "tsddOptions");
            tsddOptions.Name = "tsddOptions";
            // 
            // tsmiEnableVisualControl
            // 
            tsmiEnableVisualControl.BackColor = Color.Transparent;
            tsmiEnableVisualControl.Name = "tsmiEnableVisualControl";
            resources.ApplyResources(tsmiEnableVisualControl, "tsmiEnableVisualControl");
            tsmiEnableVisualControl.Click += tsmiEnableVisualControl_Click;
            // 
            // tsmiTransfer
            // 
            tsmiTransfer.BackColor = Color.Transparent;
            tsmiTransfer.Name = "tsmiTransfer";
            resources.ApplyResources(tsmiTransfer, "tsmiTransfer");
            // 
            // toolStripSeparator
            // 
            toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(toolStripSeparator, "toolStripSeparator");
            // 
            // tsmiSendCtrlAltDel
            // 
            tsmiSendCtrlAltDel.BackColor = Color.Transparent;
            tsmiSendCtrlAltDel.Name = "tsmiSendCtrlAltDel";
            resources.ApplyResources(tsmiSendCtrlAltDel, "tsmiSendCtrlAltDel");
            tsmiSendCtrlAltDel.Click += tsmiSendCtrlAltDel_Click;
            // 
            // tsmiSendCtrlEsc
            // 
            tsmiSendCtrlEsc.BackColor = Color.Transparent;
            tsmiSendCtrlEsc.Name = "tsmiSendCtrlEsc";
            resources.ApplyResources(tsmiSendCtrlEsc, "tsmiSendCtrlEsc");
            tsmiSendCtrlEsc.Click += tsmiSendCtrlEsc_Click;
            // 
            // tsmiDisableInputOutput
            // 
            tsmiDisableInputOutput.Name = "tsmiDisableInputOutput";
            resources.ApplyResources(tsmiDisableInputOutput, "tsmiDisableInputOutput");
            tsmiDisableInputOutput.Click += tsmiDisableInputOutput_Click;
            // 
            // tsmiEnableInputOutput
            // 
            tsmiEnableInputOutput.Name = "tsmiEnableInputOutput";
            resources.ApplyResources(tsmiEnableInputOutput, "tsmiEnableInputOutput");
            tsmiEnableInputOutput.Click += tsmiEnableInputOutput_Click;
            // 
            // toolStripSeparatorConfig
            // 
            toolStripSeparatorConfig.Name = "toolStripSeparatorConfig";
            resources.ApplyResources(toolStripSeparatorConfig, "toolStripSeparatorConfig");
            // 
            // tsmiConfiguration
            // 
            tsmiConfiguration.BackColor = Color.Transparent;
            tsmiConfiguration.Name = "tsmiConfiguration";
            resources.ApplyResources(tsmiConfiguration, "tsmiConfiguration");
            tsmiConfiguration.Click += tsmiConfiguration_Click;
            // 
            // tsmiClose
            // 
            tsmiClose.Image = Resources.close;
            tsmiClose.Name = "tsmiClose";
            resources.ApplyResources(tsmiClose, "tsmiClose");
            tsmiClose.Click += tsmiClose_Click;
            // 
            // tsddView
            // 
            tsddView.DropDownItems.AddRange(new ToolStripItem[] {
                tsmiRefresh,
                toolStripSeparatorRefresh,
                tsmiFullScreen,
                tsmiViewMode,
                toolStripSeparatorView,
                tsmiColorLevel});
            tsddView.Image = Resources.view;
            resources.ApplyResources(tsddView, "tsddView");
            tsddView.Name = "tsddView";
            // 
            // tsmiRefresh
            // 
            tsmiRefresh.BackColor = Color.Transparent;
            tsmiRefresh.Name = "tsmiRefresh";
            resources.ApplyResources(tsmiRefresh, "tsmiRefresh");
            tsmiRefresh.Click += tsmiRefresh_Click;
            // 
            // toolStripSeparatorRefresh
            // 
            toolStripSeparatorRefresh.Name = "toolStripSeparatorRefresh";
            resources.ApplyResources(toolStripSeparatorRefresh, "toolStripSeparatorRefresh");
            // 
            // tsmiFullScreen
            // 
            tsmiFullScreen.BackColor = Color.Transparent;
            tsmiFullScreen.Name = "tsmiFullScreen";
            resources.ApplyResources(tsmiFullScreen, "tsmiFullScreen");
            tsmiFullScreen.Click += tsmiFullScreen_Click;
            // 
            // tsmiViewMode
            // 
            tsmiViewMode.Name = "tsmiViewMode";
            resources.ApplyResources(tsmiViewMode, "tsmiViewMode");
            tsmiViewMode.Click += tsmiViewMode_Click;
            // 
            // toolStripSeparatorView
            // 
            toolStripSeparatorView.Name = "toolStripSeparatorView";
            resources.ApplyResources(toolStripSeparatorView, "toolStripSeparatorView");
            // 
            // tsmiColorLevel
            // 
            ((ToolStripItem)tsmiColorLevel).BackColor = Color.Transparent;
            tsmiColorLevel.CustomOnClickHandler = false;
            ((ToolStripDropDownItem)tsmiColorLevel).DropDownItems.AddRange(new ToolStripItem[] {
                tsmi8Colors,
                tsmi64Colors,
                tsmi256Colors,
                tsmiFullColor});
            tsmiColorLevel.ItemsToAddTo = null;
            ((ToolStripItem)tsmiColorLevel).Name = "tsmiColorLevel";
            tsmiColorLevel.NewItemType = null;
            tsmiColorLevel.ShouldInsertAfterCurrent = false;
            resources.ApplyResources(tsmiColorLevel, "tsmiColorLevel");
            // 
            // tsmi8Colors
            // 
            tsmi8Colors.BackColor = Color.Transparent;
            tsmi8Colors.Name = "tsmi8Colors";
            resources.ApplyResources(tsmi8Colors, "tsmi8Colors");
            tsmi8Colors.Click += tsmi8Colors_Click;
            // 
            // tsmi64Colors
            // 
            tsmi64Colors.BackColor = Color.Transparent;
            tsmi64Colors.Name = "tsmi64Colors";
            resources.ApplyResources(tsmi64Colors, "tsmi64Colors");
            tsmi64Colors.Click += tsmi64Colors_Click;
            // 
            // tsmi256Colors
            // 
            tsmi256Colors.BackColor = Color.Transparent;
            tsmi256Colors.Checked = true;
            tsmi256Colors.CheckState = CheckState.Checked;
            tsmi256Colors.Name = "tsmi256Colors";
            resources.ApplyResources(tsmi256Colors, "tsmi256Colors");
            tsmi256Colors.Click += tsmi256Colors_Click;
            // 
            // tsmiFullColor
            // 
            tsmiFullColor.BackColor = Color.Transparent;
            tsmiFullColor.Name = "tsmiFullColor";
            resources.ApplyResources(tsmiFullColor, "tsmiFullColor");
            tsmiFullColor.Click += tsmiFullColor_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(toolStrip, 0, 0);
            tableLayoutPanel.Controls.Add(actualViewer, 0, 1);
            tableLayoutPanel.Controls.Add(statusStrip1, 0, 2);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // actualViewer
            // 
            resources.ApplyResources(actualViewer, "actualViewer");
            actualViewer.Name = "actualViewer";
            actualViewer.OcxState = (AxHost.State)resources.GetObject("actualViewer.OcxState");
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] {
                statusConnecting,
                statusConnected});
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            statusStrip1.RenderMode = ToolStripRenderMode.Professional;
            // 
            // statusConnecting
            // 
            statusConnecting.Image = Resources.refrescar;
            statusConnecting.Name = "statusConnecting";
            resources.ApplyResources(statusConnecting, "statusConnecting");
            // 
            // statusConnected
            // 
            statusConnected.Image = Resources.estado_activo;
            statusConnected.Name = "statusConnected";
            resources.ApplyResources(statusConnected, "statusConnected");
            // 
            // timer
            // 
            timer.Interval = 1000;
            timer.Tick += timer_Tick;
            // 
            // CtrRemoteControl
            // 
            AllowDrop = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            Controls.Add(tableLayoutPanel);
            Name = "CtrRemoteControl";
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)actualViewer).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Component Designer generated code

        /// <summary>
        /// The setter changes the ID that audit captures pass. It does not change the gateway
        /// ServiceID the viewer received during construction.
        /// </summary>
        public String ServiceSessionId
        {
            get { return serviceSessionId; }
            set { serviceSessionId = value; }
        }

        /// <summary>
        /// assignController also sets this field, but this setter alone does not resolve the sender
        /// controller.
        /// </summary>
        public IUnityContainer UnityContainer
        {
            get { return unityContainer; }
            set { unityContainer = value; }
        }

        public String AgentSessionId
        {
            get { return agentSessionId; }
            set { agentSessionId = value; }
        }

        /// <summary>
        /// Stores the Unity container and resolves the sender controller from the registration
        /// named "SenderBusinessController". Failures from Resolve propagate to the caller. The ref
        /// parameter is only read, never written back.
        /// </summary>
        public void assignController(ref IUnityContainer container)
        {
            unityContainer = container;
            SenderBusinessController = unityContainer.Resolve<ISenderBusinessController>("SenderBusinessController");
        }

        public AxTaldeBex.AxIRFBViewer Viewer
        {
            get { return actualViewer; }
        }

        public uint ViewerCodeError
        {
            // Reads the viewer's last error code, which is meaningful after StartSession returns
            // false. It throws once actualViewer has been set to null.
            get { return actualViewer.ErrorData.Code;}
        }
        /// <summary>
        /// Elimina el visor del control After chat 
        /// </summary>
        public void TerminateSession()
        {
            // Only drops the reference. The viewer control stays in tableLayoutPanel and is not
            // disposed here, unlike in CloseControl.
            actualViewer = null;
        }

        /// <summary>
        /// Retorna la refencia al menú de transferencias
        /// </summary>
        public ToolStripMenuItem MenuTransfer
        {
            // FullScreen disables this item while full screen is on and enables it again on
            // return.
            get { return tsmiTransfer; }
        }

        public DocumentWindow BaseForm
        {
            // Must be set before FullScreen or any closing path runs, because leaving full screen
            // re-adds this control to it and CloseDocument receives it.
            get { return baseForm; }
            set { baseForm = value; }
        }

        /// <summary>
        /// Obtiene o Asigna valor que indica si el Control remoto se encuentra activo
        /// </summary>
        public bool EnableVisualControl
        {
            // Only reads and sets the check mark. The viewer's pointer and keyboard flags change
            // only in the click handler, where a checked item means remote input is not being
            // sent.
            get { return tsmiEnableVisualControl.Checked; }
            set { tsmiEnableVisualControl.Checked = value; }
        }

        /// <summary>
        /// Obtiene o Asigna el Color nivel del Control Remoto
        /// </summary>
        public TaldeBex.teColorLevel ColorLevel
        {
            // The getter reads the level from the viewer, while the setter only moves the check
            // mark among the four color items.
            get { return actualViewer.ColorLevel; }
            set
            {
                ClearColorChecked();

                switch (value)
                {
                    case TaldeBex.teColorLevel.te8Colors:
                        tsmi8Colors.Checked = true;
                        break;

                    case TaldeBex.teColorLevel.te64Colors:
                        tsmi64Colors.Checked = true;
                        break;

                    case TaldeBex.teColorLevel.te256Colors:
                        tsmi256Colors.Checked = true;
                        break;

                    case TaldeBex.teColorLevel.teFullColor:
                        tsmiFullColor.Checked = true;
                        break;

                    // Any value outside the four listed levels checks the 256-color item, matching
                    // the designer's initial check.
                    default:
                        tsmi256Colors.Checked = true;
                        break;
                }
            }
        }

        public ISenderBusinessController SenderBusinessController
        {
            get { return senderBusinessController; }
            set { senderBusinessController = value; }
        }

        #region Inicialización del Control Remoto

        /// <summary>
        /// Inicializa y configura el visor del control Remoto
        /// </summary>
        /// <param name="configuration">Objeto con la configuración para el visor</param>
        private void InitializeRemoteControl(IConfiguration configuration)
        {
            try
            {
                //Inicializar visor
                actualViewer.Connection.Host = configuration.GatewayConfig.Host;
                // The port goes through its string form, so a negative, non-numeric or over-65535
                // value throws here. The catch then skips the proxy, SSL, gateway and event setup
                // below, and without the event subscriptions the toolbar never leaves its disabled
                // state.
                actualViewer.Connection.Port = ushort.Parse(configuration.GatewayConfig.Port.ToString());

                //Configurar Proxy
                actualViewer.Connection.UseProxy = (configuration.ProxyConfig.ProxyMode != ProxyMode.NoUseProxy);
                // Proxy credentials, host and port are copied even when the proxy mode turns the
                // proxy off, so a bad proxy port still fails the rest of the setup.
                actualViewer.Connection.Proxy.Username = configuration.ProxyConfig.User;
                actualViewer.Connection.Proxy.Password = configuration.ProxyConfig.Password;
                actualViewer.Connection.Proxy.Host = configuration.ProxyConfig.Host;
                actualViewer.Connection.Proxy.Port = ushort.Parse(configuration.ProxyConfig.Port.ToString());

                //Configurar si utiliza o no SSL
                actualViewer.Connection.UseSSL = configuration.SSLConfig.Enable;

                //Configurar atributos de RFBActiveX para la Gateway
                actualViewer.UseGateway = true;
                // The service ID comes from the field the constructor stored, and the session ID
                // comes from the session configuration.
                actualViewer.GatewaySession.ServiceID = serviceSessionId;
                actualViewer.GatewaySession.SessionID = configuration.SessionConfig.SessionId;
                
                // Because these subscriptions come last, they are attached only when every setting
                // above succeeded.
                actualViewer.OnStartSession += actualViewer_OnStartSession;
                actualViewer.OnTerminateSession += actualViewer_OnTerminateSession;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion Inicialización del Control Remoto

        #region Métodos del visor

        /// <summary>
        /// Evento del visor cuando el iniciar el control remoto
        /// </summary>
        /// <param name="sender">Objeto que genera el evento</param>
        /// <param name="e">Descripción del evento OCX</param>
        private void actualViewer_OnStartSession(object sender, EventArgs e)
        {
            // The event may arrive off the UI thread, and OnStartSession handles the marshaling
            // itself.
            OnStartSession();
        }

        /// <summary>
        /// Evento del visor cuando se termina el control remoto
        /// </summary>
        /// <param name="sender">Objeto que generó el evento</param>
        /// <param name="e">Descripción del evento OCX</param>
        private void actualViewer_OnTerminateSession(object sender, AxTaldeBex._IIRFBViewerEvents_OnTerminateSessionEvent e)
        {
            // Puts the status strip back to connecting and disables the toolbar before the
            // document is closed.
            OnUpdateState(SessionState.Connecting);
            // The second argument is the negation of the event's gracefull flag, so an abrupt end
            // passes true and a graceful one passes false.
            container.CloseDocument(baseForm, !e.gracefull);
            // Stops the audit timer, leaves full screen if it is on, and closes the extra forms.
            DisposeResources();
        }

        /// <summary>
        /// Método que inicia el control remoto
        /// </summary>
        public void OnStartSession()
        {
            // Invoke blocks until the UI thread has run this method, and then this call returns
            // without repeating the work.
            if (InvokeRequired)
            {
                Invoke(new OnStartSessionDelegate(OnStartSession));

                return;
            }

            try
            {
                UseWaitCursor = false;
                toolStrip.Enabled = true;
                OnUpdateState(SessionState.Connected);
                
                // The audit timer starts only here, after the connection succeeds, and only when
                // the configuration turned audit on.
                timer.Enabled = isAudit;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Método que Termina el control remoto
        /// </summary>
        public void OnTerminateSession()
        {
            if (InvokeRequired)
            {
                Invoke(new OnTerminateSessionDelegate(OnTerminateSession));

                return;
            }

            try
            {
                // Unlike the viewer's terminate event, this path does not close the hosting
                // document. It only stops the timer and tears down full screen.
                DisposeResources();
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Método que Inicia el Visor con una Session
        /// </summary>
        public void StartSession()
        {
            try
            {
                // The connected state is not set here. It arrives later through the viewer's start
                // event and OnStartSession.
                OnUpdateState(SessionState.Connecting);

                // A false result leaves the reason in the viewer's ErrorData, which the check
                // below reads.
                bool sessionStarted = actualViewer.StartSession();

                if (sessionStarted == false)
                {
                    // Any error except gateway category with code 1247 shows its description and
                    // closes the hosting form. That single combination is left without a message,
                    // and the form stays open.
                    if (actualViewer.ErrorData.Category != TaldeBex.teErrorCategoryType.teErrorGateway ||
                        actualViewer.ErrorData.Code != 1247)
                    {
                        NotificationMessage(actualViewer.ErrorData.Description, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        FindForm().Close();
                    }
                }
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle)  NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
        #endregion Métodos del visor

        #region Métodos locales

        #region "Menú Opciones"

        private void tsmiEnableVisualControl_Click(object sender, EventArgs e)
        {
            try
            {
                // Both flags flip together. If pointer events were on, both turn off and the item
                // becomes checked, so the check marks remote input as off.
                actualViewer.SendPointerEvents = !actualViewer.SendPointerEvents;
                actualViewer.SendKeyboardEvents = !actualViewer.SendKeyboardEvents;
                tsmiEnableVisualControl.Checked = !actualViewer.SendPointerEvents;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmiSendCtrlAltDel_Click(object sender, EventArgs e)
        {
            try
            {
                actualViewer.SendKeySecuence(TaldeBex.teKeySecuence.teCtrlAltSup);
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmiSendCtrlEsc_Click(object sender, EventArgs e)
        {
            try
            {
                actualViewer.SendKeySecuence(TaldeBex.teKeySecuence.teCtrlEsc);
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion "Menú Opciones"

        #region "Menú Vistas"

        private void tsmiRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                actualViewer.Refresh();
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmiFullScreen_Click(object sender, EventArgs e)
        {
            FullScreen();
        }

        private void tsmiViewMode_Click(object sender, EventArgs e)
        {
            try
            {
                // The check is flipped first because UpdateWindowModeViewer reads it to choose the
                // new mode.
                tsmiViewMode.Checked = !tsmiViewMode.Checked;

                UpdateWindowModeViewer();
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion "Menú Vistas"

        #region "Menú Colores"

        private void tsmi8Colors_Click(object sender, EventArgs e)
        {
            try
            {
                // The viewer level is set before the check marks change, so if the viewer throws,
                // the previous check stays in place. The other three color handlers follow the
                // same order.
                actualViewer.ColorLevel = TaldeBex.teColorLevel.te8Colors;
                ClearColorChecked();
                tsmi8Colors.Checked = true;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmi64Colors_Click(object sender, EventArgs e)
        {
            try
            {
                actualViewer.ColorLevel = TaldeBex.teColorLevel.te64Colors;
                ClearColorChecked();
                tsmi64Colors.Checked = true;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmi256Colors_Click(object sender, EventArgs e)
        {
            try
            {
                actualViewer.ColorLevel = TaldeBex.teColorLevel.te256Colors;
                ClearColorChecked();
                tsmi256Colors.Checked = true;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmiFullColor_Click(object sender, EventArgs e)
        {
            try
            {
                actualViewer.ColorLevel = TaldeBex.teColorLevel.teFullColor;
                ClearColorChecked();
                tsmiFullColor.Checked = true;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion "Menú Colores"

        private void tsmiConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives this control through LoadViewer and is disposed once the
                // modal ShowDialog call returns.
                FrmConfigRemoteControl frmConfigRemoteControl = new FrmConfigRemoteControl();
                frmConfigRemoteControl.LoadViewer(this);
                frmConfigRemoteControl.ShowDialog();
                frmConfigRemoteControl.Dispose();
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region "Menú Principal"

        private void tsmiClose_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        public void CloseForm()
        {
            // Public and possibly called from other threads, so it moves to the UI thread before
            // touching any controls.
            if (InvokeRequired)
            {
                Invoke(new CloseFormDelegate(CloseForm));

                return;
            }

            try
            {
                // Runs before CloseDocument so that full screen is left first and this control is
                // back inside baseForm when the document closes.
                DisposeResources();
                container.CloseDocument(baseForm, false);
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle)
                    NotificationMessage(exception.Message, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
            }
        }

        #endregion "Menú Principal"

        /// <summary>
        /// Liberar recursos
        /// </summary>
        private void DisposeResources()
        {
            try
            {
                // Stops audit captures first, so no tick runs while the layout is being torn down.
                timer.Enabled = false;

                // Calling FullScreen while the item is checked takes the return-to-docked branch
                // and clears the check.
                if (tsmiFullScreen.Checked)
                {
                    FullScreen();
                }

                // The IsDisposed guards skip forms that the FullScreen call above has already
                // closed.
                if (frmRemoteControl != null && !frmRemoteControl.IsDisposed)
                {
                    frmRemoteControl.Close();
                }

                if (frmTool != null && !frmTool.IsDisposed)
                {
                    frmTool.Close();
                }
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Limpiar Selección de los colores del visor
        /// </summary>
        private void ClearColorChecked()
        {
            // Clears all four items so that exactly one ends up checked after the caller sets its
            // own.
            tsmi8Colors.Checked = false;
            tsmi64Colors.Checked = false;
            tsmi256Colors.Checked = false;
            tsmiFullColor.Checked = false;
        }

        private void FullScreen()
        {
            try
            {
                // The check still shows the state before this call, so checked means full screen
                // is on and this branch returns to the docked layout.
                if (tsmiFullScreen.Checked)
                {
                    // Height 25 restores the toolbar row hidden on entry. The toolbar is re-added
                    // because it was moved into frmTool, and a control has only one parent.
                    tableLayoutPanel.RowStyles[0].Height = 25f;
                    tableLayoutPanel.Controls.Add(toolStrip, 0, 0);
                    // Adding this control to baseForm takes it out of frmRemoteControl.
                    baseForm.Controls.Add(this);
                    tsmiTransfer.Enabled = true;

                    if (frmRemoteControl != null && !frmRemoteControl.IsDisposed)
                    {
                        frmRemoteControl.Hide();
                        // Restore is applied to the hidden form before it closes, using the state
                        // saved when Maximize ran.
                        formState.Restore(frmRemoteControl);
                        // Entering full screen again makes new forms, so these are closed now.
                        frmRemoteControl.Close();
                    }

                    if (frmTool != null && !frmTool.IsDisposed)
                    {
                        frmTool.Close();
                    }
                }
                else
                {
                    tsmiTransfer.Enabled = false;
                    // Hides the toolbar row, since the toolbar itself moves into frmTool below.
                    tableLayoutPanel.RowStyles[0].Height = 0f;

                    frmRemoteControl = new FrmRemoteControl();
                    frmRemoteControl.CtrRemoteControl = this;
                    // Moves this control out of baseForm and into the new form.
                    frmRemoteControl.Controls.Add(this);
                    formState.Maximize(frmRemoteControl);
                    frmRemoteControl.Show();

                    frmTool = new FrmTool();
                    // Making frmRemoteControl the owner keeps frmTool above the full-screen form
                    // and closes it together with its owner.
                    frmTool.Owner = frmRemoteControl;
                    frmTool.Controls.Add(toolStrip);
                    frmTool.FormClosing += frmTool_FormClosing;
                    frmTool.Show();
                }

                // Flipped after the branch so UpdateWindowModeViewer sees the new layout. For
                // example, going from docked to full screen with view mode checked switches the
                // viewer from Stretch to FullScreen.
                tsmiFullScreen.Checked = !tsmiFullScreen.Checked;

                UpdateWindowModeViewer();
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Mapping of the two menu checks to a viewer mode. With view mode unchecked, the mode is
        /// RealSize in both layouts. With it checked, the mode is Stretch when docked and FullScreen
        /// in full screen.
        /// </summary>
        private void UpdateWindowModeViewer()
        {
            try
            {
                if (!tsmiFullScreen.Checked)
                {
                    if (!tsmiViewMode.Checked)
                    {
                        actualViewer.WindowMode = TaldeBex.teWindowMode.teRealSize;
                    }
                    else
                    {
                        actualViewer.WindowMode = TaldeBex.teWindowMode.teStretch;
                    }
                }
                else
                {
                    if (!tsmiViewMode.Checked)
                    {
                        actualViewer.WindowMode = TaldeBex.teWindowMode.teRealSize;
                    }
                    else
                    {
                        actualViewer.WindowMode = TaldeBex.teWindowMode.teFullScreen;
                    }
                }
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void frmTool_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Muestra un mensaje en las parte superior
        /// </summary>
        /// <param name="message">Mensaje</param>
        /// <param name="messageBoxButtons">Pocisión del mensaje</param>
        /// <param name="messageBoxIcon">Icono del mensaje</param>
        private DialogResult NotificationMessage(string message, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon)
        {
            // Uses this control as the owner and the application's product name as the caption.
            // Every caller here ignores the returned result.
            return MessageBox.Show(this, message, Application.ProductName, messageBoxButtons, messageBoxIcon);
        }

        #endregion Métodos locales

        public void CloseControl()
        {
            try
            {
                // Ends the viewer session, then disposes the viewer and clears the field. The wait
                // cursor is cleared and the toolbar re-enabled even though the viewer is gone.
                actualViewer.TerminateSession();
                timer.Stop();
                UseWaitCursor = false;
                toolStrip.Enabled = true;
                actualViewer.Dispose();
                actualViewer = null;
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region "Audit"

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // A new capture object is made on each tick while audit is on, and it receives
                // this control and the service session ID.
                CaptureUserControl captureUserControl = new CaptureUserControl();
                captureUserControl.Shot(this, serviceSessionId);
            }
            catch (Exception exception)
            {
                var handle = ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy");

                if (handle) NotificationMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion "Audit"

        private void tsmiDisableInputOutput_Click(object sender, EventArgs e)
        {
            // The visible item swaps before the request is sent, so it changes even if the request
            // throws. Neither input handler catches exceptions.
            DisableInputButton(false);
            senderBusinessController.RequestDisableRemoteInput(AgentSessionId);
        }

        private void tsmiEnableInputOutput_Click(object sender, EventArgs e)
        {
            DisableInputButton(true);
            senderBusinessController.RequestEnableRemoteInput(AgentSessionId);
        }

        /// <summary>
        /// When true, the disable-input item is shown and the enable item hidden; when false, the
        /// reverse. Exactly one of the two is visible at any time.
        /// </summary>
        private void DisableInputButton(bool enabled)
        {
            if (enabled)
            {
                tsmiDisableInputOutput.Visible = true;
                tsmiEnableInputOutput.Visible = false;
            }
            else
            {
                tsmiDisableInputOutput.Visible = false;
                tsmiEnableInputOutput.Visible = true;
            }
        }

        /// <summary>
        /// These two states decide which status label shows and whether the toolbar is enabled.
        /// </summary>
        private enum SessionState
        {
            Connecting,
            Connected
        }

        private void OnUpdateState(SessionState sessionStatus)
        {
            if (InvokeRequired)
            {
                // Marshals with the state as its argument, because this method is called from the
                // viewer's terminate event as well as from the UI thread.
                Invoke(new OnUpdateStatusDelegate(OnUpdateState), sessionStatus);

                return;
            }

            // Exactly one label is visible. The toolbar is enabled only while connected, so it is
            // disabled again whenever the state returns to connecting.
            statusConnecting.Visible = sessionStatus == SessionState.Connecting;
            statusConnected.Visible = sessionStatus == SessionState.Connected;
            bool enabled = sessionStatus == SessionState.Connected;
            toolStrip.Enabled = enabled;
        }
    }
}
