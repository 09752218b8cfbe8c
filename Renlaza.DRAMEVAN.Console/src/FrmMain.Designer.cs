namespace Renlaza.DRAMEVAN.Console
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            Telerik.WinControls.Keyboard.InputBinding inputBinding1 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord1 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier1 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Elements.ClickCommand clickCommand1 = new Telerik.WinControls.Elements.ClickCommand();
            Telerik.WinControls.Keyboard.InputBinding inputBinding2 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord2 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier2 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Keyboard.InputBinding inputBinding3 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord3 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier3 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Elements.ClickCommand clickCommand2 = new Telerik.WinControls.Elements.ClickCommand();
            Telerik.WinControls.Keyboard.InputBinding inputBinding4 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord4 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier4 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Keyboard.InputBinding inputBinding5 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord5 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier5 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Keyboard.InputBinding inputBinding6 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord6 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier6 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Keyboard.InputBinding inputBinding7 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord7 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier7 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Elements.ClickCommand clickCommand3 = new Telerik.WinControls.Elements.ClickCommand();
            Telerik.WinControls.Keyboard.InputBinding inputBinding8 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord8 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier8 = new Telerik.WinControls.Keyboard.ChordModifier();
            this.rmiFindAgent = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiFindSpecialist = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiInventory = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiOutput = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiNotifications = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiOnlineAgents = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiOnlineSpecialist = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenu = new Telerik.WinControls.UI.RadMenu();
            this.rmiConection = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiSendSessionId = new Telerik.WinControls.UI.RadMenuItem();
            this.rmsExit = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.rmiExit = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiView = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiStatusBar = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparator = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.rmiViewInventories = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiHelp = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiHelper = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiOnlineHelper = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiFeedback = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiLogFiles = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuSeparatorItem = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.rmiAbout = new Telerik.WinControls.UI.RadMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHide = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.radStatusStrip = new Telerik.WinControls.UI.RadStatusStrip();
            this.tsslHelp = new Telerik.WinControls.UI.RadLabelElement();
            this.radToolStripSeparatorItem1 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
            this.tsslGateway = new Telerik.WinControls.UI.RadLabelElement();
            this.tsslStartAt = new Telerik.WinControls.UI.RadLabelElement();
            this.radToolStripSeparatorItem2 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
            this.tsslUsername = new Telerik.WinControls.UI.RadLabelElement();
            this.tsslSessionId = new Telerik.WinControls.UI.RadLabelElement();
            this.radToolStripSeparatorItem3 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
            this.tsslLastAgentUpdate = new Telerik.WinControls.UI.RadLabelElement();
            this.tsslSessionState = new Telerik.WinControls.UI.RadLabelElement();
            this.office2007SilverTheme = new Telerik.WinControls.Themes.Office2007SilverTheme();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.radDock = new Telerik.WinControls.UI.Docking.RadDock();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.timerDocuments = new System.Windows.Forms.Timer(this.components);
            this.timerServiceReconnection = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.radMenu)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDock)).BeginInit();
            this.radDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rmiFindAgent
            // 
            resources.ApplyResources(this.rmiFindAgent, "rmiFindAgent");
            this.rmiFindAgent.Name = "rmiFindAgent";
            this.rmiFindAgent.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiFindAgent.ToolTipText = null;
            this.rmiFindAgent.Click += new System.EventHandler(this.rmiFindAgent_Click);
            // 
            // rmiFindSpecialist
            // 
            resources.ApplyResources(this.rmiFindSpecialist, "rmiFindSpecialist");
            this.rmiFindSpecialist.Name = "rmiFindSpecialist";
            this.rmiFindSpecialist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiFindSpecialist.ToolTipText = null;
            this.rmiFindSpecialist.Click += new System.EventHandler(this.rmiFindSpecialist_Click);
            // 
            // rmiInventory
            // 
            resources.ApplyResources(this.rmiInventory, "rmiInventory");
            this.rmiInventory.Name = "rmiInventory";
            this.rmiInventory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiInventory.ToolTipText = null;
            this.rmiInventory.Click += new System.EventHandler(this.rmiInventory_Click);
            // 
            // rmiOutput
            // 
            resources.ApplyResources(this.rmiOutput, "rmiOutput");
            this.rmiOutput.Name = "rmiOutput";
            this.rmiOutput.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiOutput.ToolTipText = null;
            this.rmiOutput.Click += new System.EventHandler(this.rmiOutput_Click);
            // 
            // rmiNotifications
            // 
            resources.ApplyResources(this.rmiNotifications, "rmiNotifications");
            this.rmiNotifications.Name = "rmiNotifications";
            this.rmiNotifications.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiNotifications.ToolTipText = null;
            this.rmiNotifications.Click += new System.EventHandler(this.rmiNotifications_Click);
            // 
            // rmiOnlineAgents
            // 
            resources.ApplyResources(this.rmiOnlineAgents, "rmiOnlineAgents");
            this.rmiOnlineAgents.Name = "rmiOnlineAgents";
            this.rmiOnlineAgents.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiOnlineAgents.ToolTipText = null;
            this.rmiOnlineAgents.Click += new System.EventHandler(this.rmiOnlineAgents_Click);
            // 
            // rmiOnlineSpecialist
            // 
            resources.ApplyResources(this.rmiOnlineSpecialist, "rmiOnlineSpecialist");
            this.rmiOnlineSpecialist.Name = "rmiOnlineSpecialist";
            this.rmiOnlineSpecialist.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiOnlineSpecialist.ToolTipText = null;
            this.rmiOnlineSpecialist.Click += new System.EventHandler(this.rmiOnlineSpecialist_Click);
            // 
            // radMenu
            // 
            this.radMenu.AllowMerge = false;
            this.radMenu.BackColor = System.Drawing.Color.Transparent;
            chordModifier1.AltModifier = true;
            chordModifier1.ControlModifier = false;
            chordModifier1.ShiftModifier = false;
            chord1.ChordModifier = chordModifier1;
            chord1.Keys = "Alt+C";
            inputBinding1.Chord = chord1;
            clickCommand1.ContextType = null;
            clickCommand1.ImageList = null;
            clickCommand1.Name = "ActionCommand";
            clickCommand1.OwnerType = typeof(Telerik.WinControls.RadItem);
            clickCommand1.Text = "This command rises the Click event of a selected RadItem instance.";
            clickCommand1.Type = "";
            inputBinding1.Command = clickCommand1;
            chordModifier2.AltModifier = true;
            chordModifier2.ControlModifier = false;
            chordModifier2.ShiftModifier = false;
            chord2.ChordModifier = chordModifier2;
            chord2.Keys = "Alt+A";
            inputBinding2.Chord = chord2;
            inputBinding2.Command = clickCommand1;
            inputBinding2.CommandContext = this.rmiFindAgent;
            chordModifier3.AltModifier = true;
            chordModifier3.ControlModifier = false;
            chordModifier3.ShiftModifier = false;
            chord3.ChordModifier = chordModifier3;
            chord3.Keys = "Alt+S";
            inputBinding3.Chord = chord3;
            clickCommand2.ContextType = null;
            clickCommand2.ImageList = null;
            clickCommand2.Name = "ActionCommand";
            clickCommand2.OwnerType = typeof(Telerik.WinControls.RadItem);
            clickCommand2.Text = "This command rises the Click event of a selected RadItem instance.";
            clickCommand2.Type = "";
            inputBinding3.Command = clickCommand2;
            inputBinding3.CommandContext = this.rmiFindSpecialist;
            chordModifier4.AltModifier = true;
            chordModifier4.ControlModifier = false;
            chordModifier4.ShiftModifier = false;
            chord4.ChordModifier = chordModifier4;
            chord4.Keys = "Alt+I";
            inputBinding4.Chord = chord4;
            inputBinding4.Command = clickCommand1;
            inputBinding4.CommandContext = this.rmiInventory;
            chordModifier5.AltModifier = true;
            chordModifier5.ControlModifier = false;
            chordModifier5.ShiftModifier = false;
            chord5.ChordModifier = chordModifier5;
            chord5.Keys = "Alt+O";
            inputBinding5.Chord = chord5;
            inputBinding5.Command = clickCommand1;
            inputBinding5.CommandContext = this.rmiOutput;
            chordModifier6.AltModifier = true;
            chordModifier6.ControlModifier = false;
            chordModifier6.ShiftModifier = false;
            chord6.ChordModifier = chordModifier6;
            chord6.Keys = "Alt+N";
            inputBinding6.Chord = chord6;
            inputBinding6.Command = clickCommand1;
            inputBinding6.CommandContext = this.rmiNotifications;
            chordModifier7.AltModifier = true;
            chordModifier7.ControlModifier = false;
            chordModifier7.ShiftModifier = false;
            chord7.ChordModifier = chordModifier7;
            chord7.Keys = "Alt+D";
            inputBinding7.Chord = chord7;
            clickCommand3.ContextType = null;
            clickCommand3.ImageList = null;
            clickCommand3.Name = "ActionCommand";
            clickCommand3.OwnerType = typeof(Telerik.WinControls.RadItem);
            clickCommand3.Text = "This command rises the Click event of a selected RadItem instance.";
            clickCommand3.Type = "";
            inputBinding7.Command = clickCommand3;
            inputBinding7.CommandContext = this.rmiOnlineAgents;
            chordModifier8.AltModifier = true;
            chordModifier8.ControlModifier = false;
            chordModifier8.ShiftModifier = false;
            chord8.ChordModifier = chordModifier8;
            chord8.Keys = "Alt+F";
            inputBinding8.Chord = chord8;
            inputBinding8.Command = clickCommand3;
            inputBinding8.CommandContext = this.rmiOnlineSpecialist;
            this.radMenu.CommandBindings.AddRange(new Telerik.WinControls.Keyboard.InputBinding[] {
            inputBinding1,
            inputBinding2,
            inputBinding3,
            inputBinding4,
            inputBinding5,
            inputBinding6,
            inputBinding7,
            inputBinding8});
            this.radMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiConection,
            this.rmiView,
            this.rmiHelp});
            resources.ApplyResources(this.radMenu, "radMenu");
            this.radMenu.Name = "radMenu";
            this.radMenu.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.radMenu.RootElement.ToolTipText = null;
            this.radMenu.ThemeName = "Office2007Silver";
            // 
            // rmiConection
            // 
            this.rmiConection.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.rmiConection.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiFindAgent,
            this.rmiFindSpecialist,
            this.rmiSendSessionId,
            this.rmsExit,
            this.rmiExit});
            this.rmiConection.Name = "rmiConection";
            resources.ApplyResources(this.rmiConection, "rmiConection");
            this.rmiConection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiConection.ToolTipText = null;
            // 
            // rmiSendSessionId
            // 
            this.rmiSendSessionId.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.agente_mail16;
            this.rmiSendSessionId.Name = "rmiSendSessionId";
            resources.ApplyResources(this.rmiSendSessionId, "rmiSendSessionId");
            this.rmiSendSessionId.Click += new System.EventHandler(this.rmiSendSessionId_Click);
            // 
            // rmsExit
            // 
            this.rmsExit.AutoSize = false;
            this.rmsExit.Bounds = new System.Drawing.Rectangle(0, 73, 138, 1);
            this.rmsExit.Class = "RadMenuItem";
            this.rmsExit.Name = "rmsExit";
            this.rmsExit.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            this.rmsExit.ToolTipText = null;
            // 
            // rmiExit
            // 
            resources.ApplyResources(this.rmiExit, "rmiExit");
            this.rmiExit.Name = "rmiExit";
            this.rmiExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiExit.ToolTipText = null;
            this.rmiExit.Click += new System.EventHandler(this.rmiExit_Click);
            // 
            // rmiView
            // 
            this.rmiView.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.rmiView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiStatusBar,
            this.radMenuSeparator,
            this.rmiInventory,
            this.rmiViewInventories,
            this.rmiOnlineAgents,
            this.rmiOnlineSpecialist,
            this.rmiOutput});
            this.rmiView.Name = "rmiView";
            resources.ApplyResources(this.rmiView, "rmiView");
            this.rmiView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiView.ToolTipText = null;
            // 
            // rmiStatusBar
            // 
            this.rmiStatusBar.IsChecked = true;
            this.rmiStatusBar.Name = "rmiStatusBar";
            resources.ApplyResources(this.rmiStatusBar, "rmiStatusBar");
            this.rmiStatusBar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiStatusBar.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rmiStatusBar.ToolTipText = null;
            this.rmiStatusBar.Click += new System.EventHandler(this.rmiStatusBar_Click);
            // 
            // radMenuSeparator
            // 
            this.radMenuSeparator.AutoSize = false;
            this.radMenuSeparator.Bounds = new System.Drawing.Rectangle(0, 23, 149, 1);
            this.radMenuSeparator.Class = "RadMenuItem";
            this.radMenuSeparator.Name = "radMenuSeparator";
            this.radMenuSeparator.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            resources.ApplyResources(this.radMenuSeparator, "radMenuSeparator");
            this.radMenuSeparator.ToolTipText = null;
            // 
            // rmiViewInventories
            // 
            resources.ApplyResources(this.rmiViewInventories, "rmiViewInventories");
            this.rmiViewInventories.Name = "rmiViewInventories";
            this.rmiViewInventories.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiViewInventories.ToolTipText = null;
            this.rmiViewInventories.Click += new System.EventHandler(this.rmiViewInventories_Click);
            // 
            // rmiHelp
            // 
            this.rmiHelp.ClickMode = Telerik.WinControls.ClickMode.Press;
            this.rmiHelp.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiHelper,
            this.rmiOnlineHelper,
            this.rmiFeedback,
            this.rmiLogFiles,
            this.radMenuSeparatorItem1,
            this.rmiNotifications,
            this.radMenuSeparatorItem,
            this.rmiAbout});
            this.rmiHelp.Name = "rmiHelp";
            resources.ApplyResources(this.rmiHelp, "rmiHelp");
            this.rmiHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiHelp.ToolTipText = null;
            // 
            // rmiHelper
            // 
            resources.ApplyResources(this.rmiHelper, "rmiHelper");
            this.rmiHelper.Name = "rmiHelper";
            this.rmiHelper.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiHelper.ToolTipText = null;
            this.rmiHelper.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.rmiHelper.Click += new System.EventHandler(this.rmiHelper_Click);
            // 
            // rmiOnlineHelper
            // 
            resources.ApplyResources(this.rmiOnlineHelper, "rmiOnlineHelper");
            this.rmiOnlineHelper.Name = "rmiOnlineHelper";
            this.rmiOnlineHelper.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiOnlineHelper.ToolTipText = null;
            this.rmiOnlineHelper.Click += new System.EventHandler(this.rmiOnlineHelper_Click);
            // 
            // rmiFeedback
            // 
            resources.ApplyResources(this.rmiFeedback, "rmiFeedback");
            this.rmiFeedback.Name = "rmiFeedback";
            this.rmiFeedback.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiFeedback.ToolTipText = null;
            this.rmiFeedback.Click += new System.EventHandler(this.rmiFeedback_Click);
            // 
            // rmiLogFiles
            // 
            resources.ApplyResources(this.rmiLogFiles, "rmiLogFiles");
            this.rmiLogFiles.Name = "rmiLogFiles";
            this.rmiLogFiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiLogFiles.ToolTipText = null;
            this.rmiLogFiles.Click += new System.EventHandler(this.rmiLogFiles_Click);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.AutoSize = false;
            this.radMenuSeparatorItem1.Bounds = new System.Drawing.Rectangle(0, 96, 166, 1);
            this.radMenuSeparatorItem1.Class = "RadMenuItem";
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            resources.ApplyResources(this.radMenuSeparatorItem1, "radMenuSeparatorItem1");
            this.radMenuSeparatorItem1.ToolTipText = null;
            // 
            // radMenuSeparatorItem
            // 
            this.radMenuSeparatorItem.AutoSize = false;
            this.radMenuSeparatorItem.Bounds = new System.Drawing.Rectangle(0, 121, 166, 1);
            this.radMenuSeparatorItem.Class = "RadMenuItem";
            this.radMenuSeparatorItem.Name = "radMenuSeparatorItem";
            this.radMenuSeparatorItem.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            resources.ApplyResources(this.radMenuSeparatorItem, "radMenuSeparatorItem");
            this.radMenuSeparatorItem.ToolTipText = null;
            // 
            // rmiAbout
            // 
            resources.ApplyResources(this.rmiAbout, "rmiAbout");
            this.rmiAbout.Name = "rmiAbout";
            this.rmiAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiAbout.ToolTipText = null;
            this.rmiAbout.Click += new System.EventHandler(this.rmiAbout_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRestore,
            this.tsmiHide,
            this.tsmiClose});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // tsmiRestore
            // 
            this.tsmiRestore.Name = "tsmiRestore";
            resources.ApplyResources(this.tsmiRestore, "tsmiRestore");
            this.tsmiRestore.Click += new System.EventHandler(this.tsmiRestore_Click);
            // 
            // tsmiHide
            // 
            this.tsmiHide.Name = "tsmiHide";
            resources.ApplyResources(this.tsmiHide, "tsmiHide");
            this.tsmiHide.Click += new System.EventHandler(this.tsmiHide_Click);
            // 
            // tsmiClose
            // 
            this.tsmiClose.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.close;
            this.tsmiClose.Name = "tsmiClose";
            resources.ApplyResources(this.tsmiClose, "tsmiClose");
            this.tsmiClose.Click += new System.EventHandler(this.tsmiClose_Click);
            // 
            // radStatusStrip
            // 
            resources.ApplyResources(this.radStatusStrip, "radStatusStrip");
            this.radStatusStrip.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.tsslHelp,
            this.radToolStripSeparatorItem1,
            this.tsslGateway,
            this.tsslStartAt,
            this.radToolStripSeparatorItem2,
            this.tsslUsername,
            this.tsslSessionId,
            this.radToolStripSeparatorItem3,
            this.tsslLastAgentUpdate,
            this.tsslSessionState});
            this.radStatusStrip.LayoutStyle = Telerik.WinControls.UI.RadStatusBarLayoutStyle.Stack;
            this.radStatusStrip.Name = "radStatusStrip";
            this.radStatusStrip.SizingGrip = false;
            this.radStatusStrip.ThemeName = "Office2007Silver";
            // 
            // tsslHelp
            // 
            resources.ApplyResources(this.tsslHelp, "tsslHelp");
            this.tsslHelp.Name = "tsslHelp";
            this.radStatusStrip.SetSpring(this.tsslHelp, false);
            // 
            // radToolStripSeparatorItem1
            // 
            resources.ApplyResources(this.radToolStripSeparatorItem1, "radToolStripSeparatorItem1");
            this.radToolStripSeparatorItem1.Name = "radToolStripSeparatorItem1";
            this.radStatusStrip.SetSpring(this.radToolStripSeparatorItem1, false);
            // 
            // tsslGateway
            // 
            resources.ApplyResources(this.tsslGateway, "tsslGateway");
            this.tsslGateway.Name = "tsslGateway";
            this.radStatusStrip.SetSpring(this.tsslGateway, false);
            // 
            // tsslStartAt
            // 
            resources.ApplyResources(this.tsslStartAt, "tsslStartAt");
            this.tsslStartAt.Name = "tsslStartAt";
            this.radStatusStrip.SetSpring(this.tsslStartAt, false);
            // 
            // radToolStripSeparatorItem2
            // 
            resources.ApplyResources(this.radToolStripSeparatorItem2, "radToolStripSeparatorItem2");
            this.radToolStripSeparatorItem2.Name = "radToolStripSeparatorItem2";
            this.radStatusStrip.SetSpring(this.radToolStripSeparatorItem2, false);
            // 
            // tsslUsername
            // 
            resources.ApplyResources(this.tsslUsername, "tsslUsername");
            this.tsslUsername.Name = "tsslUsername";
            this.radStatusStrip.SetSpring(this.tsslUsername, false);
            // 
            // tsslSessionId
            // 
            resources.ApplyResources(this.tsslSessionId, "tsslSessionId");
            this.tsslSessionId.Name = "tsslSessionId";
            this.radStatusStrip.SetSpring(this.tsslSessionId, false);
            // 
            // radToolStripSeparatorItem3
            // 
            resources.ApplyResources(this.radToolStripSeparatorItem3, "radToolStripSeparatorItem3");
            this.radToolStripSeparatorItem3.Name = "radToolStripSeparatorItem3";
            this.radStatusStrip.SetSpring(this.radToolStripSeparatorItem3, false);
            // 
            // tsslLastAgentUpdate
            // 
            resources.ApplyResources(this.tsslLastAgentUpdate, "tsslLastAgentUpdate");
            this.tsslLastAgentUpdate.Name = "tsslLastAgentUpdate";
            this.radStatusStrip.SetSpring(this.tsslLastAgentUpdate, false);
            // 
            // tsslSessionState
            // 
            this.tsslSessionState.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.estado_inactivo;
            resources.ApplyResources(this.tsslSessionState, "tsslSessionState");
            this.tsslSessionState.Name = "tsslSessionState";
            this.radStatusStrip.SetSpring(this.tsslSessionState, false);
            this.tsslSessionState.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // radDock
            // 
            this.radDock.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(220)))), ((int)(((byte)(231)))));
            this.radDock.Controls.Add(this.documentContainer1);
            resources.ApplyResources(this.radDock, "radDock");
            this.radDock.DocumentManager.DocumentInsertOrder = Telerik.WinControls.UI.Docking.DockWindowInsertOrder.InFront;
            this.radDock.MainDocumentContainer = this.documentContainer1;
            this.radDock.Name = "radDock";
            this.radDock.TabStop = false;
            this.radDock.ThemeName = "Office2007Silver";
            // 
            // documentContainer1
            // 
            this.documentContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(220)))), ((int)(((byte)(231)))));
            resources.ApplyResources(this.documentContainer1, "documentContainer1");
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.documentContainer1.TabStop = false;
            this.documentContainer1.ThemeName = "Office2007Silver";
            // 
            // timerDocuments
            // 
            this.timerDocuments.Interval = 1;
            this.timerDocuments.Tick += new System.EventHandler(this.timerDocuments_Tick);
            // 
            // timerServiceReconnection
            // 
            this.timerServiceReconnection.Interval = 3000;
            this.timerServiceReconnection.Tick += new System.EventHandler(this.timerServiceReconnection_Tick);
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(212)))), ((int)(((byte)(221)))));
            this.Controls.Add(this.radDock);
            this.Controls.Add(this.radStatusStrip);
            this.Controls.Add(this.radMenu);
            this.Name = "FrmMain";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MinSize = new System.Drawing.Size(800, 610);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.ThemeName = "Office2007Silver";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.radMenu)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radStatusStrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDock)).EndInit();
            this.radDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadMenu radMenu;
        private Telerik.WinControls.UI.RadMenuItem rmiConection;
        private Telerik.WinControls.UI.RadMenuItem rmiHelp;
        private Telerik.WinControls.UI.RadMenuItem rmiExit;
        private Telerik.WinControls.UI.RadMenuItem rmiOnlineHelper;
        private Telerik.WinControls.UI.RadMenuItem rmiHelper;
        private Telerik.WinControls.UI.RadMenuItem rmiFeedback;
        private Telerik.WinControls.UI.RadMenuItem rmiLogFiles;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem;
        private Telerik.WinControls.UI.RadMenuItem rmiAbout;
        private Telerik.WinControls.UI.RadMenuItem rmiView;
        private Telerik.WinControls.UI.RadMenuItem rmiStatusBar;
        private Telerik.WinControls.UI.RadMenuItem rmiOutput;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparator;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuItem rmiNotifications;
        private Telerik.WinControls.UI.RadMenuItem rmiInventory;
        private Telerik.WinControls.UI.RadMenuItem rmiFindAgent;
        private Telerik.WinControls.UI.RadMenuItem rmiFindSpecialist;
        private Telerik.WinControls.UI.RadMenuSeparatorItem rmsExit;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiRestore;
        private System.Windows.Forms.ToolStripMenuItem tsmiClose;
        private System.Windows.Forms.ToolStripMenuItem tsmiHide;
        private Telerik.WinControls.UI.RadMenuItem rmiOnlineAgents;
        private Telerik.WinControls.UI.RadMenuItem rmiOnlineSpecialist;
        private Telerik.WinControls.UI.RadMenuItem rmiViewInventories;
        private Telerik.WinControls.UI.RadStatusStrip radStatusStrip;
        private Telerik.WinControls.UI.RadLabelElement tsslHelp;
        private Telerik.WinControls.UI.RadToolStripSeparatorItem radToolStripSeparatorItem1;
        private Telerik.WinControls.UI.RadLabelElement tsslGateway;
        private Telerik.WinControls.UI.RadLabelElement tsslStartAt;
        private Telerik.WinControls.UI.RadToolStripSeparatorItem radToolStripSeparatorItem2;
        private Telerik.WinControls.UI.RadLabelElement tsslUsername;
        private Telerik.WinControls.UI.RadLabelElement tsslSessionId;
        private Telerik.WinControls.UI.RadToolStripSeparatorItem radToolStripSeparatorItem3;
        private Telerik.WinControls.UI.RadLabelElement tsslSessionState;
        private Telerik.WinControls.Themes.Office2007SilverTheme office2007SilverTheme;
        private System.Windows.Forms.Timer timer;
        private Telerik.WinControls.UI.RadMenuItem rmiSendSessionId;
        private Telerik.WinControls.UI.Docking.RadDock radDock;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer1;
        private System.Windows.Forms.Timer timerDocuments;
        private Telerik.WinControls.UI.RadLabelElement tsslLastAgentUpdate;
        private System.Windows.Forms.Timer timerServiceReconnection;
    }
}
