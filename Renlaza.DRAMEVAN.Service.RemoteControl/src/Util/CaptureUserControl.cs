using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Service.RemoteControl.Properties;

namespace Renlaza.DRAMEVAN.Service.RemoteControl.Util
{
    /// <summary>
    /// Captura de auditoría: copia la zona de pantalla de un control en una imagen y la envía a la dirección de capturas
    /// (Settings.WebReferenceCapture) con el identificador de la sesión de servicio
    /// </summary>
    public class CaptureUserControl
    {
        /// <summary>
        /// Envía una captura PNG del control por HTTP POST; el identificador va en el parámetro
        /// serviceSessionId de la dirección
        /// </summary>
        /// <param name="control">Control a capturar</param>
        /// <param name="serviceSessionId">Identificador de la sesión de servicio</param>
        public void Shot(Control control, string serviceSessionId)
        {
            byte[] image;
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                // Copied from the screen: DrawToBitmap leaves out the viewer's own rendering.
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, bitmap.Size);
                }
                bitmap.Save(stream, ImageFormat.Png);
                image = stream.ToArray();
            }

            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "image/png";
                client.UploadData(Settings.Default.WebReferenceCapture + "?serviceSessionId=" + WebUtility.UrlEncode(serviceSessionId), "POST", image);
            }
        }
    }
}
