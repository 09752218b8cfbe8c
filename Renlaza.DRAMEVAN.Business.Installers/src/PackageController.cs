namespace Renlaza.DRAMEVAN.Business.Installers
{
    using Renlaza.DRAMEVAN.Business.Installers.Wrapper;
    using Renlaza.DRAMEVAN.Common.Entities;
    using Renlaza.DRAMEVAN.Common.Interfaces.Business.Admin.Installers;

    /// <summary>
    /// Controlador de la generación y verificación de instaladores
    /// </summary>
    public class PackageController : IPackageController
    {
        /// <summary>
        /// Wrapper
        /// </summary>
        private CPackage package;

        /// <summary>
        /// Wrapper builder
        /// </summary>
        private CSetupBuilder builder;

        /// <summary>
        /// Obtiene el wrapper CPackge
        /// </summary>
        public CPackage Package
        {
            // Created on first use and then reused, so the version and type read by
            // GetInstallerInfo come from the same instance that Verify just filled.
            get { return this.package != null ? this.package : (this.package = new CPackage()); }
        }

        /// <summary>
        /// Obtiene el wrapper builder
        /// </summary>
        public CSetupBuilder Builder
        {
            // Created on first use and reused; each GenerateInstaller call overwrites all four
            // settings before generating.
            get { return this.builder != null ? this.builder : (this.builder = new CSetupBuilder()); }
        }

        /// <summary>
        /// Metodo para generar el instalador
        /// </summary>
        /// <param name="gateway">Datos del RenlazaGateway</param>
        /// <param name="softClient">Datos del SoftClient</param>
        /// <param name="company">Datos de la compañia</param>
        /// <returns>Indica que el proceso fue exitoso</returns>
        public bool GenerateInstaller(RenlazaGateway gateway, SoftClient softClient, Company company)
        {
            this.Builder.Company = company.ClientCode;
            this.Builder.Host = gateway.Host;
            // In the default unchecked context, a port above 65535 wraps instead of failing: 70000
            // becomes 4464.
            this.Builder.Port = (ushort)gateway.ServerPort;
            this.Builder.UseSSL = gateway.EnableSSL;

            // Keeps everything before the last backslash: "C:\out\a.exe" gives "C:\out". With no
            // backslash, LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
            string directoryPath = softClient.CompanyPath.Substring(0, softClient.CompanyPath.LastIndexOf("\\"));

            // An installer is built only when the folder or the output file is missing. An
            // existing file is kept and reported as success, even if the gateway settings have
            // changed since it was built.
            if (!System.IO.Directory.Exists(directoryPath) || !System.IO.File.Exists(softClient.CompanyPath))
            {
                // CreateDirectory does nothing if the folder already exists, so this is harmless
                // when only the file is missing.
                System.IO.Directory.CreateDirectory(directoryPath);
                return this.Builder.Generate(softClient.BasePath, softClient.CompanyPath);
            }

            return true;
        }

        /// <summary>
        /// Obtiene los datos del instalador
        /// </summary>
        /// <param name="installerPath">Ruta del instalador</param>
        /// <returns>Datos del cliente de software</returns>
        public SoftClient GetInstallerInfo(string installerPath)
        {
            bool installerState = this.Verify(installerPath);
            if (installerState)
            {
                SoftClient softClient = new SoftClient();

                softClient.Version = this.Package.Version;
                // In an unchecked context, a type above int.MaxValue turns negative here before it
                // becomes the code text.
                softClient.Code = ((int)this.Package.Type).ToString();

                return softClient;
            }

            // A null result means the package failed verification; callers must check for it.
            return null;
        }

        /// <summary>
        /// Verifica si el instalador es valido
        /// </summary>
        /// <param name="installerPath">Ruta del instalador</param>
        /// <returns>Indica si el instalador es valido</returns>
        private bool Verify(string installerPath)
        {
            return this.Package.Verify(installerPath);
        }
    }
}
