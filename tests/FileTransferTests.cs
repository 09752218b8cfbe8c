/*
 * Drives CtrFileTransfer inside a docking tab against an in-process GatewayServer that serves the
 * agent's files from a temporary data folder. The constructor builds that folder: a copy of the
 * gateway data file, a minimal settings file with port 0, and an agent folder holding one 12-byte
 * text file. The test class itself is the IControlContainer and records every CloseDocument call.
 * Each test first starts a service through a raw gateway connection, then opens the control on the
 * returned service session id. Message boxes raised by the control are closed and captured by a
 * timer running on the same thread.
 */
namespace Renlaza.DRAMEVAN.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Renlaza.DRAMEVAN.Common;
    using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
    using Renlaza.DRAMEVAN.Common.Util.Gateway;
    using Renlaza.DRAMEVAN.Service.FileTransfer;
    using RenlazaService;
    using Telerik.WinControls.UI.Docking;
    using Xunit;
    using Message = Renlaza.DRAMEVAN.Common.Util.Serialization.Message;

    /// <summary>
    /// Service.FileTransfer: CtrFileTransfer in its tab against the gateway stand-in started on a
    /// free 127.0.0.1 port, with the agent's folder in a temporary data folder.
    /// </summary>
    public class FileTransferTests : IDisposable, IControlContainer
    {
        /// <summary>
        /// A fresh folder per test instance keeps the gateway data and agent files of different
        /// tests apart. Dispose deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ft-" + Guid.NewGuid().ToString("N"));
        private readonly string agentFolder;
        private readonly GatewayServer gateway;
        private readonly ConsoleConfiguration configuration;
        private readonly DocumentWindow tab = new DocumentWindow("FileTransfer - AG-1001");
        /// <summary>
        /// Each close request from the control, with its retry flag. Tests expect it to stay empty
        /// unless the session ends.
        /// </summary>
        private readonly List<Tuple<DocumentWindow, bool>> closed = new List<Tuple<DocumentWindow, bool>>();

        public FileTransferTests()
        {
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gateway-data", "gateway-data.xml"), Path.Combine(folder, "gateway-data.xml"));
            string settings = Path.Combine(folder, "settings.xml");
            File.WriteAllText(settings, "<Configuration><GatewayConfig Host=\"127.0.0.1\" Port=\"0\" UrlWebService=\"\" />" +
                "<ServiceConfig RemoteControlCode=\"RC\" FileTransferCode=\"FT\" /></Configuration>");
            // The server reads the settings file and uses the temporary folder as its data folder.
            // The port it binds is then copied into the console configuration used by the control.
            gateway = new GatewayServer(settings, folder);
            configuration = new ConsoleConfiguration(settings);
            configuration.GatewayConfig.Port = gateway.Start(0);
            agentFolder = Path.Combine(folder, "files", "AG-1001");
            Directory.CreateDirectory(agentFolder);
            // "printer jams" is 12 characters written as UTF-8, so 12 bytes, which the list's size
            // column must show as "12".
            File.WriteAllText(Path.Combine(agentFolder, "notes.txt"), "printer jams");
        }

        /// <summary>
        /// Called by the control when it wants its tab closed. Only the arguments are recorded and
        /// no window is actually closed.
        /// </summary>
        public void CloseDocument(DocumentWindow window, bool retry)
        {
            closed.Add(Tuple.Create(window, retry));
        }

        public void Dispose()
        {
            gateway.Stop();
            tab.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheTabListsTheAgentsFiles()
        {
            ListView list = (ListView)Open(StartService("FT")).Controls["lvwFiles"];

            Assert.Equal(new[] { "notes.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("12", list.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void ASentFileLandsInTheAgentsFolderAndInTheList()
        {
            CtrFileTransfer control = Open(StartService("FT"));
            string local = Path.Combine(folder, "agenda.bin");
            // The bytes include 0 and values above 127, so a text-based transfer or an encoding
            // step would corrupt them and the byte comparison below would fail.
            File.WriteAllBytes(local, new byte[] { 0, 1, 2, 250, 255 });

            control.SendFile(local);

            Assert.Equal(File.ReadAllBytes(local), File.ReadAllBytes(Path.Combine(agentFolder, "agenda.bin")));
            // After the send, the control refreshes its list, so the new file appears next to the
            // existing one.
            Assert.Equal(new[] { "agenda.bin", "notes.txt" }, Listed(control));
        }

        [Fact]
        public void AReceivedFileIsSavedWhereTheSpecialistChose()
        {
            CtrFileTransfer control = Open(StartService("FT"));
            string target = Path.Combine(folder, "saved.txt");

            control.ReceiveFile("notes.txt", target);

            Assert.Equal("printer jams", File.ReadAllText(target));
            // A successful download must not ask the container to close the tab.
            Assert.Empty(closed);
        }

        [Fact]
        public void AFileThatVanishedWarnsAndTheTabStaysUsable()
        {
            CtrFileTransfer control = Open(StartService("FT"));
            // The file is removed behind the control's back after the list was filled. The
            // download must then show a warning, create no target file and re-list the folder.
            File.Delete(Path.Combine(agentFolder, "notes.txt"));
            string target = Path.Combine(folder, "saved.txt");

            List<string> shown = ClosingMessageBoxes(() => control.ReceiveFile("notes.txt", target));

            Assert.Equal(new[] { "The file notes.txt is no longer in the agent's folder." }, shown);
            Assert.False(File.Exists(target));
            Assert.Empty(Listed(control));
            File.WriteAllText(Path.Combine(agentFolder, "new.txt"), "x");
            ((ToolStrip)control.Controls["toolStrip"]).Items["tsbRefresh"].PerformClick();
            Assert.Equal(new[] { "new.txt" }, Listed(control));
            Assert.Empty(closed);
        }

        [Fact]
        public void CloseEndsTheSessionAndClosesTheTab()
        {
            CtrFileTransfer control = Open(StartService("FT"));

            ((ToolStrip)control.Controls["toolStrip"]).Items["tsbClose"].PerformClick();

            Assert.Equal(new[] { Tuple.Create(tab, false) }, closed);
            // Once the session is closed, a refresh fails, returns false and shows exactly one
            // message box.
            Assert.Single(ClosingMessageBoxes(() => Assert.False(control.RefreshFiles())));
        }

        [Fact]
        public void ASessionThatIsNotAFileTransferIsRefusedAndTheTabCloses()
        {
            // A remote-control session id is a valid service session but not a file transfer. The
            // control shows one message and asks to close its tab without retry.
            List<string> shown = ClosingMessageBoxes(() => Open(StartService("RC")));

            Assert.Equal(new[] { "The gateway does not know this file transfer session." }, shown);
            Assert.Equal(new[] { Tuple.Create(tab, false) }, closed);
        }

        /// <summary>
        /// Starts a service on agent AG-1001 as a console does (sign-in, start request with the
        /// stored password hashes) and returns the service session id
        /// </summary>
        private string StartService(string serviceCode)
        {
            // The passwords are read from the gateway data file exactly as stored and sent
            // unchanged, the way a console sends its stored values.
            XElement data = XDocument.Load(Path.Combine(folder, "gateway-data.xml")).Root;
            using (GatewayConnection console = GatewayConnection.Connect("127.0.0.1", gateway.Port))
            {
                Message signIn = new Message("SpecialistSignIn");
                signIn["UserName"] = "specialist1";
                signIn["Password"] = data.Elements("Specialist").First(e => (string)e.Attribute("UserName") == "specialist1").Attribute("Password").Value;
                console.Send(signIn);
                Message start = new Message("StartService");
                start["AgentSessionCode"] = "AG-1001";
                start["ServiceCode"] = serviceCode;
                start["SessionPassword"] = data.Elements("Agent").First(e => (string)e.Attribute("SessionCode") == "AG-1001").Attribute("SessionPassword").Value;
                console.Send(start);
                Message reply;
                // Replies other than ProblemStartService, such as the gateway's first acceptance
                // of the request, are read and discarded. The ProblemStartService reply carries
                // the service session id.
                while ((reply = console.Receive()).Type != "ProblemStartService") { }
                return reply["ServiceSessionId"];
            }
        }

        /// <summary>
        /// What FrmMain.StartFileTransfer does with a new service session
        /// </summary>
        private CtrFileTransfer Open(string serviceSessionId)
        {
            // The order copies the main window: the control is placed in the tab and given the tab
            // as BaseForm before StartSession, so anything StartSession shows or closes has a tab
            // to work on.
            CtrFileTransfer control = new CtrFileTransfer(configuration, serviceSessionId, this);
            control.Dock = DockStyle.Fill;
            tab.Controls.Add(control);
            control.BaseForm = tab;
            control.StartSession();
            return control;
        }

        private static IEnumerable<string> Listed(CtrFileTransfer control)
        {
            return ((ListView)control.Controls["lvwFiles"]).Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }

        /// <summary>
        /// Runs an action on this thread, closing each message box it shows; returns their texts
        /// </summary>
        private static List<string> ClosingMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            // A WinForms Timer ticks on this thread and only while a message loop runs. A message
            // box's modal loop pumps it, so the tick handler can close the box from inside that
            // loop and let the action continue.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The internal message box form is found by its type name, and its text is
                    // read from a private field by reflection because the form exposes no public
                    // text property. ToList copies the open forms first, so closing a box does not
                    // change the collection being iterated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
