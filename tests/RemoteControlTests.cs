/*
 * Drives the console's remote-control tab and the main form's reconnect handling through
 * reflection on their private members, then asserts on menu check marks, viewer modes, control
 * parents, retry counters and log text. One helper builds a tab hosted in a throwaway form and
 * another builds a main form from the console's own container. Both register their forms in a list
 * that Dispose disposes. The retry tests count closes and failed start responses against the main
 * form's retry limit of 3. The last test runs a sign-in, connect, drop and reconnect cycle against
 * an in-process gateway, pumping messages until each state is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Console;
using Renlaza.DRAMEVAN.Service.RemoteControl;
using RenlazaService;
using TaldeBex;
using Telerik.WinControls.UI.Docking;
using Xunit;
using ConsoleProgram = Renlaza.DRAMEVAN.Console.Program;

namespace Renlaza.DRAMEVAN.Tests
{
    /// <summary>
    /// Service.RemoteControl (CtrRemoteControl with the viewer stand-in) and FrmMain's reconnect
    /// bookkeeping; the session test runs against the gateway stand-in in-process. WinForms: run
    /// under xvfb-run.
    /// </summary>
    public class RemoteControlTests : IDisposable, IControlContainer
    {
        /// <summary>
        /// Lets Get and the LoadRemoteControl lookup reach private and public instance members
        /// alike.
        /// </summary>
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        private readonly ConsoleConfiguration configuration = new ConsoleConfiguration(ConsoleHarness.Settings);
        private readonly List<Control> created = new List<Control>();

        public RemoteControlTests()
        {
            // Matches the console session id that the start-service responses below carry.
            configuration.SessionConfig.SessionId = "CS-1";
            // Notifications are off, so the reconnect responses raise no sound or visual alerts
            // while the tests run.
            configuration.NotifyConfig.EnableSound = false;
            configuration.NotifyConfig.EnableVisual = false;
        }

        /// <summary>
        /// Close requests that the tab's control sends to this container are ignored, so the tab
        /// and its form stay alive until Dispose.
        /// </summary>
        void IControlContainer.CloseDocument(DocumentWindow window, bool retry)
        {
        }

        public void Dispose()
        {
            // Disposing each form also disposes its child controls, including the tabs and the
            // remote-control controls inside them.
            created.ForEach(c => c.Dispose());
        }

        private static T Get<T>(object owner, string name)
        {
            // Tries a field first and falls back to a property of the same name. If neither
            // exists, GetProperty returns null and the GetValue call throws
            // NullReferenceException; a wrong T throws InvalidCastException.
            FieldInfo field = owner.GetType().GetField(name, Members);
            return (T)(field != null ? field.GetValue(owner) : owner.GetType().GetProperty(name, Members).GetValue(owner));
        }

        private static void Click(CtrRemoteControl control, string item)
        {
            // PerformClick raises Click only when the item is enabled and available, so the
            // toolbar must already be enabled.
            Get<ToolStripMenuItem>(control, item).PerformClick();
        }

        /// <summary>
        /// The remote-control tab as FrmMain.StartRemoteControl builds it, shown in a form, with
        /// the toolbar enabled as the viewer's OnStartSession leaves it
        /// </summary>
        private CtrRemoteControl Tab()
        {
            Form form = new Form();
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            DocumentWindow tab = new DocumentWindow("RemoteControl - AG-1001");
            tabs.TabPages.Add(tab);
            form.Controls.Add(tabs);
            created.Add(form);
            CtrRemoteControl control = new CtrRemoteControl(configuration, "SV-0", this) { Dock = DockStyle.Fill };
            tab.Controls.Add(control);
            // Leaving full screen puts the control back into BaseForm, so it must point at the
            // tab.
            control.BaseForm = tab;
            form.Show();
            // Enables the toolbar; without it, every click in the tests below would do nothing.
            control.OnStartSession();
            // Processes the pending show and layout messages before the test starts clicking.
            Application.DoEvents();
            return control;
        }

        [Fact]
        public void ViewModeMapsToTheViewerDockedAndInFullScreen()
        {
            CtrRemoteControl control = Tab();
            // Docked, the first click gives teStretch and the second gives teRealSize.
            Click(control, "tsmiViewMode");
            Assert.Equal(teWindowMode.teStretch, control.Viewer.WindowMode);
            Click(control, "tsmiViewMode");
            Assert.Equal(teWindowMode.teRealSize, control.Viewer.WindowMode);

            // Full screen moves the control into an FrmRemoteControl and the toolbar into an
            // FrmTool, and the viewer keeps its current teRealSize.
            Click(control, "tsmiFullScreen");
            Assert.IsType<FrmRemoteControl>(control.Parent);
            Assert.IsType<FrmTool>(Get<ToolStrip>(control, "toolStrip").Parent);
            Assert.Equal(teWindowMode.teRealSize, control.Viewer.WindowMode);
            // In full screen the stretched view becomes teFullScreen instead of teStretch.
            Click(control, "tsmiViewMode");
            Assert.Equal(teWindowMode.teFullScreen, control.Viewer.WindowMode);

            // Leaving full screen restores both parents and maps teFullScreen back to teStretch.
            Click(control, "tsmiFullScreen");
            Assert.Same(control.BaseForm, control.Parent);
            Assert.Same(Get<TableLayoutPanel>(control, "tableLayoutPanel"), Get<ToolStrip>(control, "toolStrip").Parent);
            Assert.Equal(teWindowMode.teStretch, control.Viewer.WindowMode);
        }

        [Fact]
        public void ColorLevelSetterMovesOnlyTheCheckMark()
        {
            CtrRemoteControl control = Tab();
            // checkedItems returns the names of the checked items, so each assert proves that
            // exactly one of the four is checked.
            string[] items = { "tsmi8Colors", "tsmi64Colors", "tsmi256Colors", "tsmiFullColor" };
            Func<string[]> checkedItems = () => items.Where(i => Get<ToolStripMenuItem>(control, i).Checked).ToArray();

            // The setter moves only the check mark, and the viewer stays at te256Colors.
            control.ColorLevel = teColorLevel.te64Colors;
            Assert.Equal(new[] { "tsmi64Colors" }, checkedItems());
            Assert.Equal(teColorLevel.te256Colors, control.Viewer.ColorLevel);
            // A cast value that matches none of the other items still ends with tsmi256Colors
            // checked.
            control.ColorLevel = (teColorLevel)9;
            Assert.Equal(new[] { "tsmi256Colors" }, checkedItems());

            // A click, unlike the setter, also pushes the level into the viewer.
            Click(control, "tsmiFullColor");
            Assert.Equal(new[] { "tsmiFullColor" }, checkedItems());
            Assert.Equal(teColorLevel.teFullColor, control.Viewer.ColorLevel);
        }

        /// <summary>
        /// A waiting tab as FrmMain.StartRemoteControl tags it
        /// </summary>
        private static DocumentWindow SessionTab(string agent)
        {
            // SessionInfo is a private nested type, so it is created and filled through
            // reflection. Its agent and "RC" service code match what the later
            // ShowResponseStartService calls pass.
            Type infoType = typeof(FrmMain).GetNestedType("SessionInfo", BindingFlags.NonPublic);
            object info = Activator.CreateInstance(infoType);
            infoType.GetProperty("AgentSessionId").SetValue(info, agent);
            infoType.GetProperty("ServiceCode").SetValue(info, "RC");
            return new DocumentWindow("RemoteControl - " + agent) { Tag = info };
        }

        private FrmMain Main()
        {
            FrmMain main = new FrmMain(ConsoleProgram.CreateContainer(configuration), "specialist1", "secret1");
            created.Add(main);
            // The retry test's counts assume a limit of 3, so this check fails first if the limit
            // changes.
            Assert.Equal(3, FrmMain.MAX_RETRY_COUNT);
            return main;
        }

        [Fact]
        public void FailedRetriesAreCountedAndReportedOnlyWhenExhausted()
        {
            FrmMain main = Main();
            DocumentWindow tab = SessionTab("AG-1001");
            List<DocumentWindow> waiting = Get<List<DocumentWindow>>(main, "ReconnectWindows");
            Func<int> count = () => Get<int>(tab.Tag, "RetryCount");
            TextBox log = Get<TextBox>(main, "logTextBox");
            string before = log.Text;

            // The first close only queues the tab, with RetryCount 0; the second raises the count
            // to 1.
            main.CloseDocument(tab, true);
            Assert.Contains(tab, waiting);
            Assert.Equal(0, count());
            main.CloseDocument(tab, true);
            Assert.Equal(1, count());
            // Each failed response adds one, taking the count from 1 to 2 to 3. At the limit
            // nothing is logged yet, and the tab is not marked in progress.
            main.ShowResponseStartService("AG-1001", "CS-1", "RC", ErrorsCode.DisableServiceChannel);
            main.ShowResponseStartService("AG-1001", "CS-1", "RC", ErrorsCode.DisableServiceChannel);
            Assert.Equal(3, count());
            Assert.False(Get<bool>(tab.Tag, "InProgress"));
            Assert.Equal(before, log.Text);

            // The fourth failure passes the limit of 3. The tab leaves the waiting list, stays
            // open among DocumentWindows, and the log gains the start-service message.
            main.ShowResponseStartService("AG-1001", "CS-1", "RC", ErrorsCode.DisableServiceChannel);
            Assert.DoesNotContain(tab, waiting);
            Assert.Contains(tab, main.DocumentWindows);
            Assert.Contains(GetMessage("ShowResponseStartService"), log.Text.Substring(before.Length));

            // A success takes the tab off the list silently; drops past the limit close it.
            DocumentWindow other = SessionTab("AG-1002");
            main.CloseDocument(other, true);
            // NoError drops the tab from the waiting list without adding it to DocumentWindows.
            main.ShowResponseStartService("AG-1002", "CS-1", "RC", ErrorsCode.NoError);
            Assert.DoesNotContain(other, waiting);
            Assert.DoesNotContain(other, main.DocumentWindows);
            // Four drops leave the count at 3: the first queues the tab at 0 and each later drop
            // adds one.
            for (int drop = 0; drop < 4; drop++) main.CloseDocument(other, true);
            Assert.Equal(3, Get<int>(other.Tag, "RetryCount"));
            Assert.Contains(other, waiting);
            // A fifth drop passes the limit, so the tab leaves the list and is shown among
            // DocumentWindows.
            main.CloseDocument(other, true);
            Assert.DoesNotContain(other, waiting);
            Assert.Contains(other, main.DocumentWindows);
        }

        /// <summary>
        /// The reconnect job as the console joins it: FrmMain signed in on the gateway stand-in,
        /// the tab's viewer connected through the stand-in's channel, the channel dropped by a
        /// typed line, retried until it comes back, then dropped for longer than RetryCounter
        /// </summary>
        [Fact]
        public void ADroppedChannelIsRetriedUntilItReconnectsOrTheLimitClosesTheTab()
        {
            GatewayServer gateway = ConsoleHarness.StartGateway(configuration);
            // A short retry interval lets the pumping below reach each state quickly.
            configuration.ServiceConfig.RetryTimer = 50;
            IUnityContainer container = ConsoleProgram.CreateContainer(configuration);
            // The sender is resolved before the try block so that finally can close its connection
            // whatever fails inside.
            ISenderBusinessController sender = container.Resolve<ISenderBusinessController>("SenderBusinessController");
            // Passed to every Pump call and must still be empty when the test ends.
            List<string> boxes = new List<string>();
            try
            {
                ConsoleHarness.SignIn(container, "specialist1", "secret1");
                FrmMain main = new FrmMain(container, "specialist1", "secret1");
                created.Add(main);
                main.Show();
                // The agent entry has to exist before the private LoadRemoteControl is invoked
                // through reflection for it.
                configuration.AgentList["AG-1001"] = new AgentSession { SessionCode = "AG-1001", UserName = "maria", SessionPassword = DRAMEVANPassword.EncryptedPassword("agent1") };
                typeof(FrmMain).GetMethod("LoadRemoteControl", Members).Invoke(main, new object[] { "AG-1001" });

                RadDock dock = Get<RadDock>(main, "radDock");
                // tab returns the first dock window's ctrRemoteControl, or null when there is
                // none. connected treats an enabled toolbar as a live session, the state that
                // OnStartSession leaves.
                Func<CtrRemoteControl> tab = () => dock.DockWindows.Select(w => w.Controls["ctrRemoteControl"]).OfType<CtrRemoteControl>().FirstOrDefault();
                Func<bool> connected = () => tab() != null && Get<ToolStrip>(tab(), "toolStrip").Enabled;
                ConsoleHarness.Pump(connected, boxes);
                CtrRemoteControl first = tab();

                gateway.RunCommand("dropchannel AG-1001 2");
                // Waits for a connected control that is a different instance from first, because
                // the reconnect builds a new tab control.
                ConsoleHarness.Pump(() => tab() != first && connected(), boxes);
                Assert.StartsWith(GetMessage("RemoteControl"), tab().BaseForm.Text);

                // The View menu closed with Escape leaves the toolbar in keyboard mode; the closed tab
                // must not stay Mono's keyboard capture, or the next click fails on the disposed strip
                ToolStripDropDownButton view = Get<ToolStripDropDownButton>(tab(), "tsddView");
                view.ShowDropDown();
                // Reading Handle creates the drop-down's window if needed. The Escape key message
                // then goes through the open drop-down's PreProcessMessage.
                Message escape = Message.Create(view.DropDown.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
                view.DropDown.PreProcessMessage(ref escape);
                // This drop closes the tab, so pumping continues until no remote-control tab is
                // left.
                gateway.RunCommand("dropchannel AG-1001 9");
                ConsoleHarness.Pump(() => tab() == null, boxes);
                // KeyboardCapture is a non-public static property read through reflection, and
                // null means the closed tab released the capture.
                Assert.Null(typeof(Application).GetProperty("KeyboardCapture", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
                // The gateway counts five failed start attempts for the agent across both drops.
                Assert.Equal(5, gateway.FailingStarts["AG-1001"]);
                // The failures of the first reconnect were held back; only the last one is shown.
                string[] log = Get<TextBox>(main, "logTextBox").Lines;
                Assert.Single(log, l => l.Contains(GetMessage("ShowResponseStartService")));
                Assert.Empty(boxes);
            }
            finally
            {
                // The connection is closed and the gateway stopped whatever the test's outcome.
                sender.CloseConnection();
                gateway.Stop();
            }
        }

        private static string GetMessage(string code)
        {
            // Message text is loaded by code from the console assembly, so the assertions follow
            // whatever text it holds.
            return Renlaza.DRAMEVAN.Console.UI.Util.MessageLoader.ShowMessages(typeof(FrmMain).Assembly, code);
        }
    }
}
