namespace Renlaza.DRAMEVAN.Console.Controls
{
    partial class CtrAgentList
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrAgentList));
            this.radListBox = new Telerik.WinControls.UI.RadListBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChat = new System.Windows.Forms.ToolStripMenuItem();
            this.tssChat = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRemoteControl = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.tssServices = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFindAgent = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFind = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRefreshList = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCount = new Telerik.WinControls.UI.RadLabel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.btnUpdate = new Telerik.WinControls.UI.RadButton();
            this.panelFooder = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.radListBox)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).BeginInit();
            this.groupBox.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelFooder.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // radListBox
            // 
            this.radListBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.radListBox.ContextMenuStrip = this.contextMenuStrip;
            resources.ApplyResources(this.radListBox, "radListBox");
            this.radListBox.Name = "radListBox";
            this.radListBox.RootElement.ToolTipText = null;
            this.radListBox.ThemeName = "Office2007Silver";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.BackColor = System.Drawing.Color.Transparent;
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiInventory,
            this.tsmiChat,
            this.tssChat,
            this.tsmiRemoteControl,
            this.tsmiFileTransfer,
            this.tssServices,
            this.tsmiFindAgent,
            this.tssFind,
            this.tsmiRefreshList});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // tsmiInventory
            // 
            this.tsmiInventory.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.inventario_agente;
            this.tsmiInventory.Name = "tsmiInventory";
            resources.ApplyResources(this.tsmiInventory, "tsmiInventory");
            // 
            // tsmiChat
            // 
            this.tsmiChat.Name = "tsmiChat";
            resources.ApplyResources(this.tsmiChat, "tsmiChat");
            // 
            // tssChat
            // 
            this.tssChat.Name = "tssChat";
            // 
            // tsmiRemoteControl
            // 
            this.tsmiRemoteControl.Name = "tsmiRemoteControl";
            resources.ApplyResources(this.tsmiRemoteControl, "tsmiRemoteControl");
            // 
            // tsmiFileTransfer
            // 
            this.tsmiFileTransfer.Name = "tsmiFileTransfer";
            resources.ApplyResources(this.tsmiFileTransfer, "tsmiFileTransfer");
            // 
            // tssServices
            // 
            this.tssServices.Name = "tssServices";
            // 
            // tsmiFindAgent
            // 
            this.tsmiFindAgent.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.agente_buscar;
            this.tsmiFindAgent.Name = "tsmiFindAgent";
            resources.ApplyResources(this.tsmiFindAgent, "tsmiFindAgent");
            // 
            // tssFind
            // 
            this.tssFind.Name = "tssFind";
            // 
            // tsmiRefreshList
            // 
            this.tsmiRefreshList.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.refrescar;
            this.tsmiRefreshList.Name = "tsmiRefreshList";
            resources.ApplyResources(this.tsmiRefreshList, "tsmiRefreshList");
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.ForeColor = System.Drawing.Color.Black;
            this.lblCount.Name = "lblCount";
            this.lblCount.RootElement.ForeColor = System.Drawing.Color.Black;
            this.lblCount.RootElement.ToolTipText = null;
            // 
            // groupBox
            // 
            this.groupBox.BackColor = System.Drawing.Color.Transparent;
            this.groupBox.Controls.Add(this.radListBox);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.ThemeName = "Office2007Silver";
            // 
            // btnSearch
            // 
            this.btnSearch.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.agente_buscar;
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.ThemeName = "Office2007Silver";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.refrescar;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.ThemeName = "Office2007Silver";
            // 
            // panelSearch
            // 
            this.panelSearch.BackColor = System.Drawing.Color.Transparent;
            this.panelSearch.Controls.Add(this.txtSearch);
            this.panelSearch.Controls.Add(this.btnSearch);
            this.panelSearch.Controls.Add(this.btnUpdate);
            resources.ApplyResources(this.panelSearch, "panelSearch");
            this.panelSearch.Name = "panelSearch";
            // 
            // panelFooder
            // 
            this.panelFooder.BackColor = System.Drawing.Color.Transparent;
            this.panelFooder.Controls.Add(this.lblCount);
            resources.ApplyResources(this.panelFooder, "panelFooder");
            this.panelFooder.Name = "panelFooder";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.panelSearch, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBox, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panelFooder, 0, 2);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // CtrAgentList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CtrAgentList";
            ((System.ComponentModel.ISupportInitialize)(this.radListBox)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelFooder.ResumeLayout(false);
            this.panelFooder.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadListBox radListBox;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiInventory;
        private System.Windows.Forms.ToolStripMenuItem tsmiChat;
        private System.Windows.Forms.ToolStripSeparator tssChat;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoteControl;
        private System.Windows.Forms.ToolStripMenuItem tsmiFileTransfer;
        private System.Windows.Forms.ToolStripSeparator tssServices;
        private System.Windows.Forms.ToolStripMenuItem tsmiFindAgent;
        private System.Windows.Forms.ToolStripSeparator tssFind;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefreshList;
        private Telerik.WinControls.UI.RadLabel lblCount;
        private System.Windows.Forms.Panel panelSearch;
        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        private Telerik.WinControls.UI.RadButton btnUpdate;
        private System.Windows.Forms.Panel panelFooder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    }
}
