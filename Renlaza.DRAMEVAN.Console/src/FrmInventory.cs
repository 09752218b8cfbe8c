/*
 * Lists every agent in the given SortedList as one row of a detail ListView. There is one column
 * of 110 pixels for each entry in Columns, and each column header shows that entry's message.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Console
{
    /// <summary>
    /// Muestra el inventario de todos los agentes conocidos, un agente por fila
    /// </summary>
    public class FrmInventory : RadForm
    {
        private ListView lvInventories;

        /// <summary>
        /// Columnas: el mensaje de su título y el dato del agente que muestran
        /// </summary>
        private static readonly string[] Columns =
            {
                "InventorySessionCode", "InventoryUserName", "InventoryState", "InventoryPcName", "InventoryDomain",
                "InventoryOs", "InventoryOsType", "InventoryOsVersion", "InventoryProcessor", "InventoryFrecuency",
                "InventoryMemory", "InventoryLanguage", "InventoryPath", "InventoryGuid"
            };

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInventory));
            lvInventories = new ListView();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // lvInventories
            // 
            resources.ApplyResources(lvInventories, "lvInventories");
            lvInventories.FullRowSelect = true;
            lvInventories.GridLines = true;
            lvInventories.Name = "lvInventories";
            lvInventories.View = View.Details;
            // 
            // FrmInventory
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(lvInventories);
            Name = "FrmInventory";
            ShowIcon = false;
            ThemeName = "Office2007Silver";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="agents">Agentes conocidos, por código de sesión</param>
        public FrmInventory(SortedList<string, AgentSession> agents)
        {
            InitializeComponent();
            BackColor = StyleTemplate.BackColor;
            Text = GetMessage("rmiViewInventories");
            // Headers follow Columns in order, and each row below lists fourteen values in that
            // same order, so adding or moving a column means changing both lists at the same
            // position.
            foreach (string column in Columns)
            {
                lvInventories.Columns.Add(GetMessage(column), 110);
            }
            // Rows appear in the SortedList's key order, sorted by session code; an empty list
            // leaves only the headers. State is shown through its ToString.
            foreach (AgentSession agent in agents.Values)
            {
                lvInventories.Items.Add(new ListViewItem(new[]
                    {
                        agent.SessionCode, agent.UserName, agent.State.ToString(), agent.PCName, agent.Domain,
                        agent.OS, agent.OSType, agent.OSVersion, agent.Processor, agent.Frequency,
                        agent.Memory, agent.Language, agent.Path, agent.Guid
                    }));
            }
        }

        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(FrmInventory).Assembly, msgCode);
        }
    }
}
