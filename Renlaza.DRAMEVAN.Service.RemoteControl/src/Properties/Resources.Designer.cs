using System.Drawing;
using System.Resources;

namespace Renlaza.DRAMEVAN.Service.RemoteControl.Properties
{
    /// <summary>
    /// Clase de recursos con las imágenes de la barra de herramientas y de la barra de estado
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
                    resourceMan = new ResourceManager("Renlaza.DRAMEVAN.Service.RemoteControl.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap configuration
        {
            get { return (Bitmap)ResourceManager.GetObject("configuration"); }
        }

        internal static Bitmap close
        {
            get { return (Bitmap)ResourceManager.GetObject("close"); }
        }

        internal static Bitmap view
        {
            get { return (Bitmap)ResourceManager.GetObject("view"); }
        }

        internal static Bitmap refrescar
        {
            get { return (Bitmap)ResourceManager.GetObject("refrescar"); }
        }

        internal static Bitmap estado_activo
        {
            get { return (Bitmap)ResourceManager.GetObject("estado_activo"); }
        }
    }
}
