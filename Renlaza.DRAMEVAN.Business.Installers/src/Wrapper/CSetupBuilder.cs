namespace Renlaza.DRAMEVAN.Business.Installers.Wrapper
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Clase envoltura de la librería DRAMEVANSetupBuilder.dll
    /// </summary>
    public class CSetupBuilder
    {
        /// <summary>
        /// URL de RenlazaService para reemplazar
        /// </summary>
        private string m_Host;

        /// <summary>
        /// Compañia para reemplazar
        /// </summary>
        private string m_Company;

        /// <summary>
        /// Puerto de conexion para reemplazar
        /// </summary>
        private ushort m_Port;

        /// <summary>
        /// Indica si se debe usar o no ssl
        /// </summary>
        private bool m_UseSSL;

        /// <summary>
        /// Genera un instalador a partir de la plantilla de pquete cliente y de los
        /// datos de configuración.
        /// </summary>
        /// <param name="InputFileName">Ruta de la plantilla de paquete cliente.</param>
        /// <param name="OutputFileName">Archivo de salida de paquete cliente.</param>
        /// <param name="Host">Dirección del servidor RenlazaService para el paquete.</param>
        /// <param name="Company">Compañia para el paquete.</param>
        /// <param name="Port">Puerto de conexión del paquete.</param>
        /// <param name="UseSSL">El paquete usa o no usa ssl.</param>
        /// <returns>Codigo de resultado de la operación.</returns>
        [DllImport("DRAMEVANSetupBuilder", SetLastError = true)]
        private static extern uint Generate(string InputFileName, string OutputFileName, string Host, string Company, ushort Port, bool UseSSL);

        /// <summary>
        /// Obtiene o establece el host a reemplazar
        /// </summary>
        public string Host
        {
            // The values are passed to the native Generate unchanged, and they stay set between
            // calls.
            get { return m_Host; }
            set { m_Host = value; }
        }

        /// <summary>
        /// Obtiene o establece la conmpañia a reemplazar
        /// </summary>
        public string Company
        {
            get { return m_Company; }
            set { m_Company = value; }
        }

        /// <summary>
        /// Obtiene o establece el puerto de conexion a reemplazar
        /// </summary>
        public ushort Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>
        /// Obtiene o establece si el puerto de conexion a reemplazar debe usar o no ssl
        /// </summary>
        public bool UseSSL
        {
            get { return m_UseSSL; }
            set { m_UseSSL = value; }
        }

        /// <summary>
        /// Genera un instalador a partir de la plantilla de pquete cliente y de los
        /// datos de configuración.
        /// </summary>
        /// <param name="InputFileName">Ruta de la plantilla de paquete cliente.</param>
        /// <param name="OutputFileName">Archivo de salida de paquete cliente.</param>
        /// <returns>Indica si el proceso fue exitoso o no</returns>
        public bool Generate(string InputFileName, string OutputFileName)
        {
            // The native call returns 0 on success; any other result code is reported as false,
            // and the code itself is dropped.
            return Generate(InputFileName, OutputFileName, Host, Company, Port, UseSSL) == 0;
        }
    }
}
