/*
 * Runs the console's sender and receiver business controllers, built by the program's own
 * container, against a GatewayServer started in-process on a port the OS picks. A Recorder takes
 * the place of the main window and turns each callback into one text line, and the tests wait on
 * those lines in order. xUnit creates a new instance of the class for each test, so each test gets
 * its own server, started in the constructor and stopped in Dispose. Sign-in, agent lists,
 * searches, service starts, chat, double sessions and reconnection are each checked through what
 * the recorder receives and what ends up in the console's IConfiguration.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Interfaces.Business.Console;
using Renlaza.DRAMEVAN.Common.Interfaces.UI.Console;
using Renlaza.DRAMEVAN.Common.Util;
using Renlaza.DRAMEVAN.Console.Business;
using RenlazaService;
using Xunit;
using ConsoleProgram = Renlaza.DRAMEVAN.Console.Program;

namespace Renlaza.DRAMEVAN.Tests
{
    /// <summary>
    /// The console's business controllers, joined as Program joins them, against the gateway
    /// stand-in started in-process on a free 127.0.0.1 port; a recorder stands for FrmMain.
    /// </summary>
    public class ConsoleProtocolTests : IDisposable
    {
        /// <summary>
        /// Built once per test instance. Start(0) returns the port that was actually bound, and
        /// every TestConsole of the test connects to that port.
        /// </summary>
        private readonly GatewayServer server = new GatewayServer(ConsoleHarness.Settings);
        private readonly int port;

        public ConsoleProtocolTests()
        {
            port = server.Start(0);
        }

        public void Dispose()
        {
            server.Stop();
        }

        [Fact]
        public void SignInRefusesAWrongPasswordAndFillsTheSessionOnSuccess()
        {
            TestConsole console = new TestConsole(port);
            // A wrong password must come back as UnknownSpecialist and not as a generic error. The
            // same console then signs in successfully, so a refused attempt leaves the connection
            // usable.
            Assert.Equal(ErrorsCode.UnknownSpecialist, console.SignIn("specialist1", "wrong"));
            Assert.Equal(ErrorsCode.NoError, console.SignIn("specialist1", "secret1"));
            Assert.StartsWith("CS-", console.Configuration.SessionConfig.SessionId);
            Assert.Equal("specialist1", console.Configuration.SessionConfig.UserName);
        }

        [Fact]
        public void AgentListComesInPackagesAndStaysInStepWithInventoryAndStates()
        {
            TestConsole console = new TestConsole(port);
            console.SignIn("specialist1", "secret1");
            // The server sends the four online agents as two packages of two, so the recorder sees
            // total 2 with package numbers 1 and 2. The configuration's AgentList ends up holding
            // all four.
            console.Sender.RequestOnlineAgentsList();
            console.Main.Wait("LoadAgentList 2 1 AG-1001,AG-1002");
            console.Main.Wait("LoadAgentList 2 2 AG-1003,AG-1005");
            Assert.Equal(4, console.Configuration.AgentList.Count);

            // A value is set locally before the inventory request. The test then checks that the
            // inventory reply merges into the existing entry (the PC name is filled in) instead of
            // replacing it, which would lose the stored password.
            console.Configuration.AgentList["AG-1002"].SessionPassword = "stored";
            console.Sender.RequestAgentInventory("AG-1002");
            console.Main.Wait("LoadInventory AG-1002");
            Assert.Equal("stored", console.Configuration.AgentList["AG-1002"].SessionPassword);
            Assert.Equal("ws-jorge", console.Configuration.AgentList["AG-1002"].PCName);

            // A server command takes the agent offline. The state change must reach the recorder
            // and also remove the agent from AgentList. The later "online" command must add an
            // entry whose OS code is filled from the reply.
            server.RunCommand("offline AG-1002");
            console.Main.Wait("ShowAgentState Unavaliable AG-1002");
            Assert.False(console.Configuration.AgentList.ContainsKey("AG-1002"));
            server.RunCommand("online AG-1004");
            console.Main.Wait("ShowAgentState Avaliable AG-1004");
            Assert.Equal(AgentSession.OsCodes.Windows, console.Configuration.AgentList["AG-1004"].OSCode);
        }

        [Fact]
        public void ReplyToAnOlderSearchIsDropped()
        {
            TestConsole console = new TestConsole(port);
            console.SignIn("specialist1", "secret1");
            // The receiver asks IMain.SearchId() for the current search and loads only the reply
            // whose id matches. With 2 set here, the reply to search "1" is dropped. The first
            // LoadAgentList the recorder sees is therefore the answer to "ws-JOR", which matches
            // AG-1002 by PC name without regard to case.
            console.Main.SearchIdValue = 2;
            console.Sender.RequestSearchAgent("maria", "1");
            console.Sender.RequestSearchAgent("ws-JOR", "2");
            Assert.Equal("LoadAgentList 1 1 AG-1002", console.Main.Wait("LoadAgentList"));
        }

        [Fact]
        public void StartServiceAnswersGatewayLevelThenPasswordCheck()
        {
            TestConsole console = new TestConsole(port);
            console.SignIn("specialist1", "secret1");
            // Each start request produces two callbacks: the gateway's acceptance (NoError), then
            // the outcome of the agent's password check. A wrong password gives
            // InvalidAgentPassword in the second callback. The right one gives NoError and a
            // service session id beginning with "SV-".
            console.Sender.RequestStartService("AG-1001", "RC", DRAMEVANPassword.EncryptedPassword("wrong"));
            console.Main.Wait("ShowResponseStartService AG-1001 NoError");
            console.Main.Wait("ShowProblemStartService AG-1001 InvalidAgentPassword");
            console.Sender.RequestStartService("AG-1001", "RC", DRAMEVANPassword.EncryptedPassword("agent1"));
            console.Main.Wait("ShowResponseStartService AG-1001 NoError");
            Assert.StartsWith("ShowProblemStartService AG-1001 NoError SV-", console.Main.Wait("ShowProblemStartService"));
            // AG-1004 is not online at this point, so the gateway itself refuses the request with
            // UnknownAgent.
            console.Sender.RequestStartService("AG-1004", "FT", DRAMEVANPassword.EncryptedPassword("agent4"));
            console.Main.Wait("ShowResponseStartService AG-1004 UnknownAgent");
            // An error pushed by the server reaches ShowError, which the recorder logs as the
            // numeric code.
            server.RunCommand("error 42");
            console.Main.Wait("ShowError 42");
        }

        [Fact]
        public void OtherConsolesAreAnnouncedAndChatIsRelayed()
        {
            // Three consoles share one server. The third signs in with the first one's user name
            // to provoke a double-session notice on the first console.
            TestConsole first = new TestConsole(port), second = new TestConsole(port), twin = new TestConsole(port);
            first.SignIn("specialist1", "secret1");
            second.SignIn("specialist2", "secret2");
            string secondId = second.Configuration.SessionConfig.SessionId;
            first.Main.Wait("ShowSpecialistState Avaliable specialist2 " + secondId);
            Assert.True(first.Configuration.ConsoleList.ContainsKey(secondId));

            // Specialist-to-specialist chat goes through the gateway and arrives at the other
            // console tagged with the sender's session id. Agent chat is answered by a server
            // command on the agent's behalf.
            first.Sender.SendChatMessage(WhoDataType.Specialist, secondId, "hello");
            second.Main.Wait("LoadSpecialistReply " + first.Configuration.SessionConfig.SessionId + " hello");
            first.Sender.SendChatMessage(WhoDataType.Agent, "AG-1003", "hi");
            server.RunCommand("chat AG-1003 I need help");
            first.Main.Wait("LoadAgentReply AG-1003 I need help");

            twin.SignIn("specialist1", "secret1");
            first.Main.Wait("ShowDoubleSpecialistSession");
            // A console that closes its connection on purpose is announced to the others as
            // unavailable and removed from their ConsoleList. The 300 ms pause gives a wrongly
            // triggered reconnect time to show up on the closing console.
            second.Sender.SendCloseConnection();
            first.Main.Wait("ShowSpecialistState Unavaliable specialist2 " + secondId);
            Assert.False(first.Configuration.ConsoleList.ContainsKey(secondId));
            System.Threading.Thread.Sleep(300);
            Assert.DoesNotContain("ShowReconnecting", second.Main.Calls);
        }

        [Fact]
        public void LostConnectionShowsReconnectingAndANewSignInHidesIt()
        {
            TestConsole console = new TestConsole(port);
            console.SignIn("specialist1", "secret1");
            string oldSession = console.Configuration.SessionConfig.SessionId;
            // Dropping every connection at the server must make the receiver report
            // ShowReconnecting and leave the sender disconnected. A fresh sign-in then hides the
            // notice and gets a new session id.
            server.RunCommand("dropall");
            console.Main.Wait("ShowReconnecting");
            Assert.False(console.Sender.Connected());
            Assert.Equal(ErrorsCode.NoError, console.SignIn("specialist1", "secret1"));
            console.Main.Wait("HideReconnecting");
            Assert.NotEqual(oldSession, console.Configuration.SessionConfig.SessionId);
        }

        /// <summary>
        /// One console: the configuration of bin/, the container as Program builds it and a
        /// recorder as CtrMain
        /// </summary>
        private class TestConsole
        {
            /// <summary>
            /// Each console loads its own configuration from the shared settings, so changing the
            /// port here does not affect other consoles.
            /// </summary>
            public readonly IConfiguration Configuration = new ConsoleConfiguration(ConsoleHarness.Settings);
            public readonly ISenderBusinessController Sender;
            public readonly ReceiverBusinessController Receiver;
            public readonly Recorder Main = new Recorder();
            private readonly IUnityContainer container;

            public TestConsole(int port)
            {
                // The port is set before CreateContainer is given this configuration. The
                // controllers resolved from the container are the same named registrations the
                // program uses.
                Configuration.GatewayConfig.Port = port;
                container = ConsoleProgram.CreateContainer(Configuration);
                Sender = container.Resolve<ISenderBusinessController>("SenderBusinessController");
                // The receiver is cast to its concrete type because CtrMain, the IMain it reports
                // to, is set on that type. After this line, every callback lands in the recorder.
                Receiver = (ReceiverBusinessController)container.Resolve<IReceiverBusinessController>("ReceiverBusinessController");
                Receiver.CtrMain = Main;
            }

            public ErrorsCode? SignIn(string user, string password)
            {
                return ConsoleHarness.SignIn(container, user, password);
            }
        }

        /// <summary>
        /// Stands for FrmMain: records each call as a line
        /// </summary>
        private class Recorder : IMain
        {
            /// <summary>
            /// pending holds the calls not yet consumed by Wait. Calls keeps the full history for
            /// assertions and for the timeout message.
            /// </summary>
            private readonly BlockingCollection<string> pending = new BlockingCollection<string>();
            public readonly List<string> Calls = new List<string>();
            public int SearchIdValue;

            /// <summary>
            /// Skips recorded calls until one starts with the text and returns it
            /// </summary>
            public string Wait(string start)
            {
                // Each TryTake waits up to 5000 ms for the next call. A long run of non-matching
                // calls can therefore extend the total wait. Skipped calls are consumed, so a
                // later Wait cannot find them, and tests must wait for callbacks in the order they
                // arrive.
                string call;
                while (pending.TryTake(out call, 5000))
                    if (call.StartsWith(start)) return call;
                throw new TimeoutException("no call " + start + "; calls: " + string.Join(" | ", Calls));
            }

            private void Add(string call)
            {
                // Callbacks may arrive concurrently, so the history list is guarded by its own
                // lock. The call is added to the history before pending, so anything Wait returns
                // is already in Calls.
                lock (Calls) Calls.Add(call);
                pending.Add(call);
            }

            public string UserName { get; set; }
            public string UserPassword { get; set; }
            public bool UserClose { get; set; }
            /// <summary>
            /// Returns whatever the test stored in SearchIdValue, which is the id of the only
            /// search whose reply should be loaded.
            /// </summary>
            public int SearchId() { return SearchIdValue; }
            public void LoadInventory(AgentSession agentSession) { Add("LoadInventory " + agentSession.SessionCode); }
            /// <summary>
            /// Lists the package total, the package number and the agent keys in the SortedList's
            /// key order, for example "LoadAgentList 2 1 AG-1001,AG-1002".
            /// </summary>
            public void LoadAgentList(int totalpackages, int numpackages, SortedList<string, AgentSession> agentsList) { Add(string.Format("LoadAgentList {0} {1} {2}", totalpackages, numpackages, string.Join(",", agentsList.Keys))); }
            public void LoadConsoleList(int totalpackages, int numpackages, int consoleCount) { Add("LoadConsoleList"); }
            /// <summary>
            /// ShowError records the numeric value of the code, while the start-service callbacks
            /// record the enum name. A raw code such as 42 therefore appears as "ShowError 42".
            /// </summary>
            public void ShowError(ErrorsCode errorCode) { Add("ShowError " + (int)errorCode); }
            public void ShowUserError(ErrorsCode errorCode, string sessionId) { Add("ShowUserError " + (int)errorCode); }
            public void ShowResponseStartService(string agentSessionCode, string sessionId, string serviceCode, ErrorsCode errorCode) { Add("ShowResponseStartService " + agentSessionCode + " " + errorCode); }
            /// <summary>
            /// Only the state name and the agent session code are recorded. The user name and OS
            /// code are left out of the line, so tests read them from the configuration instead.
            /// </summary>
            public void ShowAgentState(ServiceState serviceState, string agentSessionCode, string userName, AgentSession.OsCodes oscode) { Add("ShowAgentState " + serviceState + " " + agentSessionCode); }
            public void ShowSpecialistState(ServiceState serviceState, string specialistUserName, string sessionId) { Add("ShowSpecialistState " + serviceState + " " + specialistUserName + " " + sessionId); }
            public void ShowDoubleSpecialistSession() { Add("ShowDoubleSpecialistSession"); }
            public void ShowAgentRequestToStartService(string agentSessionCode, string serviceCode) { Add("ShowAgentRequestToStartService"); }
            public void ShowProblemStartService(string agentSessionCode, string serviceSessionCode, string serviceCode, ErrorsCode errorCode) { Add("ShowProblemStartService " + agentSessionCode + " " + errorCode + " " + serviceSessionCode); }
            public void ShowSendStartService(string specialistSessionCode, string agentSessionCode, string serviceCode) { Add("ShowSendStartService"); }
            public void ShowNotStartService(string specialistSessionCode, string agentSessionCode, string serviceCode, ErrorsCode errorCode) { Add("ShowNotStartService"); }
            public void ShowResponseSpecialistServiceSignIn(string sessionId, string serviceCode, string serviceSessionId, ErrorsCode errorCode) { Add("ShowResponseSpecialistServiceSignIn"); }
            public void LoadSpecialistReply(string specialistSender, string message) { Add("LoadSpecialistReply " + specialistSender + " " + message); }
            public void LoadAgentReply(string agentSender, string message) { Add("LoadAgentReply " + agentSender + " " + message); }
            public void CloseConnection() { Add("CloseConnection"); }
            public void ShowReconnecting() { Add("ShowReconnecting"); }
            public void HideReconnecting() { Add("HideReconnecting"); }
            public void CloseWindow() { Add("CloseWindow"); }
        }
    }
}
