using System.Drawing;

namespace Renlaza.DRAMEVAN.Console.UI.Util
{
    /// <summary>
    /// Colores comunes de los formularios y controles de la consola
    /// </summary>
    public static class StyleTemplate
    {
        /// <summary>
        /// Color de fondo de formularios y controles
        /// </summary>
        public static readonly Color BackColor = Color.FromArgb(191, 219, 255);
    }
}
