/*
 * Opens FrmMain through the harness, signed in against an in-process GatewayServer. The window's
 * own handlers are then driven the way the receiver calls them, and the gateway's log lines are
 * captured by redirecting standard output into a synchronized StringWriter. Helpers read private
 * controls by reflection, pump the message loop until a condition holds while answering message
 * boxes and dialogs, and count gateway log lines. Extra consoles without windows, each with its
 * own container, take the part of other specialists. The last two tests check GeneralComparer and
 * the specialist list's sort menu without a gateway.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.Unity;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Console;
using Renlaza.DRAMEVAN.Console.Controls;
using Renlaza.DRAMEVAN.Console.UI.Controls;
using Renlaza.DRAMEVAN.Console.UI.Util;
using Renlaza.DRAMEVAN.Console.Util;
using Renlaza.DRAMEVAN.UI.Controls;
using RenlazaService;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;

namespace Renlaza.DRAMEVAN.Tests
{
    /// <summary>
    /// FrmMain as Program joins it, signed in on the gateway stand-in in-process (its log lines,
    /// written to standard output, are read here), with its own handlers called as the receiver
    /// calls them; then the sorting rules of the specialist list. WinForms: run under xvfb-run.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// The original writer is kept so Dispose can put standard output back after the test.
        /// </summary>
        private readonly TextWriter output = System.Console.Out;
        private readonly StringWriter gatewayLog = new StringWriter();
        private readonly GatewayServer gateway;
        private readonly ConsoleConfiguration configuration;
        private readonly List<FrmMain> mains = new List<FrmMain>();
        private readonly List<IUnityContainer> others = new List<IUnityContainer>();
        private readonly List<string> boxes = new List<string>();

        public MainWindowTests()
        {
            // Synchronized because the gateway writes its log from its own threads while the test
            // reads it.
            System.Console.SetOut(TextWriter.Synchronized(gatewayLog));
            configuration = new ConsoleConfiguration(ConsoleHarness.Settings);
            gateway = ConsoleHarness.StartGateway(configuration);
            // Sound and visual notifications are switched off so popups do not appear unless a
            // test turns them on.
            Quiet(configuration);
        }

        public void Dispose()
        {
            // Windows are closed first and the windowless consoles disconnect before the gateway
            // stops. Popups and chat windows still open are disposed before the main windows.
            mains.Where(m => !m.IsDisposed).ToList().ForEach(m => m.Close());
            others.ForEach(c => Sender(c).CloseConnection());
            gateway.Stop();
            Application.OpenForms.Cast<Form>().Where(f => f is PopupNotify || f is FrmChat).ToList().ForEach(f => f.Dispose());
            mains.ForEach(m => m.Dispose());
            System.Console.SetOut(output);
        }

        private static void Quiet(IConfiguration settings)
        {
            settings.NotifyConfig.EnableSound = false;
            settings.NotifyConfig.EnableVisual = false;
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static string Message(string code)
        {
            // Looks up the text shown for a message code in FrmMain's assembly, so assertions
            // compare against the same text the window uses.
            return MessageLoader.ShowMessages(typeof(FrmMain).Assembly, code);
        }

        private static ISenderBusinessController Sender(IUnityContainer container)
        {
            return container.Resolve<ISenderBusinessController>("SenderBusinessController");
        }

        private FrmMain Open(IConfiguration settings = null, string user = "specialist1", string password = "secret1", bool run = false)
        {
            FrmMain main = ConsoleHarness.OpenMain(settings ?? configuration, user, password, run);
            mains.Add(main);
            return main;
        }

        /// <summary>
        /// Another console signed in without a window; answers its session id
        /// </summary>
        private string OtherConsole(string user, string password)
        {
            ConsoleConfiguration settings = new ConsoleConfiguration(ConsoleHarness.Settings);
            settings.GatewayConfig.Port = gateway.Port;
            IUnityContainer container = Renlaza.DRAMEVAN.Console.Program.CreateContainer(settings);
            others.Add(container);
            Assert.Equal(ErrorsCode.NoError, ConsoleHarness.SignIn(container, user, password));
            // The session id is read from this console's own configuration, which sign-in has
            // filled.
            return settings.SessionConfig.SessionId;
        }

        private void Until(Func<bool> done, DialogResult answer = DialogResult.OK, Action<Form> dialog = null)
        {
            // Pumps the message loop until done returns true. Any message box is answered with
            // answer and its text added to boxes, and every other form shown is handed to dialog.
            ConsoleHarness.Pump(done, boxes, answer, dialog);
        }

        private int Logged(string text)
        {
            // Counts lines rather than occurrences; for example, "AgentListPackage to specialist1"
            // counts one per list request the gateway logged.
            string[] lines = gatewayLog.ToString().Split('\n');
            return lines.Count(l => l.Contains(text));
        }

        private static string[] Agents(FrmMain main)
        {
            return Field<CtrAgentList>(main, "ctrAgentList").AgentListBox.Items.Select(i => i.Text).ToArray();
        }

        private static string[] Specialists(FrmMain main)
        {
            return Field<CtrConsoleList>(main, "ctrConsoleList").ConsoleListBox.Items.Select(i => i.Text).ToArray();
        }

        private static string Output(FrmMain main)
        {
            return Field<TextBox>(main, "logTextBox").Text;
        }

        private static void Click(object owner, string button)
        {
            Field<RadButton>(owner, button).PerformClick();
        }

        /// <summary>
        /// Posts a left click on the control to its window, as X delivers a user's click: the message
        /// loop then dispatches it (PerformClick would run inside the loop's wait)
        /// </summary>
        private static void UserClick(Control control)
        {
            Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // The lParam packs the click point with y in the high 16 bits and x in the low 16. A
            // 40 × 20 control gives (10 << 16) | 20.
            IntPtr point = (IntPtr)((control.Height / 2 << 16) | (control.Width / 2));
            // Capture is set first, so the button-up message goes back to the same control.
            control.Capture = true;
            // The standard Win32 left-button-down and left-button-up codes are posted in that
            // order. The wParam of 1 marks the left button as held during the down message.
            post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x201), (IntPtr)1, point });
            post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, 0x202), IntPtr.Zero, point });
        }

        private static string[] Popups()
        {
            return Application.OpenForms.OfType<PopupNotify>().Select(p => p.NotifyMessageLabel.Text).ToArray();
        }

        [Fact]
        public void SignedInWindowShowsTheSessionAndFillsBothListsAtStart()
        {
            // The other console signs in first, so it is already online when the window fetches
            // the specialist list at start.
            string other = OtherConsole("specialist2", "secret2");
            FrmMain main = Open();
            Assert.StartsWith("specialist1 - ", main.Text);
            Assert.Equal(configuration.SessionConfig.SessionId, Field<PreviewControl>(main, "preview").TxtSessionId.Text);
            Until(() => Agents(main).Length == 4 && Specialists(main).Length == 1);
            Assert.Equal(new[] { "AG-1001", "AG-1002", "AG-1003", "AG-1005" }, Agents(main));
            Assert.Equal(new[] { other }, Specialists(main));
            // Two packages of two agents, one log line each.
            Assert.Equal(2, Output(main).Split('\n').Count(l => l.Contains(Message("LoadAgentList"))));
        }

        [Fact]
        public void UpdateAndRefreshReloadTheAgentsAndSearchShowsMatchesUntilEmptied()
        {
            FrmMain main = Open();
            CtrAgentList list = Field<CtrAgentList>(main, "ctrAgentList");
            Until(() => Agents(main).Length == 4);
            list.UpdateAgentsButton.PerformClick();
            // The update button clears the list at once and asks again. The gateway's log count of
            // list requests going from 1 to 2 shows a new request was sent.
            Assert.Empty(Agents(main));
            Until(() => Logged("AgentListPackage to specialist1") == 2 && Agents(main).Length == 4);
            // Menu item 8 triggers the same reload, shown by a third logged request.
            list.Menu.Items[8].PerformClick();
            Assert.Empty(Agents(main));
            Until(() => Logged("AgentListPackage to specialist1") == 3 && Agents(main).Length == 4);

            // Matching ignores case: "JORGE" finds AG-1002 through its PC name.
            list.SearchTextBox.Text = "JORGE";
            list.SearchButton.PerformClick();
            Until(() => Agents(main).SequenceEqual(new[] { "AG-1002" }));
            list.SearchTextBox.Text = string.Empty;
            list.SearchButton.PerformClick();
            // An empty search restores all four agents without a wait, so the full list comes back
            // from what the window already holds.
            Assert.Equal(4, Agents(main).Length);
        }

        [Fact]
        public void OtherConsolesAndAgentsTypedOnTheGatewayUpdateTheLists()
        {
            FrmMain main = Open();
            Until(() => Agents(main).Length == 4);
            string other = OtherConsole("specialist2", "secret2");
            Until(() => Specialists(main).SequenceEqual(new[] { other }));
            // When the other console closes its connection, its entry leaves the specialist list.
            Sender(others[0]).SendCloseConnection();
            Until(() => Specialists(main).Length == 0);

            gateway.RunCommand("online AG-1004");
            Until(() => Agents(main).Contains("AG-1004"));
            gateway.RunCommand("offline AG-1002");
            Until(() => !Agents(main).Contains("AG-1002"));
        }

        [Fact]
        public void DoubleClickLoadsTheSelectedAgentsInventoryAndWithoutSelectionWarns()
        {
            FrmMain main = Open();
            Until(() => Agents(main).Length == 4);
            RadListBox box = Field<CtrAgentList>(main, "ctrAgentList").AgentListBox;
            MethodInfo doubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // With no agent selected, the double-click shows a warning box instead of requesting
            // an inventory.
            box.SelectedIndex = -1;
            ConsoleHarness.Answering(() => doubleClick.Invoke(box, new object[] { EventArgs.Empty }), boxes);
            Assert.Equal(new[] { Message("YouMustSelectAgent") }, boxes);

            box.SelectedIndex = 1;
            doubleClick.Invoke(box, new object[] { EventArgs.Empty });
            CtrInventory inventory = Field<CtrInventory>(main, "ctrInventory");
            // Index 1 is AG-1002. Its inventory arrives asynchronously, so the test waits for the
            // session id before checking the PC name.
            Until(() => Field<RadTextBox>(inventory, "txtSessionId").Text == "AG-1002");
            Assert.Equal("ws-jorge", Field<RadTextBox>(inventory, "txtPcName").Text);
        }

        [Fact]
        public void KeepAliveRequestsReachTheGatewayAtTheConfiguredInterval()
        {
            // Set before Open so the window's keep-alive timer starts with an interval of 100. At
            // least three keep-alive lines must then reach the gateway.
            configuration.SessionConfig.KeekAlive = 100;
            Open();
            Until(() => Logged("keep-alive from specialist1 (" + configuration.SessionConfig.SessionId + ")") >= 3);
        }

        [Fact]
        public void DroppedConsoleAsksToReconnectAcceptSignsInAgainAndCancelCloses()
        {
            // run: true has the harness run the window as it runs in the program, which the
            // reconnecting dialog needs.
            FrmMain main = Open(run: true);
            string first = configuration.SessionConfig.SessionId;
            bool clicked = false;
            // Builds a dialog callback that clicks the named button on the first FrmReconnecting
            // only. The clicked flag stops repeated clicks on later pumps. UserClick is used
            // because PerformClick would run inside the wait of the loop.
            Func<string, Action<Form>> press = button => f =>
            {
                if (!(f is FrmReconnecting) || clicked) return;
                clicked = true;
                UserClick(Field<RadButton>(f, button));
            };
            gateway.RunCommand("dropall");
            // Accepting signs in again, so the session id changes and the main window stays
            // visible.
            Until(() => clicked && !Application.OpenForms.OfType<FrmReconnecting>().Any(f => f.Visible), dialog: press("btnAccept"));
            Assert.NotEqual(first, configuration.SessionConfig.SessionId);
            Assert.True(main.Visible);

            clicked = false;
            gateway.RunCommand("dropall");
            bool ended = true;
            // Cancel should end the application's message loop by closing the main window. If it
            // does not, the watchdog stops the loop after 15000 ms and marks the run as not ended.
            using (Timer watchdog = new Timer { Interval = 15000 })
            {
                watchdog.Tick += delegate { ended = false; watchdog.Stop(); Application.ExitThread(); };
                watchdog.Start();
                ConsoleHarness.Answering(() => Application.Run(main), boxes, dialog: press("btnCancel"));
            }
            Assert.True(ended && main.IsDisposed);
            // No message box may appear on the way out.
            Assert.Empty(boxes);
        }

        [Fact]
        public void ExitSendsTheCloseMessage()
        {
            FrmMain main = Open();
            Field<RadMenuItem>(main, "rmiExit").PerformClick();
            // The gateway logs the sign-out exactly once, and the window is disposed.
            Until(() => Logged("specialist1 (" + configuration.SessionConfig.SessionId + ") signed out") == 1);
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void RepliesOpenOneChatWindowPerSenderAndAClosedOneIsReplaced()
        {
            FrmMain main = Open();
            Func<FrmChat, string> chat = form => Field<TextBox>(form, "txtChat").Text;
            gateway.RunCommand("chat AG-1003 hello");
            // ChatsForms is keyed by the sender: an agent's session code or a specialist's session
            // id.
            Until(() => main.ChatsForms.ContainsKey("AG-1003"));
            FrmChat agent = (FrmChat)main.ChatsForms["AG-1003"];
            gateway.RunCommand("chat AG-1003 again");
            // A second message from the same agent is added to the existing window instead of
            // opening a new one.
            Until(() => chat(agent).Contains("AG-1003: again"));
            string other = OtherConsole("specialist2", "secret2");
            Sender(others[0]).SendChatMessage(WhoDataType.Specialist, configuration.SessionConfig.SessionId, "hola");
            Until(() => main.ChatsForms.ContainsKey(other));
            Assert.Contains(other + ": hola", chat((FrmChat)main.ChatsForms[other]));
            // Both chat windows are owned by the main window.
            Assert.Equal(2, main.OwnedForms.OfType<FrmChat>().Count());

            agent.Close();
            gateway.RunCommand("chat AG-1003 back");
            // Once the agent's window is closed, the next message opens a new window under the
            // same key. That window is visible and holds only the new message, not the old
            // history.
            Until(() => main.ChatsForms["AG-1003"] != agent);
            FrmChat replaced = (FrmChat)main.ChatsForms["AG-1003"];
            Assert.True(replaced.Visible);
            Assert.Contains("AG-1003: back", chat(replaced));
            Assert.DoesNotContain("hello", chat(replaced));
        }

        [Fact]
        public void GatewayErrorsAndADoubleSessionAreLoggedAndNotified()
        {
            configuration.NotifyConfig.EnableVisual = true;
            // The log folder is pointed at a temporary folder for this test only and restored in
            // finally, so trace.log can be read without touching the normal log location.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), before = Logger.LogFolder;
            Logger.LogFolder = folder;
            try
            {
                FrmMain main = Open();
                gateway.RunCommand("error 999");
                // The code 999 has no text of its own, so the popup shows the UnknownError text.
                // The trace log records the numeric code together with that text.
                Until(() => Popups().Contains(Message("UnknownError")));
                Assert.Contains("ShowError\t999: " + Message("UnknownError"), File.ReadAllText(Path.Combine(folder, "trace.log")));
                Assert.Contains(Message("ShowError"), Output(main));

                // A second sign-in with the same user makes the gateway notify this window of a
                // double session, both as a popup and in the output box.
                OtherConsole("specialist1", "secret1");
                Until(() => Popups().Contains(Message("ShowDoubleSpecialistSession")));
                Assert.Contains(Message("Notification") + Message("ShowDoubleSpecialistSession"), Output(main));
            }
            finally
            {
                Logger.LogFolder = before;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void EachNotificationSwitchGatesItsOwnPopup()
        {
            FrmMain main = Open();
            NotifyConfig notify = configuration.NotifyConfig;
            Dictionary<string, Action> events = new Dictionary<string, Action>
            {
                { "NewAgent", () => main.ShowAgentState(ServiceState.Avaliable, "AG-1004", "pedro", AgentSession.OsCodes.Windows) },
                { "NewSpecialist", () => main.ShowSpecialistState(ServiceState.Avaliable, "luis", "CS-9") },
                { "RequestService", () => main.ShowNotStartService("CS-9", "AG-1001", "RC", ErrorsCode.UnknownError) },
                { "ChatAgent", () => main.LoadAgentReply("AG-1001", "hi") },
                { "ChatSpecialist", () => main.LoadSpecialistReply("CS-9", "hi") }
            };
            // Existing popups are disposed before each event, so the count reflects only the popup
            // that event opened.
            Func<Action, int> popups = raise =>
            {
                Application.OpenForms.OfType<PopupNotify>().ToList().ForEach(p => p.Dispose());
                raise();
                return Application.OpenForms.OfType<PopupNotify>().Count();
            };
            foreach (KeyValuePair<string, Action> e in events)
            {
                notify.EnableVisual = true;
                // All switches are turned on except the one under test, so a popup appearing now
                // would have to come from a wrong switch.
                foreach (string name in events.Keys) typeof(NotifyConfig).GetProperty(name).SetValue(notify, name != e.Key);
                Assert.Equal(0, popups(e.Value));
                // Turning on only the switch under test must give exactly one popup. Turning off
                // EnableVisual must suppress it again, whatever the event's own switch says.
                typeof(NotifyConfig).GetProperty(e.Key).SetValue(notify, true);
                Assert.Equal(1, popups(e.Value));
                notify.EnableVisual = false;
                Assert.Equal(0, popups(e.Value));
            }
        }

        [Fact]
        public void AnAgentsRequestRefusedTellsTheGatewayAndAcceptedStartsTheServiceAfterThePassword()
        {
            FrmMain main = Open();
            Until(() => Agents(main).Length == 4);
            gateway.RunCommand("request AG-1001 RC");
            // Answering Cancel to the agent's request box makes the window tell the gateway it
            // refused.
            Until(() => Logged("specialist1 refused the request of agent AG-1001 to start service RC") == 1, DialogResult.Cancel);
            Assert.Equal(new[] { Message("ShowAgentRequestToStartService") }, boxes);

            gateway.RunCommand("request AG-1005 FT");
            Until(() => Logged("started: FT on agent AG-1005 for specialist1") == 1, DialogResult.OK, f =>
            {
                // On an accepted request, the window asks for the agent's password in FrmWho. The
                // dialog is filled and accepted once; a form whose DialogResult is already OK is
                // left alone.
                if (!(f is FrmWho) || f.DialogResult == DialogResult.OK) return;
                Field<RadTextBox>(f, "txtWho").Text = "agent5";
                Click(f, "btnAccept");
            });
            RadDock dock = Field<RadDock>(main, "radDock");
            // An accepted file transfer opens a dock window holding the transfer control.
            Until(() => dock.DockWindows.Any(w => w.Controls.ContainsKey("ctrFileTransfer")));
        }

        [Fact]
        public void RefusingAHandOverTellsTheRequestingConsole()
        {
            Open();
            ConsoleConfiguration second = new ConsoleConfiguration(ConsoleHarness.Settings);
            second.GatewayConfig.Port = gateway.Port;
            Quiet(second);
            FrmMain requester = Open(second, "specialist2", "secret2");
            // The second console asks the first to take over a service on AG-1001. The first
            // console's box is answered with Cancel, and the requester must then show the refusal.
            requester.SenderBusinessController.RequestSendStartService("AG-1001", configuration.SessionConfig.SessionId, "RC");
            Until(() => Output(requester).Contains(Message("ShowNotStartService")), DialogResult.Cancel);
            // Only the box shown on the receiving console is recorded, so the refusal reaches the
            // requester without any box.
            Assert.Equal(new[] { Message("ShowSendStartService") }, boxes);
        }

        [Fact]
        public void GeneralComparerOrdersByAPropertyOrAMethodInEitherDirection()
        {
            ArrayList words = new ArrayList { "ccc", "a", "bb" };
            // The member is looked up by name on each item. The direction text is matched without
            // regard to case ("ASC", "desc", "DESC").
            words.Sort(new GeneralComparer("Length", "ASC"));
            Assert.Equal(new object[] { "a", "bb", "ccc" }, words.ToArray());
            words.Sort(new GeneralComparer("Length", "desc"));
            Assert.Equal(new object[] { "ccc", "bb", "a" }, words.ToArray());

            ArrayList codes = new ArrayList { "xb", "zc", "ya" };
            // The extra arguments are passed to a method member. Substring(1) gives "b", "c", "a",
            // so ascending order is "ya", "xb", "zc".
            codes.Sort(new GeneralComparer("Substring", "asc", new object[] { 1 }));
            Assert.Equal(new object[] { "ya", "xb", "zc" }, codes.ToArray());
            codes.Sort(new GeneralComparer("Substring", "DESC", new object[] { 1 }));
            Assert.Equal(new object[] { "zc", "xb", "ya" }, codes.ToArray());

            // A null value sorts before any other.
            KeyValuePair<string, string> unset = new KeyValuePair<string, string>("a", null), set = new KeyValuePair<string, string>("b", "x");
            Assert.True(new GeneralComparer("Value", "asc").Compare(unset, set) < 0);
            // In descending order the comparison is reversed, so a null value sorts after a set
            // one.
            Assert.True(new GeneralComparer("Value", "desc").Compare(set, unset) < 0);

            // The comparer's error surfaces from Sort wrapped in an InvalidOperationException,
            // with the comparer's message in the inner exception.
            Exception unknown = Assert.Throws<InvalidOperationException>(() => codes.Sort(new GeneralComparer("Size", "asc")));
            Assert.Equal("Member name: Size not found.", unknown.InnerException.Message);
        }

        [Fact]
        public void SpecialistListSortsBySessionOrUserInEitherDirectionFromItsMenu()
        {
            using (CtrConsoleList list = new CtrConsoleList())
            {
                SortedList<string, ConsoleSession> sessions = new SortedList<string, ConsoleSession>();
                foreach (string entry in new[] { "CS-1 luis", "CS-2 ana", "CS-3 beto" })
                    sessions.Add(entry.Split()[0], new ConsoleSession { SessionCode = entry.Split()[0], UserName = entry.Split()[1] });
                list.LoadList(sessions);
                Func<string, string[]> sort = item =>
                {
                    Field<ToolStripMenuItem>(list, item).PerformClick();
                    return list.ConsoleListBox.Items.Select(i => i.Text).ToArray();
                };
                // Each menu item changes only the sort key or only the direction, and the other
                // setting is kept. Descending by session gives 3, 2, 1. Switching to user name
                // keeps the descending order. Ascending then reverses it, and switching back to
                // session keeps ascending.
                Assert.Equal(new[] { "CS-3", "CS-2", "CS-1" }, sort("tsmiDesc"));
                Assert.Equal(new[] { "CS-1", "CS-3", "CS-2" }, sort("tsmiUsername"));
                Assert.Equal(new[] { "CS-2", "CS-3", "CS-1" }, sort("tsmiAsc"));
                Assert.Equal(new[] { "CS-1", "CS-2", "CS-3" }, sort("tsmiSessionId"));
            }
        }
    }
}
