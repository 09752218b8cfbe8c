using System.Configuration;

namespace Renlaza.DRAMEVAN.Service.RemoteControl.Properties
{
    /// <summary>
    /// Configuración de la aplicación: dirección a la que se envían las capturas de auditoría
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string WebReferenceCapture
        {
            get { return (string)this["WebReferenceCapture"]; }
            set { this["WebReferenceCapture"] = value; }
        }
    }
}
