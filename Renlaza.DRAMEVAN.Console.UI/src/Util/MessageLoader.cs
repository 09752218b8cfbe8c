using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Renlaza.DRAMEVAN.Console.UI.Util
{
    /// <summary>
    /// Carga los mensajes traducidos de los recursos Resources/Messages-idioma de un ensamblado
    /// </summary>
    public static class MessageLoader
    {
        /// <summary>
        /// Texto de un mensaje en el idioma de la interfaz, o en inglés si no existe en ese idioma
        /// </summary>
        /// <param name="assembly">Ensamblado que contiene los recursos de mensajes</param>
        /// <param name="code">Código del mensaje</param>
        /// <returns>El texto del mensaje, o string.Empty si no existe</returns>
        public static string ShowMessages(Assembly assembly, string code)
        {
            return GetMessage(assembly, code, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                ?? GetMessage(assembly, code, "en")
                ?? string.Empty;
        }

        /// <summary>
        /// Texto de un mensaje en un idioma, o null si no hay recursos para ese idioma o código
        /// </summary>
        private static string GetMessage(Assembly assembly, string code, string language)
        {
            // The resource base name uses the root namespace, which equals the assembly name.
            string baseName = assembly.GetName().Name + ".Resources.Messages-" + language;
            if (assembly.GetManifestResourceInfo(baseName + ".resources") == null)
                return null;
            return new ResourceManager(baseName, assembly).GetString(code, CultureInfo.InvariantCulture);
        }
    }
}
