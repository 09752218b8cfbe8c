using System.Drawing;
using System.Windows.Forms;

namespace Renlaza.DRAMEVAN.Service.RemoteControl
{
    /// <summary>
    /// Ventana de herramientas que recibe la barra del control remoto mientras está en pantalla
    /// completa: una franja sin bordes ni botón de cierre arriba de la pantalla; la barra vuelve
    /// con la opción de pantalla completa
    /// </summary>
    public class FrmTool : Form
    {
        public FrmTool()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(220, 25);
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, 0);
        }
    }
}
