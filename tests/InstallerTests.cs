/*
 * Tests PackageController's installer generation and reading on files built in a temporary folder.
 * A template is a small text file whose first line holds a type code and a version. Generating an
 * installer appends a setup line with the gateway host, client code, port, SSL flag and a
 * checksum. GetInstallerInfo reads the template's code and version back only while the checksum
 * still matches. The company path deliberately mixes separators, so the backslash handling needs
 * MONO_IOMAP when run on Mono.
 */
namespace Renlaza.DRAMEVAN.Tests
{
    using System;
    using System.IO;
    using Renlaza.DRAMEVAN.Business.Installers;
    using Renlaza.DRAMEVAN.Common.Entities;
    using Xunit;

    /// <summary>
    /// 001 through PackageController and the DRAMEVANSetupBuilder stand-in. The installer paths are
    /// Windows paths (the controller cuts the folder at the last backslash): run with MONO_IOMAP=all.
    /// </summary>
    public class InstallerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "DRAMEVANInstallerTests-" + Guid.NewGuid().ToString("N"));
        private readonly PackageController controller = new PackageController();
        /// <summary>
        /// EnableSSL true is written as "ssl=1" in the setup line, and the port 8443 appears
        /// unchanged.
        /// </summary>
        private readonly RenlazaGateway gateway = new RenlazaGateway { Host = "127.0.0.1", ServerPort = 8443, EnableSSL = true };
        private readonly SoftClient softClient;

        public InstallerTests()
        {
            Directory.CreateDirectory(this.folder);
            // The controller cuts the folder at the last backslash, leaving the temporary folder
            // plus the client code sub-folder. The tests read the installer back through forward
            // slashes.
            this.softClient = new SoftClient { BasePath = this.Template("3.2.0.15"), CompanyPath = this.folder + "/ACME\\DRAMEVANClient.exe" };
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void GenerateInstallerBuildsAnInstallerThatVerifiesWithTheTemplateVersionAndType()
        {
            Assert.True(this.controller.GenerateInstaller(this.gateway, this.softClient, new Company { ClientCode = "ACME" }));

            string text = File.ReadAllText(this.folder + "/ACME/DRAMEVANClient.exe");
            // The installer must be the template's exact text followed by a newline and the setup
            // line. Only the checksum value after "sum=" is left unchecked.
            Assert.StartsWith(File.ReadAllText(this.softClient.BasePath) + "\n#DRAMEVAN-SETUP host=127.0.0.1;company=ACME;port=8443;ssl=1;sum=", text);
            SoftClient info = this.controller.GetInstallerInfo(this.softClient.CompanyPath);
            Assert.Equal("3.2.0.15", info.Version);
            Assert.Equal("7", info.Code);
        }

        [Fact]
        public void GetInstallerInfoReturnsNullForAFileThatIsNotAnInstaller()
        {
            // The template has no setup line, and the second path does not exist. Both cases must
            // give null rather than an exception.
            Assert.Null(this.controller.GetInstallerInfo(this.softClient.BasePath));
            Assert.Null(this.controller.GetInstallerInfo(this.folder + "\\missing.exe"));
        }

        [Fact]
        public void AnExistingInstallerIsKept()
        {
            Assert.True(this.controller.GenerateInstaller(this.gateway, this.softClient, new Company { ClientCode = "ACME" }));
            byte[] first = File.ReadAllBytes(this.folder + "/ACME/DRAMEVANClient.exe");

            this.gateway.Host = "localhost";
            // The softClient still points to the same company path, so the second call finds an
            // installer already there. It returns true without rewriting it, even though the host
            // and client code have changed.
            Assert.True(this.controller.GenerateInstaller(this.gateway, this.softClient, new Company { ClientCode = "OTHER" }));

            Assert.Equal(first, File.ReadAllBytes(this.folder + "/ACME/DRAMEVANClient.exe"));
        }

        [Fact]
        public void AChangedByteFailsVerification()
        {
            this.controller.GenerateInstaller(this.gateway, this.softClient, new Company { ClientCode = "ACME" });
            string installer = this.folder + "/ACME/DRAMEVANClient.exe";
            byte[] bytes = File.ReadAllBytes(installer);
            // Flipping the lowest bit of one byte near the end of the file must make the checksum
            // check fail, so the file no longer counts as an installer.
            bytes[bytes.Length - 20] ^= 1;
            File.WriteAllBytes(installer, bytes);

            Assert.Null(this.controller.GetInstallerInfo(this.softClient.CompanyPath));
        }

        [Fact]
        public void AVersionLongerThanTheFirstBufferComesBackWhole()
        {
            // "4.0." plus 300 nines is 304 characters, long enough that the version cannot be read
            // in one small first read.
            string version = "4.0." + new string('9', 300);
            this.softClient.BasePath = this.Template(version);
            this.controller.GenerateInstaller(this.gateway, this.softClient, new Company { ClientCode = "ACME" });

            Assert.Equal(version, this.controller.GetInstallerInfo(this.softClient.CompanyPath).Version);
        }

        private string Template(string version)
        {
            string template = Path.Combine(this.folder, "template-" + version.Length + ".exe");
            File.WriteAllText(template, "DRAMEVAN-TEMPLATE 7 " + version + "\nclient program\n");
            return template;
        }
    }
}
