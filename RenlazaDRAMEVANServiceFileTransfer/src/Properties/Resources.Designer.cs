using System.Drawing;
using System.Resources;

namespace Renlaza.DRAMEVAN.Service.FileTransfer.Properties
{
    /// <summary>
    /// Clase de recursos con las imágenes de la barra de herramientas
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Renlaza.DRAMEVAN.Service.FileTransfer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap send
        {
            get { return (Bitmap)ResourceManager.GetObject("send"); }
        }

        internal static Bitmap receive
        {
            get { return (Bitmap)ResourceManager.GetObject("receive"); }
        }

        internal static Bitmap refresh
        {
            get { return (Bitmap)ResourceManager.GetObject("refresh"); }
        }

        internal static Bitmap close
        {
            get { return (Bitmap)ResourceManager.GetObject("close"); }
        }
    }
}
