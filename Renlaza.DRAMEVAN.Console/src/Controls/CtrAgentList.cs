/*
 * Keeps a Telerik list box of online agents in step with what the host passes in. Each
 * AgentSession becomes one item: its main text is the session code, its description the user
 * name and its image the agent's operating system. The list arrives in packages, so LoadList adds
 * to what is shown and replaces an agent already there instead of listing it twice. Every change
 * ends by refreshing the count label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Console.Controls
{
    public partial class CtrAgentList : UserControl
    {
        public ContextMenuStrip Menu
        {
            get { return contextMenuStrip; }
        }

        public RadListBox AgentListBox
        {
            get { return radListBox; }
        }

        public RadTextBox SearchTextBox
        {
            get { return txtSearch; }
        }

        public RadButton SearchButton
        {
            get { return btnSearch; }
        }

        public RadButton UpdateAgentsButton
        {
            get { return btnUpdate; }
        }

        /// <summary>
        /// Verdadero mientras la lista muestra el resultado de una búsqueda: los agentes que se
        /// conectan no se agregan a ella
        /// </summary>
        public bool IsSearching { get; set; }

        /// <summary>
        /// Identificador de la sesión del agente seleccionado, o null sin selección
        /// </summary>
        public string AgentSessionId
        {
            get
            {
                if (radListBox.SelectedItem == null)
                    return null;
                return radListBox.SelectedItem.Text;
            }
        }

        #region public functions
        public CtrAgentList()
        {
            InitializeComponent();

            //Estilo de la lista
            BackColor = StyleTemplate.BackColor;
            contextMenuStrip.BackColor = StyleTemplate.BackColor;
            UpdateCountLabel();
        }

        /// <summary>
        /// Agrega los agentes de un paquete; un agente ya listado se actualiza en su lugar
        /// </summary>
        public void LoadList(SortedList<string, AgentSession> agentList)
        {
            foreach (AgentSession agent in agentList.Values)
            {
                RadListBoxItem item = FindItem(agent.SessionCode);
                if (item == null) radListBox.Items.Add(ToItem(agent));
                else Fill(item, agent);
            }
            UpdateCountLabel();
        }

        /// <summary>
        /// Actualiza un agente listado, o lo agrega si no se está mostrando una búsqueda
        /// </summary>
        public void UpdateUser(AgentSession agent)
        {
            RadListBoxItem item = FindItem(agent.SessionCode);
            if (item != null) Fill(item, agent);
            else if (!IsSearching) radListBox.Items.Add(ToItem(agent));
            UpdateCountLabel();
        }

        public void RemoveUser(string agentSessionCode)
        {
            RadListBoxItem item = FindItem(agentSessionCode);
            if (item != null) radListBox.Items.Remove(item);
            UpdateCountLabel();
        }
        #endregion

        #region private functions
        private RadListBoxItem FindItem(string agentSessionCode)
        {
            foreach (RadListBoxItem item in radListBox.Items)
            {
                if (item.Text == agentSessionCode) return item;
            }
            return null;
        }

        private RadListBoxItem ToItem(AgentSession agent)
        {
            var agentItem = new RadListBoxItem(agent.SessionCode)
                                {
                                    TextImageRelation = TextImageRelation.ImageBeforeText,
                                    Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold),
                                    DescriptionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular),
                                };
            Fill(agentItem, agent);
            return agentItem;
        }

        /// <summary>
        /// La imagen es la del sistema operativo del agente; un agente no disponible lleva la
        /// imagen de agente sin sistema
        /// </summary>
        private static void Fill(RadListBoxItem item, AgentSession agent)
        {
            item.DescriptionText = agent.UserName;
            if (agent.State != ServiceState.Avaliable) item.Image = Properties.Resources.agente;
            else if (agent.OSCode == AgentSession.OsCodes.Linux) item.Image = Properties.Resources.agenteavs_linux;
            else if (agent.OSCode == AgentSession.OsCodes.Mac) item.Image = Properties.Resources.agenteavs_mac;
            else item.Image = Properties.Resources.agenteavs_win;
        }

        /// <summary>
        /// El mensaje AgentCount marca con &lt;cantidad&gt; (o {0}) el lugar del número de agentes
        /// </summary>
        private void UpdateCountLabel()
        {
            lblCount.Text = String.Format(GetMessage("AgentCount").Replace("<cantidad>", "{0}"), radListBox.Items.Count);
            AgentListBox.Enabled = radListBox.Items.Count != 0;
        }

        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(CtrAgentList).Assembly, msgCode);
        }
        #endregion
    }
}
