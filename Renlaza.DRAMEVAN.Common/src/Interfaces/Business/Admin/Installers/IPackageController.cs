using Renlaza.DRAMEVAN.Common.Entities;

namespace Renlaza.DRAMEVAN.Common.Interfaces.Business.Admin.Installers
{
    /// <summary>
    /// Generación y verificación de los instaladores de las compañías
    /// </summary>
    public interface IPackageController
    {
        bool GenerateInstaller(RenlazaGateway gateway, SoftClient softClient, Company company);
        SoftClient GetInstallerInfo(string installerPath);
    }
}
