using System.Windows.Forms;

namespace Renlaza.DRAMEVAN.Service.RemoteControl
{
    /// <summary>
    /// Formulario que aloja el control remoto en pantalla completa
    /// </summary>
    public class FrmRemoteControl : Form
    {
        public FrmRemoteControl()
        {
            Text = Application.ProductName;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// Control remoto que se muestra en pantalla completa
        /// </summary>
        public CtrRemoteControl CtrRemoteControl { get; set; }
    }
}
