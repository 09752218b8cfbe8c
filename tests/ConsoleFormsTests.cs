/*
 * Drives the console's agent list, installer preview, FrmWho, FrmNotify and FrmChat through their
 * controls and checks what reaches the settings file, the shared configuration or the sender. Each
 * test gets its own temporary copy of the shipped settings and a ConsoleConfiguration loaded from
 * it, which the forms read and write. Forms opened through Shown are collected and disposed in
 * Dispose before the copy is deleted. ChatSender records the last chat message a form sends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Console;
using Renlaza.DRAMEVAN.Console.Controls;
using Telerik.WinControls.UI;
using Xunit;

namespace Renlaza.DRAMEVAN.Tests
{
    /// <summary>
    /// The console's agent list, principal tab, FrmWho, FrmNotify and FrmChat driven through their
    /// controls. WinForms: run under xvfb-run.
    /// </summary>
    public class ConsoleFormsTests : IDisposable
    {
        private readonly string path = Path.GetTempFileName();
        /// <summary>
        /// Shared by every form a test opens, so a value one form stores is visible to the test and
        /// to the next form.
        /// </summary>
        private readonly ConsoleConfiguration configuration;
        private readonly List<Form> opened = new List<Form>();

        public ConsoleFormsTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DRAMEVAN.Console.xml"), path, true);
            configuration = new ConsoleConfiguration(path);
        }

        public void Dispose()
        {
            // Every form shown in the test is disposed here, whether or not the test closed it.
            foreach (Form form in opened) form.Dispose();
            File.Delete(path);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Shows a form so its buttons take clicks; the test's end closes it
        /// </summary>
        private T Shown<T>(T form) where T : Form
        {
            opened.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Builds the package LoadList takes, keyed by SessionCode; two agents with the same code
        /// in one call would make Add throw.
        /// </summary>
        private static SortedList<string, AgentSession> Package(params AgentSession[] agents)
        {
            SortedList<string, AgentSession> package = new SortedList<string, AgentSession>();
            foreach (AgentSession agent in agents) package.Add(agent.SessionCode, agent);
            return package;
        }

        [Fact]
        public void AgentListAddsPackagesReplacesKnownAgentsAndCountsThem()
        {
            CtrAgentList list = new CtrAgentList();
            // The second package repeats A2 with a new user name and adds A3: the list ends as A1,
            // A2, A3, with A2 holding new rather than old and the count label showing 3.
            list.LoadList(Package(new AgentSession { SessionCode = "A1", UserName = "ana" }, new AgentSession { SessionCode = "A2", UserName = "old" }));
            list.LoadList(Package(new AgentSession { SessionCode = "A2", UserName = "new" }, new AgentSession { SessionCode = "A3", UserName = "eva" }));
            Assert.Equal(new[] { "A1", "A2", "A3" }, Array.ConvertAll(list.AgentListBox.Items.ToArray(), i => i.Text));
            Assert.Equal("new", ((RadListBoxItem)list.AgentListBox.Items[1]).DescriptionText);
            Assert.Contains("3", Field<RadLabel>(list, "lblCount").Text);

            // A search result on screen gets no agent that merely comes online.
            list.IsSearching = true;
            // With IsSearching set, UpdateUser leaves A9 out while RemoveUser still drops A1, so
            // two entries remain.
            list.UpdateUser(new AgentSession { SessionCode = "A9", UserName = "luis" });
            list.RemoveUser("A1");
            Assert.Equal(2, list.AgentListBox.Items.Count);
            Assert.Contains("2", Field<RadLabel>(list, "lblCount").Text);
            // With A1 gone, index 0 is A2, which AgentSessionId reports for the selection.
            list.AgentListBox.SelectedIndex = 0;
            Assert.Equal("A2", list.AgentSessionId);
        }

        [Fact]
        public void PrincipalTabShowsTheInstallerOfTheChosenPlatform()
        {
            PreviewControl preview = new PreviewControl();
            // Gives the first three installer entries distinct URLs so the shown URL tells which
            // entry was chosen; selecting the third, Mac, copies its Tag into TxtAgentUrl.
            for (int i = 0; i < 3; i++) preview.CbxAgentInstaller.Items[i].Tag = "http://127.0.0.1/agent/" + i;
            preview.CbxAgentInstaller.SelectedIndex = 2;
            Assert.Equal("Mac", preview.CbxAgentInstaller.Items[2].Text);
            Assert.Equal("http://127.0.0.1/agent/2", preview.TxtAgentUrl.Text);
        }

        [Fact]
        public void FrmWhoPutsTheAnswerInCommonDataOnlyOnAccept()
        {
            // Cancelling leaves CommonData without an Agent key, even with text typed.
            FrmWho cancelled = Shown(new FrmWho(WhoDataType.Agent, configuration));
            Field<RadTextBox>(cancelled, "txtWho").Text = "A1";
            cancelled.CancelButton.PerformClick();
            Assert.False(configuration.CommonData.ContainsKey("Agent"));

            // AgentToColect masks the input, and on accept the text is stored under the key
            // AgentToColect exactly as typed, leading space included.
            FrmWho password = Shown(new FrmWho(WhoDataType.AgentToColect, configuration));
            Assert.True(Field<RadTextBox>(password, "txtWho").UseSystemPasswordChar);
            Field<RadTextBox>(password, "txtWho").Text = " secret";
            password.AcceptButton.PerformClick();
            Assert.Equal(DialogResult.OK, password.DialogResult);
            Assert.Equal(" secret", configuration.CommonData["AgentToColect"]);
        }

        [Fact]
        public void FrmNotifySavesTheSwitchesToTheSettingsFileOnlyOnSave()
        {
            // Setting the opposite of the current value lets the assertions tell a saved change
            // from the shipped value, whatever that value is.
            bool sound = configuration.NotifyConfig.EnableSound;
            FrmNotify cancelled = Shown(new FrmNotify(configuration));
            Field<RadCheckBox>(cancelled, "chkEnableSound").Checked = !sound;
            Field<RadButton>(cancelled, "btnCancel").PerformClick();
            // Reloading from the path shows that cancel wrote nothing.
            Assert.Equal(sound, new ConsoleConfiguration(path).NotifyConfig.EnableSound);

            FrmNotify saved = Shown(new FrmNotify(configuration));
            Field<RadCheckBox>(saved, "chkEnableSound").Checked = !sound;
            Field<RadCheckBox>(saved, "chkChatAgent").Checked = true;
            Field<RadButton>(saved, "btnSave").PerformClick();
            // A fresh load confirms both switches reached the file.
            NotifyConfig reloaded = new ConsoleConfiguration(path).NotifyConfig;
            Assert.Equal(!sound, reloaded.EnableSound);
            Assert.True(reloaded.ChatAgent);
        }

        [Fact]
        public void FrmChatShowsRepliesAndSendsToTheChosenSpecialist()
        {
            // The container carries the configuration and ChatSender under these names; S1 is this
            // console's own session and S2 another connected specialist.
            ChatSender sender = new ChatSender();
            UnityContainer container = new UnityContainer();
            container.RegisterInstance<IConfiguration>("Configuration", configuration);
            container.RegisterInstance<ISenderBusinessController>("SenderBusinessController", sender);
            configuration.SessionConfig.SessionId = "S1";
            configuration.ConsoleList.Add("S1", new ConsoleSession { SessionCode = "S1", UserName = "me" });
            configuration.ConsoleList.Add("S2", new ConsoleSession { SessionCode = "S2", UserName = "luis" });

            FrmChat reply = Shown(new FrmChat(container));
            // LoadReply opens the conversation with agent A1, so the reply typed next goes to that
            // agent and also appears in the transcript.
            reply.LoadReply(WhoDataType.Agent, "A1", "hello");
            Assert.Contains("A1: hello", Field<TextBox>(reply, "txtChat").Text);
            Field<RadTextBox>(reply, "txtMessage").Text = "hi";
            reply.AcceptButton.PerformClick();
            Assert.Equal("Agent A1 hi", sender.Sent);
            Assert.Contains(": hi", Field<TextBox>(reply, "txtChat").Text);

            // Opened empty (Find specialist): the other connected specialists to choose from.
            FrmChat empty = Shown(new FrmChat(container));
            // With S1 as this session, only S2 is offered as a receiver, and sending from this
            // form addresses S2 as a Specialist.
            Assert.Equal(1, Field<ComboBox>(empty, "cbxReceiver").Items.Count);
            Field<RadTextBox>(empty, "txtMessage").Text = "hola";
            empty.AcceptButton.PerformClick();
            Assert.Equal("Specialist S2 hola", sender.Sent);
        }

        /// <summary>
        /// Implements the sender interface for the chat test: only SendChatMessage keeps anything,
        /// storing its three arguments joined by spaces, and Connected reports true.
        /// </summary>
        private class ChatSender : ISenderBusinessController
        {
            public string Sent;
            /// <summary>
            /// userType is an enum, so it is written by name, giving texts such as Agent A1 hi.
            /// </summary>
            public void SendChatMessage(WhoDataType userType, string userReceiver, string message) { Sent = userType + " " + userReceiver + " " + message; }
            public void StartConnection() { }
            public bool Connected() { return true; }
            public void CloseConnection() { }
            public void SendCloseConnection() { }
            public void RequestSpecialistSignIn(string userName, string authPassword) { }
            public void RequestKeepAlive() { }
            public void RequestOnlineAgentsList() { }
            public void RequestOnlineSpecialistList() { }
            public void RequestSearchAgent(string searchText, string searchId) { }
            public void RequestAgentInventory(string agentSessionCode) { }
            public void RequestStartService(string agentSessionCode, string serviceCode, string sessionPassword) { }
            public void RequestSendStartService(string agentSessionCode, string specialistSessionCode, string serviceCode) { }
            public void NotifyAgentRequestToStartService(string agentSessionCode, string serviceCode) { }
            public void NotifySendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode) { }
            public void RequestDisableRemoteInput(string agentSessionCode) { }
            public void RequestEnableRemoteInput(string agentSessionCode) { }
        }
    }
}
