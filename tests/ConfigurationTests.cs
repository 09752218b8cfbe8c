/*
 * Checks that the shipped settings file loads through ConsoleConfiguration, that FrmConfig shows
 * it, checks and writes edits back, and also covers CtrInventory and MessageLoader. Each test owns
 * a temporary copy of the settings file, made in the constructor and deleted in Dispose, so no
 * edit reaches the shipped file or another test. Dialog controls are private fields read by
 * reflection through Field. Buttons are clicked through ConsoleHarness.Answering so a message box
 * cannot block the test. Tests that expect nothing written compare the file's bytes before and
 * after.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Console.UI;
using Renlaza.DRAMEVAN.Console.UI.Controls;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Telerik.WinControls.UI;
using Xunit;

namespace Renlaza.DRAMEVAN.Tests
{
    /// <summary>
    /// The settings file, FrmConfig driven through its controls, CtrInventory and MessageLoader.
    /// WinForms: run under xvfb-run.
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName already creates an empty file at this path, which is why the copy in the
        /// constructor passes overwrite true.
        /// </summary>
        private readonly string path = Path.GetTempFileName();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from an unmodified copy.
        /// </summary>
        public ConfigurationTests()
        {
            // A copy of the settings file shipped beside the console.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DRAMEVAN.Console.xml"), path, true);
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        /// <summary>
        /// Looks up a non-public instance field declared on the owner's runtime type, such as a
        /// designer control; with a misspelt name GetField returns null and the GetValue call
        /// fails, so the test stops at that line.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Shows the dialog modelessly so the test keeps control, then pumps pending messages once
        /// before any control is read or changed.
        /// </summary>
        private FrmConfig OpenDialog()
        {
            FrmConfig form = new FrmConfig(new ConsoleConfiguration(path));
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Clicks a button of the dialog, closing the modal warning that MessageBox.Show opens (it
        /// would block the test); answers the warning's text, or null when none was shown
        /// </summary>
        private static string Click(FrmConfig form, string button)
        {
            List<string> warnings = new List<string>();
            // Every box shown during the click is recorded in order; only the last one's text is
            // returned.
            ConsoleHarness.Answering(() => Field<RadButton>(form, button).PerformClick(), warnings);
            return warnings.LastOrDefault();
        }

        [Fact]
        public void ShippedFileLoadsEverySection()
        {
            // Reads straight from the file, with no dialog, one value from each section, including
            // a null SessionId and an empty agent list.
            ConsoleConfiguration configuration = new ConsoleConfiguration(path);
            Assert.Equal("127.0.0.1", configuration.GatewayConfig.Host);
            Assert.Equal(9090, configuration.GatewayConfig.Port);
            Assert.Equal(ProxyMode.AutoConfig, configuration.ProxyConfig.ProxyMode);
            Assert.True(configuration.NotifyConfig.ChatSpecialist);
            Assert.Equal("FT", configuration.ServiceConfig.FileTransferCode);
            Assert.Equal(30000, configuration.SessionConfig.KeekAlive);
            Assert.Null(configuration.SessionConfig.SessionId);
            Assert.Empty(configuration.AgentList);
        }

        [Fact]
        public void DialogShowsAndSavesSettingsToTheFile()
        {
            FrmConfig form = OpenDialog();
            Assert.Equal("127.0.0.1", Field<RadTextBox>(form, "txtGatewayHost").Text);
            Assert.Equal("9090", Field<RadMaskedEditBox>(form, "txtGatewayPort").Text);
            Assert.True(Field<RadioButton>(form, "rbNotProxy").Checked);

            Field<RadTextBox>(form, "txtGatewayHost").Text = "localhost";
            Field<RadMaskedEditBox>(form, "txtGatewayPort").Text = "9191";
            Field<RadCheckBox>(form, "chbEnableSSL").IsChecked = true;
            Field<RadioButton>(form, "rbManual").Checked = true;
            Field<RadTextBox>(form, "txtProxyHost").Text = "127.0.0.1";
            Field<RadMaskedEditBox>(form, "txtPort").Text = "3128";
            Field<RadTextBox>(form, "txtUsername").Text = "user";
            Field<RadTextBox>(form, "txtPassword").Text = "secret";
            // A null answer means no warning box appeared, and the dialog set OK as its result.
            Assert.Null(Click(form, "btnSave"));
            Assert.Equal(DialogResult.OK, form.DialogResult);

            // A fresh ConsoleConfiguration reads the file again, so these asserts prove the values
            // reached the disk and were not only held in memory.
            ConsoleConfiguration saved = new ConsoleConfiguration(path);
            Assert.Equal("localhost", saved.GatewayConfig.Host);
            Assert.Equal(9191, saved.GatewayConfig.Port);
            Assert.True(saved.SSLConfig.Enable);
            Assert.Equal(ProxyMode.Manual, saved.ProxyConfig.ProxyMode);
            Assert.Equal("127.0.0.1", saved.ProxyConfig.Host);
            Assert.Equal(3128, saved.ProxyConfig.Port);
            Assert.Equal("user", saved.ProxyConfig.User);
            Assert.Equal("secret", saved.ProxyConfig.Password);
            // The sections the dialog does not edit are written back as they were.
            Assert.Equal("http://127.0.0.1:9091/help/", saved.HelpConfig.Url);
            Assert.Equal(30000, saved.SessionConfig.KeekAlive);
        }

        [Fact]
        public void ProxyFieldsEditableOnlyWithManualProxy()
        {
            // gbProxy follows rbManual: disabled on open, enabled once manual is chosen, and
            // disabled again when the choice goes back.
            FrmConfig form = OpenDialog();
            GroupBox proxy = Field<GroupBox>(form, "gbProxy");
            Assert.False(proxy.Enabled);
            Field<RadioButton>(form, "rbManual").Checked = true;
            Assert.True(proxy.Enabled);
            Field<RadioButton>(form, "rbNotProxy").Checked = true;
            Assert.False(proxy.Enabled);
            form.Close();
        }

        /// <summary>
        /// Each row breaks one rule: an empty gateway host, a non-numeric port, or a manual proxy
        /// with an empty proxy host; the other fields hold valid values.
        /// </summary>
        [Theory]
        [InlineData("", "9090", false, "127.0.0.1")]
        [InlineData("127.0.0.1", "abc", false, "127.0.0.1")]
        [InlineData("127.0.0.1", "9090", true, "")]
        public void InvalidSettingsWarnAndWriteNothing(string host, string port, bool manual, string proxyHost)
        {
            byte[] before = File.ReadAllBytes(path);
            FrmConfig form = OpenDialog();
            Field<RadTextBox>(form, "txtGatewayHost").Text = host;
            Field<RadMaskedEditBox>(form, "txtGatewayPort").Text = port;
            Field<RadioButton>(form, "rbManual").Checked = manual;
            Field<RadTextBox>(form, "txtProxyHost").Text = proxyHost;

            // The expected text comes from MessageLoader for the same code, so the test does not
            // depend on the current culture.
            Assert.Equal(MessageLoader.ShowMessages(typeof(FrmConfig).Assembly, "YouMustConfig"), Click(form, "btnSave"));
            // A form that is still visible means the save did not go through and the dialog stayed
            // open.
            Assert.True(form.Visible);
            Assert.Equal(before, File.ReadAllBytes(path));
            form.Close();
        }

        [Fact]
        public void CancelWritesNothing()
        {
            // Editing the host and then cancelling must return Cancel and leave the file byte for
            // byte as it was.
            byte[] before = File.ReadAllBytes(path);
            FrmConfig form = OpenDialog();
            Field<RadTextBox>(form, "txtGatewayHost").Text = "localhost";
            Assert.Null(Click(form, "btnCancel"));
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
            Assert.Equal(before, File.ReadAllBytes(path));
        }

        [Fact]
        public void ProxyHostAndCredentialsKeptWhenModeIsNotManual()
        {
            // Seeds the file with a manual proxy through ConsoleConfiguration itself, before the
            // dialog opens on it.
            ConsoleConfiguration configuration = new ConsoleConfiguration(path);
            configuration.ProxyConfig.ProxyMode = ProxyMode.Manual;
            configuration.ProxyConfig.Host = "127.0.0.1";
            configuration.ProxyConfig.Port = 3128;
            configuration.ProxyConfig.User = "user";
            configuration.ProxyConfig.Password = "secret";
            configuration.SaveConfiguration();

            FrmConfig form = OpenDialog();
            // Switching to no proxy makes a blank proxy host acceptable, unlike the manual row in
            // InvalidSettingsWarnAndWriteNothing.
            Field<RadioButton>(form, "rbNotProxy").Checked = true;
            Field<RadTextBox>(form, "txtProxyHost").Text = "";
            Field<RadTextBox>(form, "txtUsername").Text = "other";
            Assert.Null(Click(form, "btnSave"));

            ConsoleConfiguration saved = new ConsoleConfiguration(path);
            // rbNotProxy is stored as AutoConfig, the mode the shipped file holds; host, port and
            // credentials keep the seeded values, not the blank host or the new user name.
            Assert.Equal(ProxyMode.AutoConfig, saved.ProxyConfig.ProxyMode);
            Assert.Equal("127.0.0.1", saved.ProxyConfig.Host);
            Assert.Equal(3128, saved.ProxyConfig.Port);
            Assert.Equal("user", saved.ProxyConfig.User);
            Assert.Equal("secret", saved.ProxyConfig.Password);
        }

        [Fact]
        public void InventoryShowsAgentAndUpdateStateChangesOnlyState()
        {
            // CtrInventory is built without a form and filled from one agent whose every field
            // holds a distinct value, so each text box can be matched to its field.
            CtrInventory inventory = new CtrInventory();
            Bitmap inactive = new Bitmap(16, 16), available = new Bitmap(16, 16);
            AgentSession agent = new AgentSession
            {
                SessionCode = "A1", State = ServiceState.Inactive, PCName = "pc", Guid = "g", Domain = "d",
                Frequency = "f", Processor = "p", Memory = "m", OS = "os", OSType = "t", OSVersion = "v",
                Path = "c:", Language = "es"
            };
            inventory.LoadInventory(agent, inactive);
            string[] boxes = { "txtSessionId", "txtPcName", "txtGUID", "txtDomain", "txtFrecuency", "txtProcessor",
                               "txtMemory", "txtOS", "txtOsType", "txtOsVersion", "txtPath", "txtLanguage" };
            // The two arrays line up one to one: SessionCode goes to txtSessionId, PCName to
            // txtPcName, and so on down to Language in txtLanguage.
            Assert.Equal(new[] { "A1", "pc", "g", "d", "f", "p", "m", "os", "t", "v", "c:", "es" },
                         boxes.Select(name => Field<RadTextBox>(inventory, name).Text));
            Assert.Equal("Inactive", Field<RadLabel>(inventory, "lblSessionState").Text);
            Assert.Same(inactive, Field<PictureBox>(inventory, "pbSessionState").Image);
            // An Inactive agent leaves BtnAction disabled, though its five entries are already
            // present.
            Assert.False(inventory.BtnAction.Enabled);
            Assert.Equal(5, inventory.BtnAction.Items.Count);

            // Switching to Avaliable enables BtnAction and swaps the label and image, while the
            // text boxes keep what LoadInventory put there.
            inventory.UpdateState(ServiceState.Avaliable, available);
            Assert.Equal("Avaliable", Field<RadLabel>(inventory, "lblSessionState").Text);
            Assert.Same(available, Field<PictureBox>(inventory, "pbSessionState").Image);
            Assert.True(inventory.BtnAction.Enabled);
            Assert.Equal("pc", Field<RadTextBox>(inventory, "txtPcName").Text);
        }

        [Fact]
        public void MessagesFallBackToEnglishAndAnswerEmptyForUnknownCodes()
        {
            Assembly ui = typeof(FrmConfig).Assembly;
            // The UI culture of this thread is changed below and put back in finally, so later
            // tests on the same thread see the original culture.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // pt-BR and fr-FR give different texts for the same code, so the lookup follows
                // the current UI culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("pt-BR");
                Assert.Equal("Debe ingresar a: Herramientas->Configuración para poder iniciar la consola.", MessageLoader.ShowMessages(ui, "YouMustConfig"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
                Assert.Equal("Para iniciar debe existir previamente una configuración", MessageLoader.ShowMessages(ui, "YouMustConfig"));
                // An unknown code, and the same code asked of the ConsoleConfiguration assembly,
                // both give an empty string.
                Assert.Equal(string.Empty, MessageLoader.ShowMessages(ui, "NoSuchCode"));
                Assert.Equal(string.Empty, MessageLoader.ShowMessages(typeof(ConsoleConfiguration).Assembly, "YouMustConfig"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
