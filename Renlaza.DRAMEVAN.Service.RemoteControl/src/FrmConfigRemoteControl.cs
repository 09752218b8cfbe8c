/*
 * Shows a remote-control session's colour level and visual-control flag and writes the user's
 * choice back. LoadViewer keeps the control and copies its values into the combo box and check
 * box. Accept sends them to the control's Viewer and onto the control, then closes with OK.
 * LoadViewer must run before Accept is clicked, because the handler reads the kept control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Telerik.WinControls.UI;

namespace Renlaza.DRAMEVAN.Service.RemoteControl
{
    /// <summary>
    /// Diálogo de configuración del visor: nivel de colores y control visual. Aceptar aplica los
    /// valores al visor y al menú del control remoto
    /// </summary>
    public class FrmConfigRemoteControl : RadForm
    {
        private RadLabel lblColorLevel;
        private ComboBox cbxColorLevel;
        private RadCheckBox chbVisualControl;
        private RadButton btnAccept;
        private RadButton btnCancel;
        private CtrRemoteControl ctrRemoteControl;

        public FrmConfigRemoteControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmConfigRemoteControl));
            lblColorLevel = new RadLabel();
            cbxColorLevel = new ComboBox();
            chbVisualControl = new RadCheckBox();
            btnAccept = new RadButton();
            btnCancel = new RadButton();
            SuspendLayout();
            resources.ApplyResources(lblColorLevel, "lblColorLevel");
            lblColorLevel.Name = "lblColorLevel";
            cbxColorLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            // The items follow the order of TaldeBex.teColorLevel, so the index is the value.
            cbxColorLevel.Items.AddRange(new object[] {
                resources.GetString("cbxColorLevel.Items"),
                resources.GetString("cbxColorLevel.Items1"),
                resources.GetString("cbxColorLevel.Items2"),
                resources.GetString("cbxColorLevel.Items3")});
            resources.ApplyResources(cbxColorLevel, "cbxColorLevel");
            cbxColorLevel.Name = "cbxColorLevel";
            resources.ApplyResources(chbVisualControl, "chbVisualControl");
            chbVisualControl.Name = "chbVisualControl";
            resources.ApplyResources(btnAccept, "btnAccept");
            btnAccept.Name = "btnAccept";
            btnAccept.Click += btnAccept_Click;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            AcceptButton = btnAccept;
            CancelButton = btnCancel;
            resources.ApplyResources(this, "$this");
            Controls.Add(lblColorLevel);
            Controls.Add(cbxColorLevel);
            Controls.Add(chbVisualControl);
            Controls.Add(btnAccept);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "FrmConfigRemoteControl";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Carga los valores actuales del control remoto
        /// </summary>
        /// <param name="ctrRemoteControl">Control remoto a configurar</param>
        public void LoadViewer(CtrRemoteControl ctrRemoteControl)
        {
            this.ctrRemoteControl = ctrRemoteControl;
            // Casting the enum to int picks the item at that position. A level outside the four
            // items makes this assignment throw.
            cbxColorLevel.SelectedIndex = (int)ctrRemoteControl.ColorLevel;
            chbVisualControl.Checked = ctrRemoteControl.EnableVisualControl;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            try
            {
                TaldeBex.teColorLevel colorLevel = (TaldeBex.teColorLevel)cbxColorLevel.SelectedIndex;
                // The viewer is set before the control. If the viewer's setter throws, the control
                // keeps its old level and the catch leaves the dialog open.
                ctrRemoteControl.Viewer.ColorLevel = colorLevel;
                ctrRemoteControl.ColorLevel = colorLevel;
                // Only a changed box touches the viewer's input flags. An unchanged box leaves
                // them as they are.
                if (chbVisualControl.Checked != ctrRemoteControl.EnableVisualControl)
                {
                    // Same switch as the menu item: checked means no input is sent.
                    ctrRemoteControl.Viewer.SendPointerEvents = !chbVisualControl.Checked;
                    ctrRemoteControl.Viewer.SendKeyboardEvents = !chbVisualControl.Checked;
                    ctrRemoteControl.EnableVisualControl = chbVisualControl.Checked;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exception)
            {
                // Close is skipped on failure, so the dialog stays open whether or not the policy
                // asks for the warning box.
                if (ExceptionPolicy.HandleException(exception, "InterfaseExceptionPolicy"))
                    MessageBox.Show(this, exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
