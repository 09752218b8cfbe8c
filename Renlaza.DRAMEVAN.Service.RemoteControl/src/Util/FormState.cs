using System.Drawing;
using System.Windows.Forms;

namespace Renlaza.DRAMEVAN.Service.RemoteControl.Util
{
    /// <summary>
    /// Pasa un formulario a pantalla completa sin bordes y lo devuelve a su estado anterior
    /// </summary>
    public class FormState
    {
        private FormBorderStyle borderStyle;
        private FormWindowState windowState;
        private Rectangle bounds;
        private bool isMaximized;

        /// <summary>
        /// Guarda el estado del formulario y lo extiende sobre toda la pantalla en que se encuentra
        /// </summary>
        public void Maximize(Form form)
        {
            if (isMaximized) return;
            isMaximized = true;
            borderStyle = form.FormBorderStyle;
            windowState = form.WindowState;
            bounds = form.Bounds;
            form.WindowState = FormWindowState.Normal;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Bounds = Screen.FromControl(form).Bounds;
        }

        /// <summary>
        /// Devuelve el formulario al estado guardado por Maximize
        /// </summary>
        public void Restore(Form form)
        {
            if (!isMaximized) return;
            isMaximized = false;
            form.FormBorderStyle = borderStyle;
            form.Bounds = bounds;
            form.WindowState = windowState;
        }
    }
}
