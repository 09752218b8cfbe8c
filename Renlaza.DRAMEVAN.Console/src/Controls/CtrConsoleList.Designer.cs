namespace Renlaza.DRAMEVAN.Console.Controls
{
    partial class CtrConsoleList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrConsoleList));
            this.radListBox = new Telerik.WinControls.UI.RadListBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiChat = new System.Windows.Forms.ToolStripMenuItem();
            this.tssControl = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFindConsole = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSort = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSessionId = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUsername = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAsc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRefreshList = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCount = new Telerik.WinControls.UI.RadLabel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.rlbiTemp = new Telerik.WinControls.UI.RadListBoxItem();
            this.panelFooder = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.radListBox)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCount)).BeginInit();
            this.groupBox.SuspendLayout();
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
            this.tsmiChat,
            this.tssControl,
            this.tsmiFindConsole,
            this.tsmSort,
            this.tsmiRefreshList});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // tsmiChat
            // 
            this.tsmiChat.Name = "tsmiChat";
            resources.ApplyResources(this.tsmiChat, "tsmiChat");
            // 
            // tssControl
            // 
            this.tssControl.Name = "tssControl";
            resources.ApplyResources(this.tssControl, "tssControl");
            // 
            // tsmiFindConsole
            // 
            this.tsmiFindConsole.Image = global::Renlaza.DRAMEVAN.Console.Properties.Resources.especialista_buscar;
            this.tsmiFindConsole.Name = "tsmiFindConsole";
            resources.ApplyResources(this.tsmiFindConsole, "tsmiFindConsole");
            // 
            // tsmSort
            // 
            this.tsmSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSessionId,
            this.tsmiUsername,
            this.toolStripSeparator1,
            this.tsmiAsc,
            this.tsmiDesc});
            this.tsmSort.Name = "tsmSort";
            resources.ApplyResources(this.tsmSort, "tsmSort");
            // 
            // tsmiSessionId
            // 
            this.tsmiSessionId.Checked = true;
            this.tsmiSessionId.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSessionId.Name = "tsmiSessionId";
            resources.ApplyResources(this.tsmiSessionId, "tsmiSessionId");
            this.tsmiSessionId.Click += new System.EventHandler(this.tsmiSessionId_Click);
            // 
            // tsmiUsername
            // 
            this.tsmiUsername.Name = "tsmiUsername";
            resources.ApplyResources(this.tsmiUsername, "tsmiUsername");
            this.tsmiUsername.Click += new System.EventHandler(this.tsmiUsername_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiAsc
            // 
            this.tsmiAsc.Checked = true;
            this.tsmiAsc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAsc.Name = "tsmiAsc";
            resources.ApplyResources(this.tsmiAsc, "tsmiAsc");
            this.tsmiAsc.Click += new System.EventHandler(this.tsmiAsc_Click);
            // 
            // tsmiDesc
            // 
            this.tsmiDesc.Name = "tsmiDesc";
            resources.ApplyResources(this.tsmiDesc, "tsmiDesc");
            this.tsmiDesc.Click += new System.EventHandler(this.tsmiDesc_Click);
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
            // rlbiTemp
            // 
            this.rlbiTemp.DescriptionText = "AudioCD";
            this.rlbiTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rlbiTemp.Image = ((System.Drawing.Image)(resources.GetObject("rlbiTemp.Image")));
            this.rlbiTemp.Name = "rlbiTemp";
            resources.ApplyResources(this.rlbiTemp, "rlbiTemp");
            this.rlbiTemp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rlbiTemp.TextSeparatorVisibility = Telerik.WinControls.ElementVisibility.Visible;
            this.rlbiTemp.ToolTipText = null;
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
            this.tableLayoutPanel.Controls.Add(this.panelFooder, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupBox, 0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // CtrConsoleList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CtrConsoleList";
            ((System.ComponentModel.ISupportInitialize)(this.radListBox)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblCount)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.panelFooder.ResumeLayout(false);
            this.panelFooder.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadListBox radListBox;
        private System.Windows.Forms.GroupBox groupBox;
        private Telerik.WinControls.UI.RadListBoxItem rlbiTemp;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiChat;
        private System.Windows.Forms.ToolStripSeparator tssControl;
        private System.Windows.Forms.ToolStripMenuItem tsmiFindConsole;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefreshList;
        private Telerik.WinControls.UI.RadLabel lblCount;
        private System.Windows.Forms.Panel panelFooder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.ToolStripMenuItem tsmSort;
        private System.Windows.Forms.ToolStripMenuItem tsmiSessionId;
        private System.Windows.Forms.ToolStripMenuItem tsmiUsername;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiDesc;
    }
}
