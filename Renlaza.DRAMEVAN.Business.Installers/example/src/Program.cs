namespace Renlaza.DRAMEVAN.Business.Installers.Example
{
    using System;
    using System.IO;
    using Renlaza.DRAMEVAN.Common.Entities;

    /// <summary>
    /// Ejemplo: genera el instalador de una compañía desde una plantilla y lee sus datos.
    /// Las rutas son de Windows (barra invertida): ejecutar con MONO_IOMAP=all.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DRAMEVANInstallerExample");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);

            // A template's first line holds its type code and version (see stubs/SetupBuilder).
            string template = folder + "\\DRAMEVANClient-template.exe";
            File.WriteAllText(template, "DRAMEVAN-TEMPLATE 1 3.2.0.15\nclient program\n");
            Console.WriteLine("Template: " + template + " (type 1, version 3.2.0.15)");

            RenlazaGateway gateway = new RenlazaGateway { Host = "127.0.0.1", ServerPort = 8443, EnableSSL = true };
            Company company = new Company { ClientCode = "ACME" };
            SoftClient softClient = new SoftClient { BasePath = template, CompanyPath = folder + "\\ACME\\DRAMEVANClient.exe" };

            PackageController controller = new PackageController();
            bool generated = controller.GenerateInstaller(gateway, softClient, company);
            Console.WriteLine("GenerateInstaller for " + company.ClientCode + " -> " + softClient.CompanyPath + ": " + generated);

            SoftClient info = controller.GetInstallerInfo(softClient.CompanyPath);
            Console.WriteLine("GetInstallerInfo(installer): " + (info == null ? "null" : "version " + info.Version + ", type " + info.Code));

            info = controller.GetInstallerInfo(template);
            Console.WriteLine("GetInstallerInfo(template, not an installer): " + (info == null ? "null" : "version " + info.Version + ", type " + info.Code));
        }
    }
}
