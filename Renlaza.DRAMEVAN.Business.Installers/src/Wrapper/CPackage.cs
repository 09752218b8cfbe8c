namespace Renlaza.DRAMEVAN.Business.Installers.Wrapper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Envuelve la clase CPackage para poder ser accedida por el sistema
    /// </summary>
    public class CPackage
    {
        /// <summary>
        /// Variable para version
        /// </summary>
        private string m_Version;

        /// <summary>
        /// Variable para tipo
        /// </summary>
        private uint m_Type;

        /// <summary>
        /// Obtiene la version del paquete
        /// </summary>
        public string Version
        {
            get { return m_Version; }
        }

        /// <summary>
        /// Obtiene el tipo de paquete
        /// </summary>
        public uint Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Verifica si el paquete es autentico.
        /// </summary>
        /// <param name="InputFileName">Nombre del archivo.</param>
        /// <param name="Type">Tipo del paquete, si el paquete es autentico.</param>
        /// <param name="Version">Version del paquete, si el paquete es autentico.</param>
        /// <param name="VersionSize">Tamaño máximo de Version.</param>
        /// <returns>Codigo del resultado de la operación.</returns>
        [DllImport("DRAMEVANSetupBuilder.dll", SetLastError = true)]
        private static extern uint Verify(string InputFileName, out uint Type, StringBuilder Version, out uint VersionSize);

        /// <summary>
        /// Verifica si el paquete es autentico.
        /// </summary>
        /// <param name="FileName">Nombre del paquete.</param>
        public bool Verify(string FileName)
        {
            uint VersionSize = 0;
            StringBuilder Version = new StringBuilder();
            ulong Res = 0;
            do
            {
                // The buffer starts at capacity 1 and is regrown while the native call returns
                // 122, each time to the size it reported plus one: a reported 7 gives capacity 8
                // on the next try. The loop has no other exit condition, so it stops only when a
                // different code comes back.
                Version.Capacity = (int)++VersionSize;
                // The type is written straight into m_Type on every call, whatever the result
                // code.
                Res = Verify(FileName, out m_Type, Version, out VersionSize);
            } 
            while (Res == 122);

            if (Res == 0)
            {
                // The version is updated only on success, so after a failure Version still holds
                // the value from the last successful check.
                this.m_Version = Version.ToString();
            }

            return Res == 0;
        }
    }
}
