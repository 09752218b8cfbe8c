// Stand-in for the RenlazaService gateway, which brokers sessions between the specialists'
// consoles and the agents' machines. This plain server listens on 127.0.0.1 only, speaks the
// console's own protocol (Common.Util.Gateway, Common.Util.Serialization) and answers from a data
// file of specialists and agents loaded at start. Lines typed on its standard input stand in for
// the agents (see Program.cs and the "help" command).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Renlaza.DRAMEVAN.Common;
using Renlaza.DRAMEVAN.Common.Entities;
using Renlaza.DRAMEVAN.Common.Util.Gateway;
using Renlaza.DRAMEVAN.Common.Util.Serialization;

namespace RenlazaService
{
    /// <summary>
    /// Gateway stand-in: one TCP port for consoles and service channels; each connection's
    /// messages are dispatched by Type on that connection's own thread
    /// </summary>
    public partial class GatewayServer
    {
        /// <summary>
        /// Agents or specialists per list package
        /// </summary>
        private const int PackageSize = 2;

        private readonly object sync = new object();
        private readonly Dictionary<string, Action<ClientSession, Message>> handlers = new Dictionary<string, Action<ClientSession, Message>>();
        private readonly SortedDictionary<string, Action<string[]>> commands = new SortedDictionary<string, Action<string[]>>();
        private readonly List<ClientSession> clients = new List<ClientSession>();
        private readonly List<ClientSession> consoles = new List<ClientSession>();
        private readonly Dictionary<string, string> specialists = new Dictionary<string, string>();
        private readonly SortedList<string, AgentSession> agents = new SortedList<string, AgentSession>();
        private readonly Dictionary<string, ServiceSession> serviceSessions = new Dictionary<string, ServiceSession>();
        private readonly Dictionary<string, string> lastChats = new Dictionary<string, string>();
        private TcpListener listener;
        private int sessionCounter;

        /// <summary>
        /// Loads the settings and the data file (DataFolder/gateway-data.xml) and registers the
        /// handlers of the console messages and the stdin commands
        /// </summary>
        /// <param name="settingsPath">Settings file (the console's DRAMEVAN.Console.xml)</param>
        /// <param name="dataFolder">Data folder; gateway-data beside the program by default</param>
        public GatewayServer(string settingsPath, string dataFolder = null)
        {
            Settings = new ConsoleConfiguration(settingsPath);
            DataFolder = dataFolder ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gateway-data");
            FailingStarts = new Dictionary<string, int>();
            LoadData(Path.Combine(DataFolder, "gateway-data.xml"));

            Handle("SpecialistSignIn", SignIn);
            Handle("KeepAlive", (c, m) => Log(string.Format("keep-alive from {0} ({1})", c.UserName, c.SpecialistSessionId)));
            Handle("AgentList", (c, m) => SendPackages(c, new Message("AgentListPackage"), OnlineAgents(a => true)));
            Handle("SpecialistList", SpecialistList);
            Handle("SearchAgent", SearchAgent);
            Handle("AgentInventory", AgentInventory);
            Handle("StartService", StartService);
            Handle("SendStartService", SendStartService);
            Handle("RefuseSendStartService", RefuseSendStartService);
            Handle("RefuseAgentRequest", (c, m) => Log(string.Format("{0} refused the request of agent {1} to start service {2}", c.UserName, m["AgentSessionCode"], m["ServiceCode"])));
            Handle("DisableRemoteInput", (c, m) => Log(string.Format("{0} disabled the remote input of agent {1}", c.UserName, m["AgentSessionCode"])));
            Handle("EnableRemoteInput", (c, m) => Log(string.Format("{0} enabled the remote input of agent {1}", c.UserName, m["AgentSessionCode"])));
            Handle("Chat", Chat);
            Handle("Close", (c, m) => Leave(c));

            Command("online", args => SetAgentState(args[0], ServiceState.Avaliable));
            Command("offline", args => SetAgentState(args[0], ServiceState.Unavaliable));
            Command("request", AgentRequest);
            Command("chat", AgentChat);
            Command("error", args => ToConsoles(c => Notice("Error", "ErrorCode", args[0]), "error " + args[0]));
            Command("usererror", args => ToConsoles(c => Notice("UserError", "ErrorCode", args[0], "SessionId", c.SpecialistSessionId), "user error " + args[0]));
            Command("dropall", args => ToConsoles(c => { c.Close(); return null; }, "dropped"));
            Command("help", args => Log("commands: " + string.Join(", ", commands.Keys) +
                " (online|offline <agent>, request <agent> <serviceCode>, chat <agent> <text...>, error|usererror <code>)"));

            RegisterRemoteControl();
            RegisterFileTransfer();
        }

        partial void RegisterRemoteControl();

        partial void RegisterFileTransfer();

        public ConsoleConfiguration Settings { get; private set; }

        /// <summary>
        /// Folder holding the data file
        /// </summary>
        public string DataFolder { get; private set; }

        /// <summary>
        /// Start-service requests that must still fail, by agent session code
        /// </summary>
        public Dictionary<string, int> FailingStarts { get; private set; }

        /// <summary>
        /// Port the server listens on (after Start)
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Writes a line with the time to standard output
        /// </summary>
        public static void Log(string line)
        {
            Console.WriteLine("[{0:HH:mm:ss}] {1}", DateTime.Now, line);
        }

        /// <summary>
        /// Registers the handler of a message type
        /// </summary>
        public void Handle(string messageType, Action<ClientSession, Message> handler)
        {
            handlers[messageType] = handler;
        }

        /// <summary>
        /// Registers a stdin command (first word of a line); the handler gets the other words
        /// </summary>
        public void Command(string word, Action<string[]> handler)
        {
            commands[word] = handler;
        }

        public ServiceSession FindServiceSession(string serviceSessionId)
        {
            ServiceSession session;
            lock (sync) return serviceSessionId != null && serviceSessions.TryGetValue(serviceSessionId, out session) ? session : null;
        }

        public ClientSession FindConsole(string specialistSessionId)
        {
            lock (sync) return consoles.Find(c => c.SpecialistSessionId == specialistSessionId);
        }

        /// <summary>
        /// Listens on 127.0.0.1 (port 0 takes a free one) and returns the port
        /// </summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "Accept" }.Start();
            Log("listening on 127.0.0.1:" + Port);
            return Port;
        }

        /// <summary>
        /// Stops listening and closes every connection
        /// </summary>
        public void Stop()
        {
            listener.Stop();
            List<ClientSession> all;
            lock (sync) all = new List<ClientSession>(clients);
            all.ForEach(c => c.Close());
        }

        /// <summary>
        /// Runs one stdin line
        /// </summary>
        public void RunCommand(string line)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            Action<string[]> handler;
            if (!commands.TryGetValue(words[0], out handler))
            {
                Log("unknown command " + words[0] + " (type help)");
                return;
            }
            try
            {
                handler(words.Skip(1).ToArray());
            }
            catch (Exception ex)
            {
                Log(words[0] + " failed: " + ex.Message + " (type help)");
            }
        }

        private void LoadData(string path)
        {
            XElement root = XDocument.Load(path).Root;
            foreach (XElement specialist in root.Elements("Specialist"))
                specialists[(string)specialist.Attribute("UserName")] = (string)specialist.Attribute("Password");
            foreach (XElement element in root.Elements("Agent"))
            {
                AgentSession agent = EntitySerializer.FromFields<AgentSession>(element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value));
                agents[agent.SessionCode] = agent;
            }
            Log(string.Format("{0} specialists and {1} agents loaded from {2}", specialists.Count, agents.Count, path));
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient tcp;
                try
                {
                    tcp = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ClientSession client = new ClientSession { Connection = new GatewayConnection(tcp) };
                lock (sync) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true, Name = "Client" }.Start();
            }
        }

        private void Serve(ClientSession client)
        {
            Message message;
            while ((message = client.Connection.Receive()) != null)
            {
                Action<ClientSession, Message> handler;
                if (!handlers.TryGetValue(message.Type, out handler))
                {
                    Log("unknown message " + message.Type);
                    continue;
                }
                try
                {
                    handler(client, message);
                }
                catch (Exception ex)
                {
                    Log(message.Type + " failed: " + ex.Message);
                }
            }
            lock (sync) clients.Remove(client);
            EndServiceSession(client);
            Leave(client);
        }

        /// <summary>
        /// A service channel closed: as on the real gateway, its service session ends
        /// </summary>
        private void EndServiceSession(ClientSession client)
        {
            ServiceSession session = client.Tag as ServiceSession;
            if (session == null) return;
            lock (sync)
            {
                if (!serviceSessions.Remove(session.ServiceSessionId)) return;
            }
            Log(string.Format("service session {0} ended: {1} on agent {2}", session.ServiceSessionId, session.ServiceCode, session.AgentSessionCode));
        }

        /// <summary>
        /// A console leaves (Close message or lost connection): the others are told
        /// </summary>
        private void Leave(ClientSession client)
        {
            lock (sync)
            {
                if (!consoles.Remove(client)) return;
            }
            client.Close();
            Log(string.Format("{0} ({1}) signed out", client.UserName, client.SpecialistSessionId));
            Broadcast(client, Notice("SpecialistState", "State", ServiceState.Unavaliable.ToString(), "UserName", client.UserName, "SessionId", client.SpecialistSessionId));
        }

        private void SignIn(ClientSession client, Message m)
        {
            string user = m["UserName"] ?? string.Empty;
            string hash;
            if (!specialists.TryGetValue(user, out hash) || hash != m["Password"])
            {
                client.Send(Notice("SignInResponse", "ErrorCode", Code(ErrorsCode.UnknownSpecialist)));
                Log("sign-in refused for " + user);
                return;
            }
            List<ClientSession> same;
            lock (sync)
            {
                client.SpecialistSessionId = string.Format("CS-{0}", 1000 + ++sessionCounter);
                client.UserName = user;
                same = consoles.FindAll(c => c.UserName == user);
                consoles.Add(client);
            }
            client.Send(Notice("SignInResponse", "ErrorCode", Code(ErrorsCode.NoError), "SessionId", client.SpecialistSessionId, "UserName", user,
                "StartAt", DateTime.Now.ToString("o"), "SessionState", ServiceState.Avaliable.ToString()));
            Log(string.Format("{0} signed in as {1}", user, client.SpecialistSessionId));
            foreach (ClientSession first in same)
            {
                first.Send(new Message("DoubleSession"));
                Log(string.Format("{0} told of a second session of {1}", first.SpecialistSessionId, user));
            }
            Broadcast(client, Notice("SpecialistState", "State", ServiceState.Avaliable.ToString(), "UserName", user, "SessionId", client.SpecialistSessionId));
        }

        private void SpecialistList(ClientSession client, Message m)
        {
            List<Dictionary<string, string>> items;
            lock (sync)
                items = consoles.Where(c => c != client).Select(c => EntitySerializer.ToFields(new ConsoleSession { SessionCode = c.SpecialistSessionId, UserName = c.UserName })).ToList();
            SendPackages(client, new Message("SpecialistListPackage"), items);
        }

        private void SearchAgent(ClientSession client, Message m)
        {
            string text = (m["SearchText"] ?? string.Empty).ToLowerInvariant();
            Func<string, bool> has = value => value != null && value.ToLowerInvariant().Contains(text);
            List<Dictionary<string, string>> items = OnlineAgents(a => has(a.SessionCode) || has(a.UserName) || has(a.PCName));
            Log(string.Format("search {0} \"{1}\" from {2}: {3} agents", m["SearchId"], text, client.UserName, items.Count));
            SendPackages(client, Notice("SearchResult", "SearchId", m["SearchId"]), items);
        }

        private void AgentInventory(ClientSession client, Message m)
        {
            AgentSession agent = FindAgent(m["AgentSessionCode"]);
            if (agent == null)
            {
                client.Send(Notice("UserError", "ErrorCode", Code(ErrorsCode.UnknownAgent), "SessionId", client.SpecialistSessionId));
                return;
            }
            Message inventory = new Message("Inventory");
            lock (sync) inventory.Items.Add(AgentFields(agent));
            client.Send(inventory);
        }

        /// <summary>
        /// ResponseStartService (gateway level), then, when that was NoError, ProblemStartService
        /// (the agent's password check and the new service session)
        /// </summary>
        private void StartService(ClientSession client, Message m)
        {
            string code = m["AgentSessionCode"], service = m["ServiceCode"];
            AgentSession agent = FindAgent(code);
            ErrorsCode error = ErrorsCode.NoError;
            int failing;
            if (agent == null || agent.State == ServiceState.Unavaliable) error = ErrorsCode.UnknownAgent;
            else lock (FailingStarts)
            {
                if (FailingStarts.TryGetValue(code, out failing) && failing > 0)
                {
                    FailingStarts[code] = failing - 1;
                    error = ErrorsCode.DisableServiceChannel;
                }
            }
            client.Send(Notice("ResponseStartService", "AgentSessionCode", code, "SessionId", client.SpecialistSessionId, "ServiceCode", service, "ErrorCode", Code(error)));
            Log(string.Format("{0} asks service {1} on agent {2}: {3}", client.UserName, service, code, error));
            if (error != ErrorsCode.NoError) return;
            if (agent.SessionPassword != m["SessionPassword"])
            {
                client.Send(Notice("ProblemStartService", "AgentSessionCode", code, "ServiceSessionId", null, "ServiceCode", service, "ErrorCode", Code(ErrorsCode.InvalidAgentPassword)));
                Log("wrong session password for agent " + code);
                return;
            }
            ServiceSession session = new ServiceSession
            {
                ServiceSessionId = "SV-" + Guid.NewGuid().ToString("N").Substring(0, 8),
                AgentSessionCode = code,
                ServiceCode = service,
                SpecialistSessionId = client.SpecialistSessionId
            };
            lock (sync) serviceSessions[session.ServiceSessionId] = session;
            client.Send(Notice("ProblemStartService", "AgentSessionCode", code, "ServiceSessionId", session.ServiceSessionId, "ServiceCode", service, "ErrorCode", Code(ErrorsCode.NoError)));
            Log(string.Format("service session {0} started: {1} on agent {2} for {3}", session.ServiceSessionId, service, code, client.UserName));
        }

        /// <summary>
        /// Hand-over: relayed to the other specialist with the requester's session id
        /// </summary>
        private void SendStartService(ClientSession client, Message m)
        {
            ClientSession target = FindConsole(m["SpecialistSessionCode"]);
            if (target == null)
            {
                client.Send(Notice("NotStartService", "SpecialistSessionCode", m["SpecialistSessionCode"], "AgentSessionCode", m["AgentSessionCode"],
                    "ServiceCode", m["ServiceCode"], "ErrorCode", Code(ErrorsCode.UnknownSpecialist)));
                return;
            }
            target.Send(Notice("SendStartService", "SpecialistSessionCode", client.SpecialistSessionId, "AgentSessionCode", m["AgentSessionCode"], "ServiceCode", m["ServiceCode"]));
            Log(string.Format("{0} hands service {1} of agent {2} to {3}", client.UserName, m["ServiceCode"], m["AgentSessionCode"], target.UserName));
        }

        /// <summary>
        /// The other specialist refused a hand-over: the requester is told
        /// </summary>
        private void RefuseSendStartService(ClientSession client, Message m)
        {
            ClientSession requester = FindConsole(m["SpecialistSessionCode"]);
            if (requester != null)
                requester.Send(Notice("NotStartService", "SpecialistSessionCode", client.SpecialistSessionId, "AgentSessionCode", m["AgentSessionCode"],
                    "ServiceCode", m["ServiceCode"], "ErrorCode", Code(ErrorsCode.UnknownError)));
            Log(string.Format("{0} refused service {1} of agent {2} from {3}", client.UserName, m["ServiceCode"], m["AgentSessionCode"], m["SpecialistSessionCode"]));
        }

        private void Chat(ClientSession client, Message m)
        {
            string receiver = m["Receiver"];
            if (m["UserType"] == WhoDataType.Specialist.ToString())
            {
                ClientSession target = FindConsole(receiver);
                if (target != null) target.Send(Notice("ChatLine", "UserType", WhoDataType.Specialist.ToString(), "Sender", client.SpecialistSessionId, "Text", m["Text"]));
                Log(string.Format("chat {0} -> {1}{2}: {3}", client.SpecialistSessionId, receiver, target == null ? " (not connected)" : string.Empty, m["Text"]));
                return;
            }
            lock (sync) lastChats[receiver] = client.SpecialistSessionId;
            Log(string.Format("chat to agent {0} from {1}: {2}", receiver, client.UserName, m["Text"]));
        }

        private void SetAgentState(string code, ServiceState state)
        {
            AgentSession agent = FindAgent(code);
            if (agent == null)
            {
                Log("unknown agent " + code);
                return;
            }
            Message notice = new Message("AgentState");
            lock (sync)
            {
                agent.State = state;
                notice.Items.Add(AgentFields(agent));
            }
            Broadcast(null, notice);
            Log(string.Format("agent {0} is now {1}", code, state));
        }

        private void AgentRequest(string[] args)
        {
            AgentSession agent = FindAgent(args[0]);
            Broadcast(null, Notice("AgentRequestStartService", "AgentSessionCode", args[0], "ServiceCode", args[1]));
            Log(string.Format("agent {0}{1} asks to start service {2}", args[0], agent == null ? " (unknown)" : string.Empty, args[1]));
        }

        /// <summary>
        /// An agent writes: to the specialist who chatted with it last, or to every console
        /// </summary>
        private void AgentChat(string[] args)
        {
            string text = string.Join(" ", args.Skip(1));
            Message line = Notice("ChatLine", "UserType", WhoDataType.Agent.ToString(), "Sender", args[0], "Text", text);
            string last;
            ClientSession target;
            lock (sync) target = lastChats.TryGetValue(args[0], out last) ? consoles.Find(c => c.SpecialistSessionId == last) : null;
            if (target != null) target.Send(line);
            else Broadcast(null, line);
            Log(string.Format("agent {0} writes to {1}: {2}", args[0], target == null ? "all consoles" : target.UserName, text));
        }

        /// <summary>
        /// Sends to every signed-in console the message made for it (none when null)
        /// </summary>
        private void ToConsoles(Func<ClientSession, Message> make, string what)
        {
            List<ClientSession> all;
            lock (sync) all = new List<ClientSession>(consoles);
            foreach (ClientSession console in all)
            {
                Message message = make(console);
                if (message != null) console.Send(message);
            }
            Log(string.Format("{0}: {1} consoles", what, all.Count));
        }

        private void Broadcast(ClientSession except, Message message)
        {
            List<ClientSession> all;
            lock (sync) all = consoles.FindAll(c => c != except);
            all.ForEach(c => c.Send(message));
        }

        /// <summary>
        /// Sends the items in packages of PackageSize (at least one package), each a copy of
        /// the given message with Total and Number
        /// </summary>
        private void SendPackages(ClientSession client, Message template, List<Dictionary<string, string>> items)
        {
            int total = Math.Max(1, (items.Count + PackageSize - 1) / PackageSize);
            for (int number = 1; number <= total; number++)
            {
                Message package = new Message(template.Type);
                foreach (KeyValuePair<string, string> field in template.Fields) package[field.Key] = field.Value;
                package["Total"] = total.ToString();
                package["Number"] = number.ToString();
                package.Items.AddRange(items.Skip((number - 1) * PackageSize).Take(PackageSize));
                client.Send(package);
            }
            Log(string.Format("{0} to {1}: {2} in {3} packages", template.Type, client.UserName, items.Count, total));
        }

        private List<Dictionary<string, string>> OnlineAgents(Func<AgentSession, bool> match)
        {
            lock (sync) return agents.Values.Where(a => a.State != ServiceState.Unavaliable && match(a)).Select(AgentFields).ToList();
        }

        private AgentSession FindAgent(string code)
        {
            AgentSession agent;
            lock (sync) return code != null && agents.TryGetValue(code, out agent) ? agent : null;
        }

        /// <summary>
        /// An agent's fields as the consoles get them: without its session password
        /// </summary>
        private static Dictionary<string, string> AgentFields(AgentSession agent)
        {
            Dictionary<string, string> fields = EntitySerializer.ToFields(agent);
            fields.Remove("SessionPassword");
            return fields;
        }

        private static string Code(ErrorsCode code)
        {
            return ((int)code).ToString();
        }

        /// <summary>
        /// A message of the given type with name/value pairs as fields
        /// </summary>
        private static Message Notice(string type, params string[] fields)
        {
            Message message = new Message(type);
            for (int i = 0; i < fields.Length; i += 2) message[fields[i]] = fields[i + 1];
            return message;
        }
    }

    /// <summary>
    /// One connection: a console (SpecialistSessionId and UserName set once signed in) or a
    /// service channel
    /// </summary>
    public class ClientSession
    {
        public GatewayConnection Connection;
        public string SpecialistSessionId;
        public string UserName;
        public object Tag;

        /// <summary>
        /// Sends a message; a connection already gone is only logged
        /// </summary>
        public void Send(Message m)
        {
            try
            {
                Connection.Send(m);
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
            {
                GatewayServer.Log(string.Format("could not send {0} to {1}: {2}", m.Type, SpecialistSessionId ?? "a channel", ex.Message));
            }
        }

        /// <summary>
        /// Ends this connection
        /// </summary>
        public void Close()
        {
            Connection.Close();
        }
    }

    /// <summary>
    /// A service started on an agent for a specialist
    /// </summary>
    public class ServiceSession
    {
        public string ServiceSessionId;
        public string AgentSessionCode;
        public string ServiceCode;
        public string SpecialistSessionId;
    }
}
