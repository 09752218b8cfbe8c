/*
 * Keeps a Telerik list box of signed-in specialists in step with the sessions the host passes in,
 * and lets the operator re-sort it from a context menu. Each ConsoleSession becomes one item: its
 * main text is the session code and its description is the user name. LoadList replaces every
 * item, while LoadUser, RemoveUser and UpdateUser change single entries. Every change ends by
 * refreshing the count label. The check marks on the sort menu items hold the current sort field
 * and direction, which the four click handlers share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Console.Properties;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Renlaza.DRAMEVAN.Console.Util;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Console.Controls
{
    public partial class CtrConsoleList : UserControl
    {
        public ContextMenuStrip Menu
        {
            get{return contextMenuStrip;}
        }

        public RadListBox ConsoleListBox
        {
            get{return radListBox;}
        }

        /// <summary>
        /// Identificador de la sesión del especialista
        /// </summary>
        public string SpecialistSessionId
        {
            get
            {
                // With nothing selected this returns null. Otherwise it returns the item's Text,
                // which ToItem fills with the session code.
                if (radListBox.SelectedItem == null)
                    return null;
                return ((RadListBoxItem)radListBox.SelectedItem).Text;
            }
        }
        #region public functions
        public CtrConsoleList()
        {
            InitializeComponent();

            //Estilo de la lista
            BackColor = StyleTemplate.BackColor;
            contextMenuStrip.BackColor = StyleTemplate.BackColor;
        }

        public void LoadList(SortedList<String, ConsoleSession> specialistList)
        {
            // The box is cleared first, so the list passed in fully replaces what was shown.
            radListBox.Items.Clear();
            // Items are added in the SortedList's key order, not in the order picked on the sort
            // menu.
            foreach (ConsoleSession currentSession in specialistList.Values)
            {
                RadListBoxItem item = ToItem(currentSession.SessionCode, currentSession.UserName);

                radListBox.Items.Add(item);
            }

            UpdateCountLabel();
        }

        public void LoadUser(ConsoleSession coSession)
        {
            RadListBoxItem item = ToItem(coSession.SessionCode, coSession.UserName);
            radListBox.Items.Add(item);

            UpdateCountLabel();
        }

        public void RemoveUser(string userName)
        {
            RadListBoxItem item = null;
            // Items are matched on DescriptionText, the user name, and the loop does not stop
            // early, so with duplicate names only the last match is removed.
            foreach (RadListBoxItem currentItem in radListBox.Items)
            {
                if (currentItem.DescriptionText.Equals(userName))
                {
                    item = currentItem;
                }
            }
            radListBox.Items.Remove(item);

            UpdateCountLabel();
        }

        public void UpdateUser(ConsoleSession coSession)
        {
            // The entry is removed and added again, so the updated specialist moves to the end of
            // the list until the operator sorts again.
            RemoveUser(coSession.UserName);
            LoadUser(coSession);
            UpdateCountLabel();
        }
        #endregion

        #region private functions
        /// <summary>
        /// The first argument becomes the item's Text and the second its DescriptionText, the two
        /// fields the sort handlers compare.
        /// </summary>
        private RadListBoxItem ToItem(string sessionId, string userName)
        {
            var specialistItem = new RadListBoxItem(sessionId)
                                     {
                                         DescriptionText = userName,
                                         Image = Resources.especialista,
                                         TextImageRelation = TextImageRelation.ImageBeforeText,
                                         Font =  new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold),
                                         DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular),
                                     };
            
            return specialistItem;
        }

        private void UpdateCountLabel()
        {
            lblCount.Text = String.Format(GetMessage("SpecialistCount"), radListBox.Items.Count);
            // An empty list disables the box. For example, three items give the SpecialistCount
            // format with 3 in place of {0}, and the box stays enabled.
            ConsoleListBox.Enabled = radListBox.Items.Count != 0;
        }

        private string GetMessage(string msgCode)
        {
            return MessageLoader.ShowMessages(typeof(CtrConsoleList).Assembly, msgCode);
        }
        #endregion

        #region filters functions
        private void tsmiAsc_Click(object sender, EventArgs e)
        {
            // The field comes from the check on tsmiSessionId: "Text" when it is checked,
            // otherwise "DescriptionText".
            var sortProperty = (tsmiSessionId.Checked) ? "Text" : "DescriptionText";
            radListBox.Items.Sort(new GeneralComparer(sortProperty, "asc"));
            // The sorted items are copied, the box is cleared, and the copies are added back, so
            // the box is refilled in the new order.
            var items = new RadItemCollection(radListBox.Items);            
            radListBox.Items.Clear();
            radListBox.Items.AddRange(items);

            // Asc and Desc are kept mutually exclusive, because the field handlers read
            // tsmiAsc.Checked to choose the direction.
            tsmiAsc.Checked = true;
            tsmiDesc.Checked = false;
        }

        private void tsmiDesc_Click(object sender, EventArgs e)
        {
            var sortProperty = (tsmiSessionId.Checked) ? "Text" : "DescriptionText";
            radListBox.Items.Sort(new GeneralComparer(sortProperty, "desc"));
            var items = new RadItemCollection(radListBox.Items);
            radListBox.Items.Clear();
            radListBox.Items.AddRange(items);

            tsmiDesc.Checked = true;
            tsmiAsc.Checked = false;
        }

        private void tsmiSessionId_Click(object sender, EventArgs e)
        {
            // The current direction comes from tsmiAsc. For example, with Asc checked the items
            // are sorted by session code with "asc".
            string sortOrder = tsmiAsc.Checked ? "asc" : "desc";
            radListBox.Items.Sort(new GeneralComparer("Text", sortOrder));
            var items = new RadItemCollection(radListBox.Items);
            radListBox.Items.Clear();
            radListBox.Items.AddRange(items);

            tsmiSessionId.Checked = true;
            tsmiUsername.Checked = false;
        }

        /// <summary>
        /// This mirrors tsmiSessionId_Click but sorts on the user name and moves the field check
        /// mark to tsmiUsername.
        /// </summary>
        private void tsmiUsername_Click(object sender, EventArgs e)
        {
            string sortOrder = tsmiAsc.Checked ? "asc" : "desc";
            radListBox.Items.Sort(new GeneralComparer("DescriptionText", sortOrder));
            var items = new RadItemCollection(radListBox.Items);
            radListBox.Items.Clear();
            radListBox.Items.AddRange(items);

            tsmiUsername.Checked = true;
            tsmiSessionId.Checked = false;
        }
        #endregion
    }
}
