/*
 * Displays one agent session's inventory as read-only text boxes, grouped into session, system,
 * machine and OS group boxes that are stacked in a single-column table layout. LoadInventory
 * copies every field of an AgentSession into these boxes and sets the state label, the state image
 * and whether the action drop-down is usable. UpdateState refreshes only those three state parts.
 * BtnAction exposes the drop-down so the hosting code can reach its find, chat, remote-control and
 * file-transfer items, because no click handlers are attached in this class.
 */
#region

using System;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Console.UI.Properties;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Telerik.WinControls.UI;

#endregion

namespace Renlaza.DRAMEVAN.Console.UI.Controls
{
	/// <summary>
	/// Persent the information of agent session
	/// </summary>
	public class CtrInventory : UserControl
	{
		#region Components

		/// <summary>
		/// Options to agent management
		/// </summary>
		private RadDropDownButton rddbAction;
		/// <summary>
		/// Menu items of the action drop-down; their order in the drop-down is set by the AddRange
		/// call in InitializeComponent.
		/// </summary>
		private Telerik.WinControls.UI.RadMenuItem rmiRemoteControl;
        private Telerik.WinControls.UI.RadMenuItem rmiChat;
		private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem;
		private Telerik.WinControls.UI.RadMenuItem rmiFileTransfer;
		/// <summary>
		/// Container to inventory controls
		/// </summary>
		private TableLayoutPanel tableLayoutPanel;
		/// <summary>
		/// Dispose releases this container only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Label to show the session id
		/// </summary>
		private RadLabel lblSessionId;
		private RadTextBox txtSessionId;
		/// <summary>
		/// Label to show state
		/// </summary>
		private RadLabel lblState;
		/// <summary>
		/// Shows the enum name of the session state, for example "Inactive", produced by ToString.
		/// </summary>
		private RadLabel lblSessionState;
		/// <summary>
		/// Group Box to agent session
		/// </summary>
		private GroupBox gbSessionInfo;

		#region System

		private GroupBox gbSystem;

		/// <summary>
		/// Label to show the name of pc
		/// </summary>
		private RadLabel lblName;
		private RadTextBox txtPcName;
		private RadLabel lblGUID;
		private RadTextBox txtGUID;
		private RadLabel lblDomain;
		private RadTextBox txtDomain;

		#endregion

		#region Machine

		private GroupBox gbMachine;
		private RadLabel lblFrecuency;
		private RadTextBox txtFrecuency;
		private RadLabel lblProcessor;
		private RadTextBox txtProcessor;
		private RadLabel lblMemory;
		private RadTextBox txtMemory;

		#endregion

		#region OS

		/// <summary>
		/// Label to show the operating system
		/// </summary>
		private RadLabel lblVersion;
		private RadTextBox txtOsVersion;
		private RadLabel lblType;
		private RadTextBox txtOsType;
		private RadLabel lblOS;
		private RadTextBox txtOS;
		private GroupBox gbOS;
		private RadLabel lblPath;
		private RadTextBox txtPath;
		private RadLabel lblLanguage;
		private RadTextBox txtLanguage;
		private RadMenuItem rmiFindAgent;
		/// <summary>
		/// Starts with the inactive resource image as Image, InitialImage and ErrorImage until a
		/// caller supplies a state bitmap.
		/// </summary>
		private PictureBox pbSessionState;

		#endregion
        #endregion

		#region Constructor

		/// <summary>
		/// Persent the information of agent session
		/// </summary>
		public CtrInventory()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which sets WhiteSmoke; swapping the two lines would
			// let the designer color win over the style template.
			BackColor = StyleTemplate.BackColor;
		}

        #endregion

		#region Properties

		/// <summary>
		/// Get button options of agent management
		/// </summary>
		public RadDropDownButton BtnAction
		{
			// The Enabled value of this button is overwritten on every LoadInventory or
			// UpdateState call, so callers that change it themselves lose that setting.
			get { return rddbAction; }
		}

		#endregion

		#region Methods

		#region User interface events

		/// <summary>
		/// Load information of agent session
		/// </summary>
		/// <param name="agentSession">The agent session</param>
		public void LoadInventory(AgentSession agentSession, System.Drawing.Bitmap stateImage)
		{
			// agentSession is dereferenced without a check, so a null session throws before any
			// box is filled.
			txtDomain.Text = agentSession.Domain;
			txtFrecuency.Text = agentSession.Frequency;
			txtGUID.Text = agentSession.Guid;
			txtLanguage.Text = agentSession.Language;
			txtMemory.Text = agentSession.Memory;
			txtOS.Text = agentSession.OS;
			txtOsType.Text = agentSession.OSType;
			txtOsVersion.Text = agentSession.OSVersion;
			txtPath.Text = agentSession.Path;
			txtPcName.Text = agentSession.PCName;
			txtProcessor.Text = agentSession.Processor;
			txtSessionId.Text = agentSession.SessionCode;
			lblSessionState.Text = agentSession.State.ToString();
			// Any state other than Inactive enables the actions; for example, Inactive disables
			// the button and every other value enables it.
			rddbAction.Enabled = agentSession.State != ServiceState.Inactive;
			pbSessionState.Image = stateImage;
		}

		/// <summary>
		/// Update the state
		/// </summary>
		/// <param name="serviceState">The session state</param>
		public void UpdateState(ServiceState serviceState, System.Drawing.Bitmap stateImage)
        {
            // Only the state label, the action button and the image change here; the text boxes
            // keep the values from the last LoadInventory.
            lblSessionState.Text = serviceState.ToString();
            rddbAction.Enabled = serviceState != ServiceState.Inactive;
            pbSessionState.Image = stateImage;
		}

		#endregion

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not during
			// finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrInventory));
            this.lblSessionId = new Telerik.WinControls.UI.RadLabel();
            this.txtSessionId = new Telerik.WinControls.UI.RadTextBox();
            this.lblState = new Telerik.WinControls.UI.RadLabel();
            this.lblSessionState = new Telerik.WinControls.UI.RadLabel();
            this.lblDomain = new Telerik.WinControls.UI.RadLabel();
            this.txtDomain = new Telerik.WinControls.UI.RadTextBox();
            this.lblName = new Telerik.WinControls.UI.RadLabel();
            this.txtPcName = new Telerik.WinControls.UI.RadTextBox();
            this.lblGUID = new Telerik.WinControls.UI.RadLabel();
            this.txtGUID = new Telerik.WinControls.UI.RadTextBox();
            this.lblFrecuency = new Telerik.WinControls.UI.RadLabel();
            this.txtFrecuency = new Telerik.WinControls.UI.RadTextBox();
            this.lblProcessor = new Telerik.WinControls.UI.RadLabel();
            this.txtProcessor = new Telerik.WinControls.UI.RadTextBox();
            this.lblMemory = new Telerik.WinControls.UI.RadLabel();
            this.txtMemory = new Telerik.WinControls.UI.RadTextBox();
            this.lblLanguage = new Telerik.WinControls.UI.RadLabel();
            this.lblPath = new Telerik.WinControls.UI.RadLabel();
            this.lblVersion = new Telerik.WinControls.UI.RadLabel();
            this.txtLanguage = new Telerik.WinControls.UI.RadTextBox();
            this.txtPath = new Telerik.WinControls.UI.RadTextBox();
            this.txtOsVersion = new Telerik.WinControls.UI.RadTextBox();
            this.lblType = new Telerik.WinControls.UI.RadLabel();
            this.txtOsType = new Telerik.WinControls.UI.RadTextBox();
            this.lblOS = new Telerik.WinControls.UI.RadLabel();
            this.txtOS = new Telerik.WinControls.UI.RadTextBox();
            this.rddbAction = new Telerik.WinControls.UI.RadDropDownButton();
            this.rmiFindAgent = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiChat = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.rmiRemoteControl = new Telerik.WinControls.UI.RadMenuItem();
            this.rmiFileTransfer = new Telerik.WinControls.UI.RadMenuItem();
            this.gbSessionInfo = new System.Windows.Forms.GroupBox();
            this.gbSystem = new System.Windows.Forms.GroupBox();
            this.gbMachine = new System.Windows.Forms.GroupBox();
            this.gbOS = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pbSessionState = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.lblSessionId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSessionId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSessionState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGUID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGUID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFrecuency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrecuency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProcessor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcessor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOsVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOsType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddbAction)).BeginInit();
            this.gbSessionInfo.SuspendLayout();
            this.gbSystem.SuspendLayout();
            this.gbMachine.SuspendLayout();
            this.gbOS.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSessionState)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSessionId
            // 
            this.lblSessionId.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSessionId, "lblSessionId");
            this.lblSessionId.ForeColor = System.Drawing.Color.Black;
            this.lblSessionId.Name = "lblSessionId";
            ((Telerik.WinControls.VisualElement)(this.lblSessionId.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblSessionId.RootElement.ToolTipText = null;
            // 
            // txtSessionId
            // 
            this.txtSessionId.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.txtSessionId, "txtSessionId");
            this.txtSessionId.Name = "txtSessionId";
            this.txtSessionId.ReadOnly = true;
            this.txtSessionId.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtSessionId.RootElement.ToolTipText = null;
            // 
            // lblState
            // 
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.ForeColor = System.Drawing.Color.Black;
            this.lblState.Name = "lblState";
            ((Telerik.WinControls.VisualElement)(this.lblState.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblState.RootElement.ToolTipText = null;
            // 
            // lblSessionState
            // 
            this.lblSessionState.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSessionState, "lblSessionState");
            this.lblSessionState.ForeColor = System.Drawing.Color.Black;
            this.lblSessionState.Name = "lblSessionState";
            ((Telerik.WinControls.VisualElement)(this.lblSessionState.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblSessionState.RootElement.ToolTipText = null;
            // 
            // lblDomain
            // 
            this.lblDomain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.ForeColor = System.Drawing.Color.Black;
            this.lblDomain.Name = "lblDomain";
            ((Telerik.WinControls.VisualElement)(this.lblDomain.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblDomain.RootElement.ToolTipText = null;
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.BackColor = System.Drawing.Color.Transparent;
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.ReadOnly = true;
            this.txtDomain.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtDomain.RootElement.ToolTipText = null;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.Name = "lblName";
            ((Telerik.WinControls.VisualElement)(this.lblName.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblName.RootElement.ToolTipText = null;
            // 
            // txtPcName
            // 
            resources.ApplyResources(this.txtPcName, "txtPcName");
            this.txtPcName.BackColor = System.Drawing.Color.Transparent;
            this.txtPcName.Name = "txtPcName";
            this.txtPcName.ReadOnly = true;
            this.txtPcName.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtPcName.RootElement.ToolTipText = null;
            // 
            // lblGUID
            // 
            this.lblGUID.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblGUID, "lblGUID");
            this.lblGUID.ForeColor = System.Drawing.Color.Black;
            this.lblGUID.Name = "lblGUID";
            ((Telerik.WinControls.VisualElement)(this.lblGUID.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblGUID.RootElement.ToolTipText = null;
            // 
            // txtGUID
            // 
            resources.ApplyResources(this.txtGUID, "txtGUID");
            this.txtGUID.BackColor = System.Drawing.Color.Transparent;
            this.txtGUID.Name = "txtGUID";
            this.txtGUID.ReadOnly = true;
            this.txtGUID.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtGUID.RootElement.ToolTipText = null;
            // 
            // lblFrecuency
            // 
            this.lblFrecuency.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblFrecuency, "lblFrecuency");
            this.lblFrecuency.ForeColor = System.Drawing.Color.Black;
            this.lblFrecuency.Name = "lblFrecuency";
            ((Telerik.WinControls.VisualElement)(this.lblFrecuency.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblFrecuency.RootElement.ToolTipText = null;
            // 
            // txtFrecuency
            // 
            resources.ApplyResources(this.txtFrecuency, "txtFrecuency");
            this.txtFrecuency.BackColor = System.Drawing.Color.Transparent;
            this.txtFrecuency.Name = "txtFrecuency";
            this.txtFrecuency.ReadOnly = true;
            this.txtFrecuency.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtFrecuency.RootElement.ToolTipText = null;
            // 
            // lblProcessor
            // 
            this.lblProcessor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblProcessor, "lblProcessor");
            this.lblProcessor.ForeColor = System.Drawing.Color.Black;
            this.lblProcessor.Name = "lblProcessor";
            ((Telerik.WinControls.VisualElement)(this.lblProcessor.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblProcessor.RootElement.ToolTipText = null;
            // 
            // txtProcessor
            // 
            resources.ApplyResources(this.txtProcessor, "txtProcessor");
            this.txtProcessor.BackColor = System.Drawing.Color.Transparent;
            this.txtProcessor.Name = "txtProcessor";
            this.txtProcessor.ReadOnly = true;
            this.txtProcessor.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtProcessor.RootElement.ToolTipText = null;
            // 
            // lblMemory
            // 
            this.lblMemory.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMemory, "lblMemory");
            this.lblMemory.ForeColor = System.Drawing.Color.Black;
            this.lblMemory.Name = "lblMemory";
            ((Telerik.WinControls.VisualElement)(this.lblMemory.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblMemory.RootElement.ToolTipText = null;
            // 
            // txtMemory
            // 
            resources.ApplyResources(this.txtMemory, "txtMemory");
            this.txtMemory.BackColor = System.Drawing.Color.Transparent;
            this.txtMemory.Name = "txtMemory";
            this.txtMemory.ReadOnly = true;
            this.txtMemory.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtMemory.RootElement.ToolTipText = null;
            // 
            // lblLanguage
            // 
            this.lblLanguage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.ForeColor = System.Drawing.Color.Black;
            this.lblLanguage.Name = "lblLanguage";
            ((Telerik.WinControls.VisualElement)(this.lblLanguage.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblLanguage.RootElement.ToolTipText = null;
            // 
            // lblPath
            // 
            this.lblPath.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.ForeColor = System.Drawing.Color.Black;
            this.lblPath.Name = "lblPath";
            ((Telerik.WinControls.VisualElement)(this.lblPath.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblPath.RootElement.ToolTipText = null;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Name = "lblVersion";
            ((Telerik.WinControls.VisualElement)(this.lblVersion.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblVersion.RootElement.ToolTipText = null;
            // 
            // txtLanguage
            // 
            resources.ApplyResources(this.txtLanguage, "txtLanguage");
            this.txtLanguage.BackColor = System.Drawing.Color.Transparent;
            this.txtLanguage.Name = "txtLanguage";
            this.txtLanguage.ReadOnly = true;
            this.txtLanguage.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtLanguage.RootElement.ToolTipText = null;
            // 
            // txtPath
            // 
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.BackColor = System.Drawing.Color.Transparent;
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtPath.RootElement.ToolTipText = null;
            // 
            // txtOsVersion
            // 
            resources.ApplyResources(this.txtOsVersion, "txtOsVersion");
            this.txtOsVersion.BackColor = System.Drawing.Color.Transparent;
            this.txtOsVersion.Name = "txtOsVersion";
            this.txtOsVersion.ReadOnly = true;
            this.txtOsVersion.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtOsVersion.RootElement.ToolTipText = null;
            // 
            // lblType
            // 
            this.lblType.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.ForeColor = System.Drawing.Color.Black;
            this.lblType.Name = "lblType";
            ((Telerik.WinControls.VisualElement)(this.lblType.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblType.RootElement.ToolTipText = null;
            // 
            // txtOsType
            // 
            resources.ApplyResources(this.txtOsType, "txtOsType");
            this.txtOsType.BackColor = System.Drawing.Color.Transparent;
            this.txtOsType.Name = "txtOsType";
            this.txtOsType.ReadOnly = true;
            this.txtOsType.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtOsType.RootElement.ToolTipText = null;
            // 
            // lblOS
            // 
            this.lblOS.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblOS, "lblOS");
            this.lblOS.ForeColor = System.Drawing.Color.Black;
            this.lblOS.Name = "lblOS";
            ((Telerik.WinControls.VisualElement)(this.lblOS.RootElement)).ForeColor = System.Drawing.Color.Black;
            this.lblOS.RootElement.ToolTipText = null;
            // 
            // txtOS
            // 
            resources.ApplyResources(this.txtOS, "txtOS");
            this.txtOS.BackColor = System.Drawing.Color.Transparent;
            this.txtOS.Name = "txtOS";
            this.txtOS.ReadOnly = true;
            this.txtOS.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.txtOS.RootElement.ToolTipText = null;
            // 
            // rddbAction
            // 
            this.rddbAction.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.rddbAction, "rddbAction");
            this.rddbAction.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmiFindAgent,
            this.rmiChat,
            this.radMenuSeparatorItem,
            this.rmiRemoteControl,
            this.rmiFileTransfer});
            this.rddbAction.Name = "rddbAction";
            this.rddbAction.RootElement.ToolTipText = null;
            this.rddbAction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rddbAction.ThemeName = "Office2007Silver";
            // 
            // rmiFindAgent
            // 
            resources.ApplyResources(this.rmiFindAgent, "rmiFindAgent");
            this.rmiFindAgent.Name = "rmiFindAgent";
            this.rmiFindAgent.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiFindAgent.ToolTipText = null;
            // 
            // rmiChat
            // 
            this.rmiChat.Name = "rmiChat";
            resources.ApplyResources(this.rmiChat, "rmiChat");
            this.rmiChat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiChat.ToolTipText = null;
            // 
            // radMenuSeparatorItem
            // 
            this.radMenuSeparatorItem.AutoSize = false;
            this.radMenuSeparatorItem.Bounds = new System.Drawing.Rectangle(0, 44, 142, 1);
            this.radMenuSeparatorItem.Class = "RadMenuItem";
            this.radMenuSeparatorItem.Name = "radMenuSeparatorItem";
            this.radMenuSeparatorItem.PositionOffset = new System.Drawing.SizeF(26F, 0F);
            this.radMenuSeparatorItem.ToolTipText = null;
            // 
            // rmiRemoteControl
            // 
            this.rmiRemoteControl.Name = "rmiRemoteControl";
            resources.ApplyResources(this.rmiRemoteControl, "rmiRemoteControl");
            this.rmiRemoteControl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiRemoteControl.ToolTipText = null;
            // 
            // rmiFileTransfer
            // 
            this.rmiFileTransfer.Name = "rmiFileTransfer";
            resources.ApplyResources(this.rmiFileTransfer, "rmiFileTransfer");
            this.rmiFileTransfer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rmiFileTransfer.ToolTipText = null;
            // 
            // gbSessionInfo
            // 
            this.gbSessionInfo.BackColor = System.Drawing.Color.Transparent;
            this.gbSessionInfo.Controls.Add(this.pbSessionState);
            this.gbSessionInfo.Controls.Add(this.rddbAction);
            this.gbSessionInfo.Controls.Add(this.lblSessionId);
            this.gbSessionInfo.Controls.Add(this.txtSessionId);
            this.gbSessionInfo.Controls.Add(this.lblState);
            this.gbSessionInfo.Controls.Add(this.lblSessionState);
            resources.ApplyResources(this.gbSessionInfo, "gbSessionInfo");
            this.gbSessionInfo.Name = "gbSessionInfo";
            this.gbSessionInfo.TabStop = false;
            // 
            // gbSystem
            // 
            this.gbSystem.BackColor = System.Drawing.Color.Transparent;
            this.gbSystem.Controls.Add(this.lblDomain);
            this.gbSystem.Controls.Add(this.txtDomain);
            this.gbSystem.Controls.Add(this.lblName);
            this.gbSystem.Controls.Add(this.txtPcName);
            this.gbSystem.Controls.Add(this.lblGUID);
            this.gbSystem.Controls.Add(this.txtGUID);
            resources.ApplyResources(this.gbSystem, "gbSystem");
            this.gbSystem.Name = "gbSystem";
            this.gbSystem.TabStop = false;
            // 
            // gbMachine
            // 
            this.gbMachine.BackColor = System.Drawing.Color.Transparent;
            this.gbMachine.Controls.Add(this.lblFrecuency);
            this.gbMachine.Controls.Add(this.txtFrecuency);
            this.gbMachine.Controls.Add(this.lblProcessor);
            this.gbMachine.Controls.Add(this.txtProcessor);
            this.gbMachine.Controls.Add(this.lblMemory);
            this.gbMachine.Controls.Add(this.txtMemory);
            resources.ApplyResources(this.gbMachine, "gbMachine");
            this.gbMachine.Name = "gbMachine";
            this.gbMachine.TabStop = false;
            // 
            // gbOS
            // 
            this.gbOS.BackColor = System.Drawing.Color.Transparent;
            this.gbOS.Controls.Add(this.lblLanguage);
            this.gbOS.Controls.Add(this.lblPath);
            this.gbOS.Controls.Add(this.lblVersion);
            this.gbOS.Controls.Add(this.txtLanguage);
            this.gbOS.Controls.Add(this.txtPath);
            this.gbOS.Controls.Add(this.txtOsVersion);
            this.gbOS.Controls.Add(this.lblType);
            this.gbOS.Controls.Add(this.txtOsType);
            this.gbOS.Controls.Add(this.lblOS);
            this.gbOS.Controls.Add(this.txtOS);
            resources.ApplyResources(this.gbOS, "gbOS");
            this.gbOS.Name = "gbOS";
            this.gbOS.TabStop = false;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.gbSessionInfo, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.gbSystem, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.gbMachine, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.gbOS, 0, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // pbSessionState
            // 
            this.pbSessionState.ErrorImage = global::Renlaza.DRAMEVAN.Console.UI.Properties.Resources.estado_inactivo;
            this.pbSessionState.Image = global::Renlaza.DRAMEVAN.Console.UI.Properties.Resources.estado_inactivo;
            this.pbSessionState.InitialImage = global::Renlaza.DRAMEVAN.Console.UI.Properties.Resources.estado_inactivo;
            resources.ApplyResources(this.pbSessionState, "pbSessionState");
            this.pbSessionState.Name = "pbSessionState";
            this.pbSessionState.TabStop = false;
            // 
            // CtrInventory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CtrInventory";
            ((System.ComponentModel.ISupportInitialize)(this.lblSessionId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSessionId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSessionState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGUID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGUID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFrecuency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrecuency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProcessor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProcessor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOsVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOsType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rddbAction)).EndInit();
            this.gbSessionInfo.ResumeLayout(false);
            this.gbSessionInfo.PerformLayout();
            this.gbSystem.ResumeLayout(false);
            this.gbSystem.PerformLayout();
            this.gbMachine.ResumeLayout(false);
            this.gbMachine.PerformLayout();
            this.gbOS.ResumeLayout(false);
            this.gbOS.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSessionState)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
    }
}
